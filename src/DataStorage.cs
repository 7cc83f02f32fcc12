/*
 * Persists game progress as integers in PlayerPrefs, one Save/Get pair per key, with each save
 * flushed to disk at once. The first instance to wake becomes ins and seeds default values for a
 * few keys, and in Start it keeps itself and the ads object alive across scene loads. Get methods
 * return 0 for a key never written, which is why Awake treats 0 as unset. Other scripts reach it
 * through ins, so it must wake before they use it.
 */
using UnityEngine;

public class DataStorage : MonoBehaviour

{
   public  static DataStorage ins;
    /// <summary>
    /// Kept across scene loads together with this object in Start.
    /// </summary>
    public GameObject ads;
    public bool guanbi;//关闭激励广告

    public bool jiangliLevel;//通关任务显示奖励

    void Awake()
    {
        // The first DataStorage to wake owns ins; a later one, as from reloading its scene, destroys
        // its own object.
        if (ins != null)
        {
            Destroy(gameObject);
            return;
        }
        ins = this;
        // 0 means never stored; a fresh install gets guidingEnemy 10, levelTask 4, level 1 and
        // shop 1000, and a value saved as 0 is reset the same way on the next launch.
        if (GetDataGuidingEnemy()==0)
        {
            SaveDataGuidingEnemy(10);
        }
        if (GetDataTaskLevel() == 0)
        {
            SaveDataTaskLevel(4);
        }
        if (GetDataLevel() == 0)
        {
            SaveDataLevel(1);
        }
        // ins was just set to this, so these calls act on this same instance.
        if (ins.GetDataPlayerNum() == 0)
        {
            ins.SaveDataPlayerNum(1000);
        }

    }
    void Start()
    {

        // Unity applies DontDestroyOnLoad to root GameObjects, so this object and ads should sit
        // at the scene root.
        DontDestroyOnLoad(gameObject);
        DontDestroyOnLoad(ads);
    }

    void Update()
    {

    }
    /// <summary>
    /// 关卡
    /// </summary>
    /// <param name="num"></param>
    public void SaveDataLevel(int num)
    {
        PlayerPrefs.SetInt("level", num);
        // Save writes to disk right away instead of waiting for quit; every setter here does the
        // same.
        PlayerPrefs.Save();
    }
    public int GetDataLevel()
    {
        return PlayerPrefs.GetInt("level");
    }

    /// <summary>
    /// 任务道具关卡
    /// </summary>
    /// <param name="num"></param>
    public void SaveDataTaskLevel(int num)
    {
        PlayerPrefs.SetInt("levelTask", num);
        PlayerPrefs.Save();
    }
    public int GetDataTaskLevel()
    {
        return PlayerPrefs.GetInt("levelTask");
    }

    /// <summary>
    /// 金币
    /// </summary>   
    /// <param name="num"></param>
    public void SaveDataCoin(int num)
    {
        PlayerPrefs.SetInt("Coin", num);
        PlayerPrefs.Save();
    }
    public int GetDataCoin()
    {
        // Coin gets no seed in Awake, so a new player starts at 0.
        return PlayerPrefs.GetInt("Coin");
    }

