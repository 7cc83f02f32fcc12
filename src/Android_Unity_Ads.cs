/*
 * Bridges the game to Android code: each call fetches the current activity from UnityPlayer and
 * invokes a named Java method, mostly passing one of the static ids. The first instance to wake is
 * kept in m_Android_Unity_Ads, and later copies destroy themselves. The string handlers at the end
 * turn incoming ids into game actions on other singletons or into saved data.
 */
using UnityEngine;

public class Android_Unity_Ads : MonoBehaviour
{
 
    public  static Android_Unity_Ads m_Android_Unity_Ads;

    public static int ChaPing_Id = 0;//插屏


    public static int ShiPin_Id;//视频


    private int HuiTuiID = 0;//回退ID

    public static int ADSkaiguan;///短信开关

    public static int SMSID;///短信ID

    public bool sms;

    void Awake()
    {
        // The first instance claims the static field and stops here; any later instance destroys
        // its own GameObject and leaves the first in place.
        if (m_Android_Unity_Ads == null)
        {
            m_Android_Unity_Ads = this;
            return;
        }
        if (m_Android_Unity_Ads != null)
        {
            Object.Destroy(gameObject);
        }

    }
    void Start()
    {

        SetHuTui();/////////回退的标志

    }


    void Update()
    {
        // Android's back button arrives as Escape; OutGame gets 0 here, whereas Quit passes 1.
        if (Input.GetKeyDown(KeyCode.Escape))   
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("OutGame", 0);
        }

    }
    /// <summary>
    /// Static, so callers need no instance; it sends whatever ChaPing_Id holds, which is 0 unless
    /// changed.
    /// </summary>
    public static void ChaPingShow()
    {
        Debug.Log("ChaPingId..........." + ChaPing_Id);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("ShowChaPing", ChaPing_Id);
    }
    public static void SMS()
    {
        Debug.Log("SMSID..........." + SMSID);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("sms", SMSID);
    }
    public  void ShiPinShow()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("ShowVideoAD", ShiPin_Id);
    }
    /// <summary>
    /// 回退页面
    /// </summary>
    public void HuTui()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("SetHuiTui");
    }
    public  void SetHuTui()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("SetHuiTuiID");
    }

    /// <summary>
    /// num passes straight to SetShowBanner; HengFuClose does the same with SetVisableBanner.
    /// </summary>
    public static void HengFuShow(int num)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("SetShowBanner", num);
    }
    public static void HengFuClose(int num)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("SetVisableBanner", num);
    }

    public void Quit()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("OutGame", 1);
    }

    /// <summary>
    /// Only "0" and "1" change HuiTuiID; any other string leaves it as it was.
    /// </summary>
    public void VideoHandleAds1(string _id)
    {
        switch (_id)
        {
            case "0":
                HuiTuiID = 0;
                break;
            case "1":
                HuiTuiID = 1;
                break;
            default:
                break;
        }



    }
    /// <summary>
    /// _id is ignored: any call sets ADSkaiguan to 1 and saves it under DataStorage's SmsPlay key,
    /// so DataStorage.ins must already exist.
    /// </summary>
    public void smsHandle(string _id)
    {
        ADSkaiguan = 1;
        DataStorage.ins.SaveDataSmsPlay(ADSkaiguan);
    }


    /// <summary>
    /// Id "1" calls SetTask.ins.SetCion, "2" calls GameUI.ins.fuhuo and "3" calls
    /// GameShop.ins.SetAddCoin; any other id does nothing. The chosen singleton must be live when
    /// the id arrives.
    /// </summary>
    public void VideoHandleAds(string _id)
    {
        switch (_id)
        {
            case "1":
                SetTask.ins.SetCion();
                break;
            case "2":
                GameUI.ins.fuhuo();
                break;
            case "3":
               GameShop.ins.SetAddCoin();
                break;
            default:
                break;
        }



    }



}
