using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Shop screen for choosing a character and buying random companions. Selection, coins, price and
/// companion counts all live in DataStorage.
/// </summary>
public class GameShop : MonoBehaviour
{
    public GameObject SetsuijiBtn;
    public GameObject SetSuiPianBtn;
    public GameObject SetsuijiCion;
    public static GameShop ins;
    public GameObject[] SetPlayer;
    public GameObject[] objPlayerBtn;
    public GameObject[] objBtn;
    public Text text;//总金币表示
    public Sprite[] space;
    int num1;
    /// <summary>
    /// 第几个小人
    /// </summary>
    int num3;
    /// <summary>
    /// 获得小人的开关
    /// </summary>
    bool kaiguan;
    public void Awake()
    {
        ins = this;

    }
    void Start()
    {
        int Num = DataStorage.ins.GetDataPlayer();
        //判断玩家挑选的是否对图标进行获取
        if (Num == 0)
        {
            DataStorage.ins.SaveDataPlayer(1);
        }
  
    }
    /// <summary>
    /// Polled every frame so the coin label and companion buttons follow saved values changed
    /// elsewhere. The label reads coins over price, e.g. "3200/5000".
    /// </summary>
    private void Update()
    {
        int num1 = DataStorage.ins.GetDataCoin();
        int Num3 = DataStorage.ins.GetDataPlayerNull();
        // Two owned companions show a fixed 10000 as the price.
        if(Num3==2)
        {
            text.text = num1.ToString() + "/" + 10000;
        }
        int Num2 = DataStorage.ins.GetDataPlayerNum();
        if (Num3 <= 1)
        {
            text.text = num1.ToString() + "/" + Num2.ToString();
        }
        int Num4 = DataStorage.ins.GetDataPlayer2();
        int Num5 = DataStorage.ins.GetDataPlayer3();
        if (Num4 >=1)
        {
            //解决按钮显示
            objBtn[0].SetActive(false);
            objPlayerBtn[0].SetActive(true);
        }
        if(Num5>=1)
        {
            objBtn[1].SetActive(false);
            objPlayerBtn[1].SetActive(true);
        }
    }
    /// <summary>
    /// Re-applies the saved character every time the panel is shown. Values outside 1 to 4 leave
    /// the sprites unchanged.
    /// </summary>
    private void OnEnable()
    {
        int Num = DataStorage.ins.GetDataPlayer();
        switch(Num)
        {
            case 1:
                OnPlayer();
                break;
            case 2:
                OnPlayer1();
                break;
            case 3:
                OnPlayer2();
                break;
            case 4:
                OnPlayer3();
                break;
        }
    }
    //随机获得小伙伴
    public void SetOnSuijiPlayer()
    {

        int num1 = DataStorage.ins.GetDataCoin();
        int Num = DataStorage.ins.GetDataPlayerNum();
        // A stored price of 10000 or more means both companions are owned, so no coins are taken.
        if(Num>=10000)
        {
            return;
        }
        // kaiguan is not saved, so a fresh instance resets the price to 5000 before its first
        // draw.
        if (kaiguan==false)
        {
            DataStorage.ins.SaveDataPlayerNum(5000);//进行存储
        }
        if (num1 >= Num)
        {
            num1 = num1 - Num;
            DataStorage.ins.SaveDataCoin(num1);
            // The int Range excludes 2. With num3 at 0 it gives 0 or 1, and with num3 at 1 it
            // always gives 1.
            int num2 = UnityEngine.Random.Range(num3, 2);
            this.num1 = num2;
            // After a draw, later draws are forced to the other companion: last 0 gives 1, last 1
            // gives 0.
            if (kaiguan == true)
            {
                //进行第多次随机话
                if (num3 == 0)
                {
                    num2 = 1;
                }
                if (num3 == 1)
                {
                    num2 = 0;
                }
            }

            switch (num2)
            {
                case 0:
                    {
                        objPlayerBtn[0].SetActive(true);
                        objBtn[0].SetActive(false);
                        int Num2 = DataStorage.ins.GetDataPlayer2();
                        Num2 += 1;
                        DataStorage.ins.SaveDataPlayer2(Num2);
                        kaiguan = true;
                        num3 = 0;
                        //进行当前对空位置加1
                        int numnull = DataStorage.ins.GetDataPlayerNull();
                        numnull += 1;
                        DataStorage.ins.SaveDataPlayerNull(numnull);
                        break;
                    }
                case 1:
                    {
                        objPlayerBtn[1].SetActive(true);
                        objBtn[1].SetActive(false);
                        int Num3 = DataStorage.ins.GetDataPlayer3();
                        Num3 += 1;
                        DataStorage.ins.SaveDataPlayer3(Num3);
                        kaiguan = true;
                        num3 = 1;
                        int numnull = DataStorage.ins.GetDataPlayerNull();
                        numnull += 1;
                        DataStorage.ins.SaveDataPlayerNull(numnull);
                        break;
                    }
            }
            // Once both companions are owned, the price jumps to 10000, which blocks further
            // draws.
            int num4 = DataStorage.ins.GetDataPlayerNull();
            if (num4==2)
            {
                DataStorage.ins.SaveDataPlayerNum(10000);
            }
        }
        else
        {
            // Too few coins: the coin indicator flashes instead.
            SetOnWeiJieSuo1();

        }
    }
    /// <summary>
    /// OnPlayer to OnPlayer3 save choices 1 to 4. The chosen slot gets space[1] and the rest get
    /// space[0].
    /// </summary>
    public void OnPlayer()
    {
        DataStorage.ins.SaveDataPlayer(1);
        SetPlayer[0].GetComponent<Image>().sprite = space[1];
        SetPlayer[1].GetComponent<Image>().sprite = space[0];
        SetPlayer[2].GetComponent<Image>().sprite = space[0];
        SetSuiPianBtn.GetComponent<Image>().sprite = space[0];
    }
    public void OnPlayer1()
    {
        DataStorage.ins.SaveDataPlayer(2);
        SetPlayer[1].GetComponent<Image>().sprite = space[1];
        SetPlayer[0].GetComponent<Image>().sprite = space[0];
        SetPlayer[2].GetComponent<Image>().sprite = space[0];
        SetSuiPianBtn.GetComponent<Image>().sprite = space[0];
        // Choices 2 and 3 also reveal the matching companion button.
        objPlayerBtn[0].SetActive(true);
        objBtn[0].SetActive(false);
    }
    public void OnPlayer2()
    {
        DataStorage.ins.SaveDataPlayer(3);
        SetPlayer[2].GetComponent<Image>().sprite = space[1];
        SetPlayer[0].GetComponent<Image>().sprite = space[0];
        SetPlayer[1].GetComponent<Image>().sprite = space[0];
        SetSuiPianBtn.GetComponent<Image>().sprite = space[0];
        objPlayerBtn[1].SetActive(true);
        objBtn[1].SetActive(false);
    }
    public void OnPlayer3()
    {
        DataStorage.ins.SaveDataPlayer(4);
        SetPlayer[2].GetComponent<Image>().sprite = space[0];
        SetPlayer[0].GetComponent<Image>().sprite = space[0];
        SetPlayer[1].GetComponent<Image>().sprite = space[0];
        SetSuiPianBtn.GetComponent<Image>().sprite = space[1];
    }
    //获得小伙伴广告视频
    public void SetAds()
    {
        // The id is set before the video is shown. Revive in GameUI uses 2.
        Android_Unity_Ads.ShiPin_Id = 3;
        Android_Unity_Ads.m_Android_Unity_Ads.ShiPinShow();
    }
    public void SetAddCoin()
    {
        int num1 = DataStorage.ins.GetDataCoin();
        num1 += 100;
        DataStorage.ins.SaveDataCoin(num1);
    }
    //解锁功能提示
    public void SetOnWeiJieSuo()
    {
        SetsuijiBtn.SetActive(false);
        StartCoroutine(wait());
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.2f);
        SetsuijiBtn.SetActive(true);
        StartCoroutine(wait1());
    }
    IEnumerator wait1()
    {
        yield return new WaitForSeconds(0.2f);
        SetsuijiBtn.SetActive(false);
        StartCoroutine(wait2());
    }
    IEnumerator wait2()
    {
        yield return new WaitForSeconds(0.2f);
        SetsuijiBtn.SetActive(true);
    }

    int num2 = 1;
    /// <summary>
    /// Same blink sequence, applied to the coin indicator.
    /// </summary>
    public void SetOnWeiJieSuo1()
    {
        SetsuijiCion.SetActive(false);
        StartCoroutine(wait3());
    }
    IEnumerator wait3()
    {
        yield return new WaitForSeconds(0.2f);
        SetsuijiCion.SetActive(true);
        StartCoroutine(wait4());
    }
    IEnumerator wait4()
    {
        yield return new WaitForSeconds(0.2f);
        SetsuijiCion.SetActive(false);
        StartCoroutine(wait5());
    }
    IEnumerator wait5()
    {
        yield return new WaitForSeconds(0.2f);
        SetsuijiCion.SetActive(true);
    }
}
