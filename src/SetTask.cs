/*
 * Runs the task panel. Each frame it redraws the coin progress bar and two task counters from
 * DataStorage, and shows a claim button once a target is met. SetRenwu pays 100 coins for task 1
 * or 3, doubles that task's target, and keeps its claim button hidden for one second through
 * yanchi and wait1. SetCion pays 100 coins for task 2, and Adsship asks Android_Unity_Ads to show
 * video 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SetTask : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the instance that woke last, for callers that use SetTask.ins.
    /// </summary>
    public static SetTask ins;
    public GameObject Task1Bnt;
    public GameObject Task2Bnt;
    public GameObject Task3Bnt;
    public GameObject Task1BntNo;
    public GameObject Task2BntNo;
    public GameObject Task3BntNo;

    int taskDienum;//关卡任务1
    int TaskDieEnemy;
    public Text taskDieNumText1;
    public Text taskDieNumText3;

    int taskLevelNum;//关卡任务3
    int DatataskLevelNum;
    public int jiangliCionNum;//奖励的金币数
    public Text coinText;
    public Slider slider;
    int coinNum;//自己的金币数
    bool yanchi = true;//防止多次产生金币
    public Text LevelNumText;
    private void Awake()
    {
        ins= this;
    }
    // Start is called before the first frame update
    void Start()
    {
        if (DataStorage.ins.GetDataLevel() >= 10)
        {
            // The return value is discarded, and the call is made only from level 10 on.
            DataStorage.ins.GetDataSmsPlay();
        }
        LevelNumText.text = "关卡" + DataStorage.ins.GetDataLevelUI().ToString();
    }

    // Update is called once per frame
    void Update()
    {
        coinNum = DataStorage.ins.GetDataCoin();
        int dataNum = DataStorage.ins.GetDataPlayerNum();
        // Uses float division, so 150 coins against a target of 400 gives 0.375. A target of 0
        // gives infinity or NaN rather than an exception.
        slider.value = (float)coinNum / dataNum;
        coinText.text = coinNum.ToString() + "/" + dataNum.ToString();
        // When GetDataPlayerNull returns 2 and coins reach the target, the target doubles and is
        // saved, e.g. 400 → 800. The bar shows the new value from the next frame.
        if (DataStorage.ins.GetDataPlayerNull() == 2 && coinNum >= dataNum)
        {
            dataNum *= 2;
            DataStorage.ins.SaveDataPlayerNum(dataNum);
        }
        //调用关卡任务数据
        taskDienum = DataStorage.ins.GetDataGuidingEnemy();
        TaskDieEnemy = DataStorage.ins.GetDataEnemy();
        taskDieNumText1.text = TaskDieEnemy.ToString() + "/" + taskDienum.ToString();
        //调用关卡任务3
        taskLevelNum = DataStorage.ins.GetDataLevelUI();
        DatataskLevelNum= DataStorage.ins.GetDataTaskLevel();
        taskDieNumText3.text = taskLevelNum.ToString() +"/"+DatataskLevelNum.ToString();
        // Claim buttons are reactivated every frame their target is met, except during the second
        // after a claim while yanchi is false.
        if (TaskDieEnemy>= taskDienum&&yanchi==true)
        {
            Task1Bnt.SetActive(true);
        }
        if (taskLevelNum>= DatataskLevelNum&&yanchi==true)
        {
            Task3Bnt.SetActive(true);
        }
    }
    public void SetRenwu(int num)
    {
        // Only 1 and 3 are handled; any other number does nothing.
        switch (num)
        {
            case 1:               
                jiangliCionNum = 100;
                int dataNum = DataStorage.ins.GetDataCoin();
                dataNum = jiangliCionNum+dataNum;
                DataStorage.ins.SaveDataCoin(dataNum);
                Task1BntNo.SetActive(true);
                Task1Bnt.SetActive(false);
                yanchi = false;

                StartCoroutine(wait1());
                taskDienum = DataStorage.ins.GetDataGuidingEnemy();
                // Doubling right after payment means kills must reach 20 after a target of 10
                // before task 1 can be claimed again.
                taskDienum *= 2;
                DataStorage.ins.SaveDataGuidingEnemy(taskDienum);
                break;
            case 3:
                jiangliCionNum = 100;
                int dataNum3 = DataStorage.ins.GetDataCoin();
                dataNum3 = jiangliCionNum + dataNum3;
                DataStorage.ins.SaveDataCoin(dataNum3);
                Task3BntNo.SetActive(true);
                Task3Bnt.SetActive(false);
                yanchi = false;

                StartCoroutine(wait1());
                 DatataskLevelNum = DataStorage.ins.GetDataTaskLevel();
                DatataskLevelNum *= 2;
                DataStorage.ins.SaveDataTaskLevel(DatataskLevelNum);
                break;
        }

    }
    public void Adsship()
    {
        Android_Unity_Ads.ShiPin_Id = 1;
        Android_Unity_Ads.m_Android_Unity_Ads.ShiPinShow();
    }
    /// <summary>
    /// Plays the UICurrencyCollect movement on Task2BntNo and adds 100 coins. It changes no flag or
    /// target.
    /// </summary>
    public void SetCion()
    {
        jiangliCionNum = 100;
        Task2BntNo.GetComponent<UICurrencyCollect>().UIMove();
        //金币奖励
        int dataNum = DataStorage.ins.GetDataCoin();

        dataNum = jiangliCionNum + dataNum;
        DataStorage.ins.SaveDataCoin(dataNum);
    }
    IEnumerator wait()//等待
    {
        yield return new WaitForSeconds(1.5f);
        

    }
    IEnumerator wait1()//等待
    {
        yield return new WaitForSeconds(1);
        yanchi = true;
    }

}
