using UnityEngine;

/// <summary>
/// Coin-collect effect: UIMove puts the coin on this object and shows it; it then flies to target
/// and hides on arrival.
/// </summary>
public class UICurrencyCollect : MonoBehaviour
{
    public GameObject coin;
    public Transform target;
    bool move;

    void Update()
    {
        if (move)
        {
            coin.transform.position = Vector3.MoveTowards(coin.transform.position, target.position, 100 * Time.deltaTime);
            if (coin.transform.position == target.position)
            {
                coin.SetActive(false);
                move = false;
            }
        }
    }
    public void UIMove()
    {
        coin.transform.position = transform.position;
        coin.SetActive(true);
        move = true;
    }
}
