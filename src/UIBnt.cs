/*
 * Shrinks this UI element while pressed by setting sizeDelta to (-10, -20), and sets sizeDelta to
 * zero on release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIBnt : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
  
    public void OnPointerDown(PointerEventData eventData)
    {
        print("按下！！！！");

        GetComponent<RectTransform>().sizeDelta = new Vector2(-10, -20);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        print("抬起！！！！");
        GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
    }
}
