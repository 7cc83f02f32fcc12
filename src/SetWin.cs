using UnityEngine;

public class SetWin : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        int levelUI = DataStorage.ins.GetDataLevelUI();
        levelUI += 1;    
        DataStorage.ins.SaveDataLevelUI(levelUI);
        int level = DataStorage.ins.GetDataLevel();
        level += 1;
        DataStorage.ins.SaveDataLevel(level);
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
