/*
 * Shows the yes or no object from the saved setting, where 1 means sound on and 2 means sound off.
 * Each frame it mirrors the shared DataStorage.ins.guanbi flag onto this object's AudioSource, and
 * Yes and No set that flag and save it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetShengYing : MonoBehaviour
{
    public GameObject yes;
    public GameObject no;
    bool muted;
    // Start is called before the first frame update
    void Start()
    {
        int num = DataStorage.ins.GetDatashenyinYes();
        if (num ==1)
        {
            yes.SetActive(true);
            no.SetActive(false);
            DataStorage.ins.guanbi = false;
        }
        if (num == 2)
        {
            yes.SetActive(false);
            no.SetActive(true);
            DataStorage.ins.guanbi = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // While the flag is true the source is disabled every frame. A later false flag re-enables
        // it only if this component disabled it.
        if (DataStorage.ins.guanbi == true && GetComponent<AudioSource>() != null)
        {
            GetComponent<AudioSource>().enabled = false;
            muted = true;
        }
        if (DataStorage.ins.guanbi == false && muted)
        {
            GetComponent<AudioSource>().enabled = true;
            muted = false;
        }
    }
    public void No()
    {
        DataStorage.ins.guanbi = true;
        DataStorage.ins.SaveDatashenyinYes(2);
    }
    public void Yes()
    {
        DataStorage.ins.guanbi = false;
        DataStorage.ins.SaveDatashenyinYes(1);
    }
}
