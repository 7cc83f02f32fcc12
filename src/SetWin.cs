using UnityEngine;

public class SetWin : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        int dataNum = DataStorage.ins.GetDataLevelUI();
        dataNum += 1;    
        DataStorage.ins.SaveDataLevelUI(dataNum);
        int dataNum1 = DataStorage.ins.GetDataLevel();
        dataNum1 += 1;
        DataStorage.ins.SaveDataLevel(dataNum1);
        Android_Unity_Ads.ChaPing_Id = 1000;
        Android_Unity_Ads.ChaPingShow();
        Android_Unity_Ads.HengFuClose(1);
        Debug.Log("关横幅");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
