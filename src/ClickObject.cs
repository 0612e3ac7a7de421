/*
 * Connects the game scene to ads and exit through MarReceive. Awake stores the channel code read
 * from Android in the static ChannelName. Start then registers this object as the ad listener,
 * shows the banner, toggles two GameManager objects by channel, and starts a timer that copies the
 * video ready flag into the static hasVideo. The static ad helpers check a ready flag before
 * sending a show request, and a successful reward result closes the continue panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ClickObject : ADListener
{

    public UIManager uiManager;

    /// <summary>
    /// 渠道versionCode的定义
    /// </summary>
    public enum AndroidChannelName
    {
        Test = 0,                   //内测
        XiaoMi = 1005,              //小米
        Oppo = 1007,                //oppo
        Vivo = 1008,                //vivo
        HuaWei = 1012,              //华为
        ESS = 1238,
    }
    /// <summary>
    /// Static, so it holds the last channel read and is shared by every ClickObject; it stays Test
    /// until GetChannelName runs.
    /// </summary>
    public static AndroidChannelName ChannelName = AndroidChannelName.Test;

    /// <summary>
    /// Written only by IsVideo, so once the timer in Start is running it can lag the real ready
    /// state by up to ten seconds.
    /// </summary>
    public static bool hasVideo = false;

    private void Awake()
    {
        GetChannelName();
    }

    public void GetChannelName()
    {
        // Each listed string maps to the enum member with the same number, e.g. "1238" gives ESS;
        // any unlisted value leaves Test.
        switch (MarReceive.GetInstance().getChannelName())
        {
            case "1005":                    //小米
                ChannelName = AndroidChannelName.XiaoMi;
                break;
            case "1007":                    //oppo
                ChannelName = AndroidChannelName.Oppo;
                break;
            case "1008":                    //vivo
                ChannelName = AndroidChannelName.Vivo;
                break;
            case "1012":                    //华为
                ChannelName = AndroidChannelName.HuaWei;
                break;
            case "1238":
                ChannelName = AndroidChannelName.ESS;
                break;
            default:
                ChannelName = AndroidChannelName.Test;
                break;
        }
    }

    private void Start()
    {
        MarReceive.GetInstance().initADListener(this);
        // The method is invoked by name with a ten second delay and period, so renaming
        // SucceedClockAds stops the timer without a compile error.
        InvokeRepeating("SucceedClockAds", 10, 10);
        ShowBanner();
        // ChannelName was set in this object's Awake, so it is ready here; OppoVideoBtn is active
        // only for the Oppo value and LianXi is hidden only for the XiaoMi value.
        if (ChannelName == AndroidChannelName.Oppo)
        {
            GameManager.instance.OppoVideoBtn.SetActive(true);
        }
        else
        {
            GameManager.instance.OppoVideoBtn.SetActive(false);
        }

        if (ChannelName == AndroidChannelName.XiaoMi)
        {
            GameManager.instance.LianXi.SetActive(false);
        }
        else
        {
            GameManager.instance.LianXi.SetActive(true);
        }
    }

    //激励视频是否能展示
    public static void IsVideo()
    {
        if (MarReceive.GetInstance().getVideoFlag())
        {
            hasVideo = true;
        }
        else
        {
            hasVideo = false;
        }
    }

    //定时刷新激励视频状态
    private void SucceedClockAds()
    {
        IsVideo();
    }

    private void Update()
    {
        // In Unity the Android back key reports as Escape, so back hands exit to Android when
        // isSupportExit is true and otherwise quits the application.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (MarReceive.GetInstance().isSupportExit())
            {
                MarReceive.GetInstance().Exit();
            }
            else
            {
                Application.Quit();
            }
        }
    }

    /// <summary>
    /// 显示插屏
    /// </summary>
    public static void OnIntersClick()
    {
        // MarReceive.ShowInters checks the same flag again, so both checks must pass for the
        // command to be sent.
        if (MarReceive.GetInstance().getIntersFlag())
        {
            MarReceive.GetInstance().ShowInters();
        }
    }

    /// <summary>
    /// 显示banner
    /// </summary>
    public static void ShowBanner()
    {
        MarReceive.GetInstance().ShowBanner("0");
    }

    /// <summary>
    /// 隐藏Banner
    /// </summary>
    public static void HideBanner()
    {
        MarReceive.GetInstance().HideBanner();
    }


    /// <summary>
    /// 关闭游戏
    /// </summary>
    public void Exit()
    {
        if (MarReceive.GetInstance().isSupportExit())
        {
            MarReceive.GetInstance().Exit();
        }
        else
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// 播放激励视频
    /// </summary>
    public static void ShowVideo()
    {
        if (MarReceive.GetInstance().getVideoFlag())
        {
            MarReceive.GetInstance().ShowReward();
        }
    }

    /// <summary>
    /// Only result code "1" closes the continue panel; any other code is ignored.
    /// </summary>
    public override void RewardVideo(string code)
    {
        if (code == "1")
        {
            uiManager.closeContinuePanel(true);
        }
        else
        {
        }
    }

    /// <summary>
	/// 获取原生广告准备状态
	/// </summary>
    public static bool GetNativeCanShow()
    {
        return MarReceive.GetInstance().getBigNativeFlag();
    }

    /// <summary>
    /// 显示原生广告（特指的是大图原生）
    /// </summary>
    public static void ShowNativeAd()
    {
        Debug.Log("ShowNativeAd");
        if (MarReceive.GetInstance().getBigNativeFlag())
        {
            MarReceive.GetInstance().showBigNative();
        }
    }

    /// <summary>
    /// 点击原生广告（特指的是大图原生）
    /// </summary>
    public static void ClickNativeAd()
    {
        if (MarReceive.GetInstance().getBigNativeFlag())
        {
            MarReceive.GetInstance().checkBigNative();
        }
    }


    public void OpenMoreGame() {
        MarReceive.GetInstance().OpenMoreGame();
    }

    public static void HideNativeAd()
    {
        Debug.Log("HideNativeAd");
        // Sent without a flag check, so hiding is requested even when no native ad is ready.
        MarReceive.GetInstance().hideBigNative();
    }
}
