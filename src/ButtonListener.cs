/*
 * On press, shrinks this button by sizeDelta (-10, -20), shows imageYell on it and imageBuell on
 * the first two obj entries; on release only the size returns to zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    ////实现接口得到引用

    public Sprite imageYell;
    public Sprite imageBuell;

    public GameObject[] obj;

    bool bianse;

    public void Start()
    {

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        print("按下！！！！");
        GetComponent<RectTransform>().sizeDelta = new Vector2(-10, -20);
        GetComponent<UnityEngine.UI.Image>().sprite = imageYell;
        // obj needs at least two entries, each with an Image.
        obj[0].GetComponent<UnityEngine.UI.Image>().sprite = imageBuell;
        obj[1].GetComponent<UnityEngine.UI.Image>().sprite = imageBuell;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        print("抬起！！！！");
        GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
    }
}
