/*
 * Drives a level's HUD and end states. It counts enemies, shows a kills/total label, and opens the
 * win panel once no object tagged Enemy remains. Start normalises stored progress, pulling the
 * level index back below 37 and moving an ad checkpoint on in steps of five levels. Win, game
 * over, revive and scene loading all read or write DataStorage.ins. Revives go through either the
 * public fuhuo method or a coin payment.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameUI : MonoBehaviour
{
    public static GameUI ins;
    public GameObject Win;
    public GameObject GameOver;
    public GameObject[] enemyObj;
    public Text AttackEnemy;
    public int enemyNum;
    public int enemyNum1;
    public GameObject AttackUI;
    public bool SetLevel;
    public GameObject KeyUi;
    public GameObject ChouJiang;
    private void Awake()
    {
        ins = this;        

    }
    // Start is called before the first frame update
    private void Start()
    {

        Android_Unity_Ads.HengFuShow(0);
        // Adds one per entry, so enemyNum ends as its inspector value plus enemyObj.Length.
        for (int a  = 0; a < enemyObj.Length; a++)
        {
            enemyNum++;
        }
        if (DataStorage.ins.GetDataLevel() >= 37)
        {
            // The int Range excludes 37, so a finished run moves to a level from 13 to 36.
            int num =  Random.Range(13, 37);
            DataStorage.ins.SaveDataLevel(num);
        }
        if(DataStorage.ins.GetDataLevelUI() == 0)//判断小于0 上升存储标志场2
        {
            DataStorage.ins.SaveDataLevelUI(1);
        }

        int levelAds = DataStorage.ins.GetDataLevelADS();
        // On a first run the checkpoint starts at 5. The local still holds 0, so the comparison
        // below cannot match on that run.
        if (levelAds == 0)
        {
            DataStorage.ins.SaveDataLevelADS(5);
        }
        // Reaching a checkpoint moves it five levels on, for example from 5 to 10.
        if(DataStorage.ins.GetDataLevelUI() ==  levelAds)//下关视频观看
        {
            levelAds += 5;
            DataStorage.ins.SaveDataLevelADS(levelAds);

            DataStorage.ins.GetDataSmsPlay();
        }

        if (DataStorage.ins.GetDataLevel() >= 10)
        {
            DataStorage.ins.GetDataSmsPlay();
        }
    }

    // Update is called once per frame
    private void Update()
    {


        if (AttackEnemy != null)
        {
            // Kills beyond the total show as the total, so 7 kills of 5 read 5/5.
            if (PlayerAI.ins.attackenemy <= enemyNum)
            {
                AttackEnemy.text = PlayerAI.ins.attackenemy.ToString() + "/" + enemyNum.ToString();
            }
            if (PlayerAI.ins.attackenemy >= enemyNum)
            {
                AttackEnemy.text = enemyNum.ToString() + "/" + enemyNum.ToString();
            }
        }

        // Once no Enemy-tagged object is found, the win panel appears after 1.5 seconds.
        if(GameObject.FindGameObjectWithTag("Enemy")==null)
        {
            StartCoroutine(wait());
        }
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(1.5f);
            SetWin();
    }
    //过关方法
    public void SetWin()
    {
        if(Win!=null)
        {
            DataStorage.ins.GetDataLevel();
            Win.SetActive(true);
            AttackUI.SetActive(false);
            int num = DataStorage.ins.GetDataKey();
            // Three or more stored keys open the draw panel and reset the keys to 0. Without that
            // panel the keys are kept.
            if(num>=3)
            {
                if(ChouJiang!=null)
                {
                    ChouJiang.SetActive(true);
                    num = 0;
                    DataStorage.ins.SaveDataKey(num);
                    Debug.Log("抽奖开启");
                }
                
            }

        }
    }
    public void SetGameOver()
    {
        if(GameOver!=null)
        {
            DataStorage.ins.GetDataLevel();
            // The attack UI hides at once, while the game-over panel waits 1.5 seconds.
            StartCoroutine(gameOverWait());
            AttackUI.SetActive(false);
        }
    }
    public void SetKey()
    {
        KeyUi.SetActive(true);
        StartCoroutine(waitKey());
    }
    IEnumerator waitKey()
    {
        yield return new WaitForSeconds(2f);
        KeyUi.SetActive(false);
    }
    IEnumerator gameOverWait()
    {
        yield return new WaitForSeconds(1.5f);
        GameOver.SetActive(true);
    }
    //开始游戏方法
    public void StartGame()
    {
        int num = DataStorage.ins.GetDataLevel();
        SceneManager.LoadScene("Level" + num.ToString());
    }
    //下一关游戏方法
    public void NextLevel()
    {
        int num = DataStorage.ins.GetDataLevel();
        // Past the last level, a random scene from Level10 to Level35 loads, since the int Range
        // excludes 36. Otherwise the scene for the stored level loads.
        if( num>=37)
        {
            int randomLevel = Random.Range(10, 36);
            SceneManager.LoadScene("Level" + randomLevel.ToString());
            return;
        }
        SceneManager.LoadScene("Level" + num.ToString());
    }
    //主页方法
    public void SetMain()
    {       
        SceneManager.LoadScene("Main");
    }
    //复活视频
    public void SetFuhuo()
    {
        Android_Unity_Ads.ShiPin_Id = 2;
        Android_Unity_Ads.m_Android_Unity_Ads.ShiPinShow();
      
    }
    public void fuhuo()
    {
        PlayerAI.ins.SetPlayerFuHuo();
        AttackUI.SetActive(true);
        if (GameOver != null)
        {
            GameOver.SetActive(false);
            AttackUI.SetActive(true);
        }
    }
    public void SetAdsPingjia()
    {
    }
    public void SetAdsAppGame()//下载游戏按键
    {
    }
    //扣币复活
    public void SetFuhuo200()
    {
        int coins = DataStorage.ins.GetDataCoin();
        // A revive here costs 500 coins. With fewer coins nothing changes.
        if(coins>=500)
        {
            coins -= 500;
            DataStorage.ins.SaveDataCoin(coins);
            PlayerAI.ins.SetPlayerFuHuo();
            AttackUI.SetActive(true);
            if (GameOver != null)
            {
                GameOver.SetActive(false);
            }
        }
    }
}
