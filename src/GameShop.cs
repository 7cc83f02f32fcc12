/*
 * Runs a companion shop where a paid random draw unlocks one of two companions, and four select
 * handlers mark the chosen character with a highlight sprite. All lasting state goes through
 * DataStorage.ins: coins, draw price, the chosen index, per-companion counts and an owned count.
 * Update reads that storage every frame to redraw the coin/price label and to swap locked buttons
 * for unlocked ones, so a purchase only has to write storage. When a draw cannot be paid for, the
 * coin indicator blinks through a chain of coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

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
    int lastDraw;
    /// <summary>
    /// 第几个小人
    /// </summary>
    int companion;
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
        // A stored choice of 0 means nothing is chosen yet, so character 1 becomes the default.
        int Num = DataStorage.ins.GetDataPlayer();
        //判断玩家挑选的是否对图标进行获取
        if (Num == 0)
        {
            DataStorage.ins.SaveDataPlayer(1);
        }
  
    }
    private void Update()
    {
        int coins = DataStorage.ins.GetDataCoin();
        int owned = DataStorage.ins.GetDataPlayerNull();
        // The owned count reaches 2 once both companions are drawn. The label then shows the fixed
        // 10000, which is also the price that blocks further draws.
        if(owned==2)
        {
            text.text = coins.ToString() + "/" + 10000;
        }
        int price = DataStorage.ins.GetDataPlayerNum();
        if (owned <= 1)
        {
            text.text = coins.ToString() + "/" + price.ToString();
        }
        int player2 = DataStorage.ins.GetDataPlayer2();
        int player3 = DataStorage.ins.GetDataPlayer3();
        // Unlock state is applied again from storage every frame, so a companion drawn in an
        // earlier session shows its button with no extra call.
        if (player2 >=1)
        {
            //解决按钮显示
            objBtn[0].SetActive(false);
            objPlayerBtn[0].SetActive(true);
        }
        if(player3>=1)
        {
            objBtn[1].SetActive(false);
            objPlayerBtn[1].SetActive(true);
        }
    }
    private void OnEnable()
    {
        int Num = DataStorage.ins.GetDataPlayer();
        // Unity runs OnEnable before Start, so on a first launch the stored 0 matches no case and
        // no slot is highlighted. Values 1 to 4 map to the four select handlers.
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

        int coins = DataStorage.ins.GetDataCoin();
        int price = DataStorage.ins.GetDataPlayerNum();
        // 10000 is the price saved once both companions are owned, so here it works as a sold-out
        // flag.
        if(price>=10000)
        {
            return;
        }
        if (kaiguan==false)
        {
            // The price resets to 5000 before the first draw in this component's life. The local
            // price was read above, so this call still charges that value and 5000 applies from
            // the next read.
            DataStorage.ins.SaveDataPlayerNum(5000);//进行存储
        }
        if (coins >= price)
        {
            coins = coins - price;
            DataStorage.ins.SaveDataCoin(coins);
            // The int Range excludes 2. With companion at 0 it gives 0 or 1, and with companion at 1
            // it always gives 1.
            int draw = UnityEngine.Random.Range(companion, 2);
            lastDraw = draw;
            // On a later draw the result is forced to the companion not drawn last time. After
            // drawing 0 the next draw gives 1, and after 1 it gives 0, so two paid draws give
            // both.
            if (kaiguan == true)
            {
                //进行第多次随机话
                if (companion == 0)
                {
                    draw = 1;
                }
                if (companion == 1)
                {
                    draw = 0;
                }
            }

            switch (draw)
            {
                case 0:
                    {
                        objPlayerBtn[0].SetActive(true);
                        objBtn[0].SetActive(false);
                        int player2 = DataStorage.ins.GetDataPlayer2();
                        player2 += 1;
                        DataStorage.ins.SaveDataPlayer2(player2);
                        kaiguan = true;
                        companion = 0;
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
                        int player3 = DataStorage.ins.GetDataPlayer3();
                        player3 += 1;
                        DataStorage.ins.SaveDataPlayer3(player3);
                        kaiguan = true;
                        companion = 1;
                        int numnull = DataStorage.ins.GetDataPlayerNull();
                        numnull += 1;
                        DataStorage.ins.SaveDataPlayerNull(numnull);
                        break;
                    }
            }
            int owned = DataStorage.ins.GetDataPlayerNull();
            // For example, the second draw lifts the owned count from 1 to 2. The price then
            // becomes 10000, and later calls return at once.
            if (owned==2)
            {
                DataStorage.ins.SaveDataPlayerNum(10000);
            }
        }
        else
        {
            // With too few coins nothing is charged and the coin indicator blinks.
            SetOnWeiJieSuo1();

        }
    }
    public void OnPlayer()
    {
        DataStorage.ins.SaveDataPlayer(1);
        // space[1] marks the selected slot and space[0] the others. SetSuiPianBtn serves as the
        // fourth slot, which OnPlayer3 highlights.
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
        // Selecting this companion also shows its unlocked button, so the buttons match the stored
        // choice.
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
        // The id is set before ShiPinShow is called, so it is already in place when the video
        // starts.
        Android_Unity_Ads.ShiPin_Id = 3;
        Android_Unity_Ads.m_Android_Unity_Ads.ShiPinShow();
    }
    public void SetAddCoin()
    {
        // Adds a flat 100 coins to the stored balance.
        int coins = DataStorage.ins.GetDataCoin();
        coins += 100;
        DataStorage.ins.SaveDataCoin(coins);
    }
    //解锁功能提示
    public void SetOnWeiJieSuo()
    {
        // Blinks the button off, on, off, on in 0.2 second steps and leaves it visible after about
        // 0.6 seconds. Each coroutine starts the next one.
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
    public void SetOnWeiJieSuo1()
    {
        // Uses the same blink pattern for the coin indicator, which shows when a draw costs more
        // than the balance.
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
