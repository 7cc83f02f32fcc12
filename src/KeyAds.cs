/*
 * Shows a key reward panel. Each time it is enabled, the back control appears after two seconds.
 * AddKey adds 3 to the stored key count, shows KeyUI, and hides both this panel and its back
 * control.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KeyAds : MonoBehaviour
{
    public GameObject back;
    public GameObject KeyUI;
    public GameObject thisObj;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnEnable()
    {
        StartCoroutine(wait());
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2f);
        back.SetActive(true);
    }
    public void SetAddKey()
    {
    }
    public void AddKey()
    {
        int num = DataStorage.ins.GetDataKeyNum();
        num += 3;
        DataStorage.ins.SaveDataKeyNum(num);
        KeyUI.SetActive(true);
        thisObj.SetActive(false);
        back.SetActive(false);
    }
}