    /// <summary>
    /// 敌人素材
    /// </summary> 
    /// <param name="num"></param>
    public void SaveDataEnemy(int num)
    {
        // Enemy is not seeded either and reads 0 until saved.
        PlayerPrefs.SetInt("Enemy", num);
        PlayerPrefs.Save();
    }
    public int GetDataEnemy()
    {
        return PlayerPrefs.GetInt("Enemy");
    }
    /// <summary>
    /// 技能引导敌人
    /// </summary> 
    /// <param name="num"></param>
    public void SaveDataGuidingEnemy(int num)
    {
        PlayerPrefs.SetInt("guidingEnemy", num);
        PlayerPrefs.Save();
    }
    public int GetDataGuidingEnemy()
    {
        return PlayerPrefs.GetInt("guidingEnemy");
    }
    /// <summary>
    /// 关卡UI
    /// </summary>
    /// <param name="num"></param>
    public void SaveDataLevelUI(int num)
    {
        PlayerPrefs.SetInt("levelUI", num);
        PlayerPrefs.Save();
    }
    public int GetDataLevelUI()
    {
        return PlayerPrefs.GetInt("levelUI");
    }
    /// <summary>
    /// 广告
    /// </summary>
    /// <param name="num"></param>
    public void SaveDataLevelADS(int num)
    {
        PlayerPrefs.SetInt("levelADS", num);
        PlayerPrefs.Save();
    }
    public int GetDataLevelADS()
    {
        return PlayerPrefs.GetInt("levelADS");
    }
    /// <summary>
    /// 自刷炮台
    /// </summary>
    /// <param name="num"></param>
    public void SaveDataPlayer(int num)
    {
        PlayerPrefs.SetInt("Player", num);
        PlayerPrefs.Save();
    }
    public int GetDataPlayer()
    {
        return PlayerPrefs.GetInt("Player");
    }
    /// <summary>
    /// 子弹
    /// </summary>
    /// <param name="num"></param>
    public void SaveDataPlayer2(int num)
    {
        PlayerPrefs.SetInt("Player2", num);
        PlayerPrefs.Save();
    }
    public int GetDataPlayer2()
    {
        return PlayerPrefs.GetInt("Player2");
    }
    /// <summary>
    /// 发射口
    /// </summary>
    /// <param name="num"></param>
    public void SaveDataPlayer3(int num)
    {
        PlayerPrefs.SetInt("Player3", num);
        PlayerPrefs.Save();
    }
    public int GetDataPlayer3()
    {
        return PlayerPrefs.GetInt("Player3");
    }
    /// <summary>
    /// 枪杆
    /// </summary>
    public void SaveDataPlayer4(int num)
    {
        // Uses key Player5; the Player4 key is used by SaveDataPlayergangtiexia, so swapping these
        // strings would make each method read the other's saved value.
        PlayerPrefs.SetInt("Player5", num);
        PlayerPrefs.Save();
    }
    public int GetDataPlayer4()
    {
        return PlayerPrefs.GetInt("Player5");
    }
    /// <summary>
    /// 枪杆下层
    /// </summary>
    /// <param name="num"></param>
    public void SaveDataPlayergangtiexia(int num)
    {
        PlayerPrefs.SetInt("Player4", num);
        PlayerPrefs.Save();
    }
    public int GetDataPlayergangtiexia()
    {
        return PlayerPrefs.GetInt("Player4");
    }
    /// <summary>
    /// 钥匙选择
    /// </summary>
    /// <param name="num"></param>
    public void SaveDataKey(int num)
    {
        // keyobj holds the chosen key; the count of keys is under the separate key Key.
        PlayerPrefs.SetInt("keyobj", num);
        PlayerPrefs.Save();
    }
    public int GetDataKey()
    {
        return PlayerPrefs.GetInt("keyobj");
    }
    /// <summary>
    /// 钥匙数量
    /// </summary>
    /// <param name="num"></param>
    public void SaveDataKeyNum(int num)
    {
        PlayerPrefs.SetInt("Key", num);
        PlayerPrefs.Save();
    }
    public int GetDataKeyNum()
    {
        return PlayerPrefs.GetInt("Key");
    }
    /// <summary>
    /// 宝箱数量
    /// </summary>
    /// <param name="num"></param>
    public void SaveDataBoxNum(int num)
    {
        // DrawUI resets this to 0 when it starts and reacts once it reaches 9.
        PlayerPrefs.SetInt("Box", num);
        PlayerPrefs.Save();
    }
    public int GetDataBoxNum()
    {
        return PlayerPrefs.GetInt("Box");
    }



    /// <summary>
    /// 商店开关
    /// </summary>
    /// <param name="num"></param>
    public void SaveDataPlayerNum(int num)
    {
        // The PlayerNum methods use the shop key, which Awake seeds with 1000.
        PlayerPrefs.SetInt("shop", num);
        PlayerPrefs.Save();
    }
    public int GetDataPlayerNum()
    {
        return PlayerPrefs.GetInt("shop");
    }
    /// <summary>
    /// 关卡金币数量
    /// </summary>
    /// <param name="num"></param>
    public void SaveDataCoinUINum(int num)
    {
        // CoinUINum is kept apart from the total stored under Coin.
        PlayerPrefs.SetInt("CoinUINum", num);
        PlayerPrefs.Save();
    }
    public int GetDataCoinUINum()
    {
        return PlayerPrefs.GetInt("CoinUINum");
    }
    /// <summary>
    /// 炮台角色空核总炮台图片
    /// </summary>
    /// <param name="num"></param>
    public void SaveDataPlayerNull(int num)
    {
        // The key string is the method's own name.
        PlayerPrefs.SetInt("SaveDataPlayerNull", num);
        PlayerPrefs.Save();
    }
    public int GetDataPlayerNull()
    {
        return PlayerPrefs.GetInt("SaveDataPlayerNull");
    }


    public void SaveDataSmsPlay(int num)
    {
        // Written with 1 by Android_Unity_Ads.smsHandle.
        PlayerPrefs.SetInt("SmsPlay", num);
        PlayerPrefs.Save();
    }
    public int GetDataSmsPlay()
    {
        return PlayerPrefs.GetInt("SmsPlay");
    }
    public void SaveDatashenyinYes(int num)
    {
        // The key is shengyin, spelled differently from the method name.
        PlayerPrefs.SetInt("shengyin", num);
        PlayerPrefs.Save();
    }
    public int GetDatashenyinYes()
    {
        return PlayerPrefs.GetInt("shengyin");
    }
    public void SaveDataFirst(int num)
    {
        // Nothing here seeds First, so it reads 0 until first saved.
        PlayerPrefs.SetInt("First", num);
        PlayerPrefs.Save();
    }
    public int GetDataFirst()
    {
        return PlayerPrefs.GetInt("First");
    }

}
