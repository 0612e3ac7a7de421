/*
 * Sample ad component that registers itself as MarReceive's ad listener, survives scene loads, and
 * logs whether a reward video succeeded.
 */
using UnityEngine;
using UnityEngine.UI;
public class ExampleAd : ADListener
{

    // Start is called before the first frame update
    void Start()
    {
        MarReceive.GetInstance().initADListener(this);
        // This object is kept across scene loads, but if another ADListener such as ClickObject
        // registers later, that listener replaces this one as the result receiver.
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// 展示banner广告
    /// </summary>
    public void ShowBanner()
    {
        MarReceive.GetInstance().ShowBanner("0");
    }

    /// <summary>
    /// 关闭banner广告
    /// </summary>
    public void HideBanner()
    {
        MarReceive.GetInstance().HideBanner();
    }

    /// <summary>
    /// 展示开屏广告
    /// </summary>
    public void ShowSplash()
    {
        MarReceive.GetInstance().ShowSplash();
    }


    /// <summary>
    /// 展示激励视频广告
    /// </summary>
    public void ShowReward()
    {
        // Logs locally when no video is ready; MarReceive.ShowReward checks the same flag again
        // before sending.
        if (MarReceive.GetInstance().getVideoFlag())
        {
            MarReceive.GetInstance().ShowReward();
        }
        else
        {
            Debug.Log("GUO获取失败");
        }
    }

    /// <summary>
    /// 展示插屏广告
    /// </summary>
    public void Showinter()
    {
        // There is no check here, but MarReceive.ShowInters drops the request when the
        // interstitial flag is false.
        MarReceive.GetInstance().ShowInters();
    }

    public override void RewardVideo(string code)
    {
        if (code == "1")
        {
            Debug.Log("GUO激励视频播放成功");
        }
        else
        {
            Debug.Log("GUO激励视频播放失败");
        }
    }

}
