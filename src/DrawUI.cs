/*
 * Resets the saved box count to 0 on start; each frame after it reaches 9, shows shouji and hides
 * shiping and back.
 */
using UnityEngine;   

public class DrawUI : MonoBehaviour
{

    public GameObject shouji;
    public GameObject shiping;
    public GameObject back;
	void Start () {
        DataStorage.ins.SaveDataBoxNum(0);
	}
	
	
	void Update () {
        if(DataStorage.ins.GetDataBoxNum()>=9)
        {
            shouji.SetActive(true);
            shiping.SetActive(false);
            back.SetActive(false);
        }
	}
}
