using UnityEngine;

public class SetHengFu : MonoBehaviour
{
    public GameObject yinsi;
    // Start is called before the first frame update
    void Start()
    {
        Android_Unity_Ads.HengFuShow(0);
        Debug.Log("横幅");

    }

    // Update is called once per frame
    void Update()
    {


    }
}
