/*
 * Bridges Unity and the Android activity in both directions. Outbound, each request method calls
 * SendMessageToAndroid, which invokes ReciveMessageFromUnity on the current activity with a
 * SendAndroid code and a string payload; the flag and channel getters call named activity methods
 * directly and return their values. Inbound, recieveMessageFromAndroid takes a JSON string, reads
 * its FromAndroid type and msg, and Dowork passes the result to whichever listener was last
 * registered through an init method. The object stays alive across scenes and is reached through
 * the static GetInstance.
 */
using System;
using LitJson;
using UnityEngine;

public class MarReceive : MonoBehaviour
{
    public static MarReceive instance;
    /// <summary>
    /// Shared login state that ExampleLogin sets and ExamplePay reads; it defaults to false.
    /// </summary>
    public bool isLogin;
    /// <summary>
    /// Each listener slot holds one object, and registering again replaces the previous one. Dowork
    /// dereferences the slot for its message type, so the matching init method must run before that
    /// message arrives.
    /// </summary>
    private ADListener adListener;
    private LoginListener loginListener;
    private PayListener payListener;
    private GiftListener giftListener;
    private QueryGameDataListener queryGameDataListener;

    /// <summary>
    /// Values of the "type" field in messages from Android; Dowork has no branch for Exit, so that
    /// type is ignored.
    /// </summary>
    public class FromAndroid
    {
        public const int InitSDKSuccessful = 0;
        public const int InitSDKFail = 1;
        public const int LoginSuccess = 2;
        public const int LoginFail = 3;
        public const int Exit = 4;

        public const int PayResult = 5;

        public const int onRedeemResult = 6;

        public const int onResult = 7;

        public const int onResourceResult = 8;
    }
    /// <summary>
    /// Command codes passed as the first argument of ReciveMessageFromUnity; commands without data
    /// send string.Empty as the payload.
    /// </summary>
    public class SendAndroid
    {
        public const int InitSDK = 0;
        public const int Login = 1;
        public const int Pay = 2;
        public const int ShowInterVideo = 3;
        public const int BannerAD = 4;
        public const int ShowRewardedVideo = 5;

        public const int Gift = 6;

        public const int payOK = 7;

        public const int Exit = 8;

        public const int ShowSplash = 11;

        public const int queryGameData = 12;

        public const int OpenMoment = 13;
        public const int HideBanner = 14;

        public const int getBigNativeFlag = 15;

        public const int hideBigNative = 16;

        public const int checkBigNative = 17;
        public const int OpenMoreGame = 18;

        public const int showBigNative = 19;
    }
    public static MarReceive GetInstance()
    {
        if (instance == null)
        {
            // Finds the object by the name that Awake assigns, so this works only after an object
            // carrying MarReceive has awoken in a loaded scene.
            instance = GameObject.Find("MarReceive").GetComponent<MarReceive>();
            if (instance == null)
            {
                instance = new MarReceive();
            }
        }
        return instance;
    }

    public void initADListener(ADListener adListener)
    {
        this.adListener = adListener;
    }
    public void initLoginListener(LoginListener loginListener)
    {
        this.loginListener = loginListener;
    }

    public void initPayListener(PayListener payListener)
    {
        this.payListener = payListener;
    }

    public void initGiftListener(GiftListener giftListener)
    {
        this.giftListener = giftListener;
    }

    public void initQueryGameDataListener(QueryGameDataListener queryGameDataListener)
    {
        this.queryGameDataListener = queryGameDataListener;
    }

    private void Awake()
    {
        // Sets the name that GetInstance searches for; DontDestroyOnLoad keeps the bridge and its
        // registered listeners across scene loads.
        gameObject.name = "MarReceive";
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// 安卓给unity发消息的专用接口。
    /// 后续添加新的消息响应时，可以考虑添加在广播类型中。
    /// 提倡，所有与服务器交互的类型，放在一起；所有本地广播的类型，放在一起。
    /// </summary>
    /// <param name="data">数据类型。</param>
    public void recieveMessageFromAndroid(string data)
    {
        // Expects an object with "type" and "msg". Type goes through ToString and int.Parse, so a
        // number or a numeric string both work, and a non-numeric type throws before any listener
        // runs. For example, {"type":7,"msg":"1"} reaches the ad listener as RewardVideo("1").
        JsonReader reader = new JsonReader(data);
        JsonData jd = JsonMapper.ToObject(reader);
        int Type = int.Parse(jd["type"].ToString());
        string msg = jd["msg"].ToString();
        Dowork(Type, msg);
    }

    public void Dowork(int Type, string msg)
    {
        switch (Type)
        {
            case FromAndroid.InitSDKSuccessful:
                Debug.Log("Unity InitSDKSuccessful ================================= MSRSDK =============================== 调用成功");
                loginListener.InitSDKSuccessful();
                break;
            case FromAndroid.InitSDKFail:
                Debug.Log("Unity InitSDKFail ================================= MSRSDK =============================== 调用失败");
                loginListener.InitSDKFail();
                break;
            case FromAndroid.LoginSuccess:
                Debug.Log("Unity LoginSuccess=================================MSRSDK===============================调用成功");
                loginListener.LoginSuccess();
                break;
            case FromAndroid.LoginFail:
                Debug.Log("Unity LoginFail====================================MSRSDK===============================调用失败");
                loginListener.LoginFail();
                break;
            case FromAndroid.PayResult:
                // For PayResult, msg is itself a JSON object holding payResult, productId and
                // orderId; payResult goes through int.Parse like the outer type.
                JsonReader payReader = new JsonReader(msg);
                JsonData payData = JsonMapper.ToObject(payReader);
                int code = int.Parse(payData["payResult"].ToString());
                string productId = payData["productId"].ToString();
                string orderId = payData["orderId"].ToString();
                payListener.PayResult(code, productId, orderId);
                break;
            case FromAndroid.onRedeemResult:
                JsonReader giftReader = new JsonReader(msg);
                JsonData giftData = JsonMapper.ToObject(giftReader);
                // The explicit cast needs propNumber stored as a JSON integer, unlike payResult,
                // which may also be a quoted number.
                int propNumber = (int)giftData["propNumber"];
                string propType = giftData["propType"].ToString();
                string giftMsg = giftData["msg"].ToString();
                giftListener.onRedeemResult(propNumber, propType, giftMsg);
                break;
            // Query results and reward results pass msg to their listener unparsed.
            case FromAndroid.onResourceResult:
                queryGameDataListener.onResourceResult(msg);
                break;
            case FromAndroid.onResult:
                adListener.RewardVideo(msg);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 调用登录接口
    /// </summary>
    public void Login()
    {
        SendMessageToAndroid(SendAndroid.Login, string.Empty);
        Debug.Log("Unity调用登录");
    }

    public void Pay(int Price, string ProductId, string ProductName, string ProductDesc)
    {
        // Packs the four arguments into one JSON object under the same key names, so Pay(1,
        // "banana", ...) sends {"Price":1,"ProductId":"banana",...} with code 2.
        JsonData jd = new JsonData();
        jd["Price"] = Price;
        jd["ProductId"] = ProductId;
        jd["ProductName"] = ProductName;
        jd["ProductDesc"] = ProductDesc;
        string payInfo = jd.ToJson();
        SendMessageToAndroid(SendAndroid.Pay, payInfo);
    }

    public void setPropDeliveredComplete(string orderId)
    {
        // Sends the bare order id, not JSON, as the payOK payload.
        SendMessageToAndroid(SendAndroid.payOK, orderId);
    }

    public void Gift(string msg)
    {
        SendMessageToAndroid(SendAndroid.Gift, msg);
    }

    /// <summary>
    /// 显示Banner广告
    /// </summary>
    /// param: msg
    public void ShowBanner(string msg)
    {
        SendMessageToAndroid(SendAndroid.BannerAD, msg);
    }

    public void HideBanner()
    {
        SendMessageToAndroid(SendAndroid.HideBanner, string.Empty);
    }

    public void ShowSplash()
    {
        SendMessageToAndroid(SendAndroid.ShowSplash, string.Empty);
    }

    /// <summary>
    /// 显示插屏广告
    /// </summary>
    public void ShowInters()
    {
        // Queries the activity synchronously first; when no interstitial is ready, nothing is sent
        // and the caller gets no signal.
        if (getIntersFlag())
        {
            SendMessageToAndroid(SendAndroid.ShowInterVideo, string.Empty);
        }
    }

    public void ShowReward()
    {
        // Uses the same gating as ShowInters; the reward outcome arrives later as an onResult
        // message to the ad listener.
        if (getVideoFlag())
        {
            SendMessageToAndroid(SendAndroid.ShowRewardedVideo, string.Empty);
        }
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void Exit()
    {
        SendMessageToAndroid(SendAndroid.Exit, string.Empty);
    }

    public void queryGameData(string Url)
    {
        SendMessageToAndroid(SendAndroid.queryGameData, Url);
    }

    public void Openforum() {
        SendMessageToAndroid(SendAndroid.OpenMoment, string.Empty);
    }

	/// <summary>
	/// 获取大图原生可显示状态
	/// </summary>
	/// <returns></returns>
    public bool getBigNativeFlag()
    {
        // Each flag getter builds a fresh AndroidJavaClass and fetches currentActivity on every
        // call; the activity must have a no-argument method of this name that returns boolean.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return activity.Call<bool>("getBigNativeFlag");
    }

    /// <summary>
	/// 获取插屏广告可显示状态
	/// </summary>
	/// <returns></returns>
    public bool getIntersFlag()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return activity.Call<bool>("getIntersFlag");
    }

    /// <summary>
	/// 获取视频广告可显示状态
	/// </summary>
	/// <returns></returns>
    public bool getVideoFlag()
    {
        // ClickObject polls this every ten seconds through IsVideo, so each poll costs one JNI
        // round trip.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return activity.Call<bool>("getVideoFlag");
    }


    /// <summary>
	/// 展示大图原生广告
	/// </summary>
    public void showBigNative()
    {
        SendMessageToAndroid(SendAndroid.showBigNative, string.Empty);
    }

    /// <summary>
	/// 关闭大图广告
	/// </summary>
    public void hideBigNative()
    {
        SendMessageToAndroid(SendAndroid.hideBigNative, string.Empty);
    }

    /// <summary>
	/// 检查点击原生广告
	/// </summary>
    public void checkBigNative()
    {
        SendMessageToAndroid(SendAndroid.checkBigNative, string.Empty);
    }

    public void OpenMoreGame() {
        SendMessageToAndroid(SendAndroid.OpenMoreGame, string.Empty);
    }

    /// <summary>
    /// 是否支持闪屏退出
    /// </summary>
    /// <returns></returns>
    public bool isSupportExit()
    {
        // Lets callers choose between Exit, which asks Android to close, and Application.Quit when
        // this returns false.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return activity.Call<bool>("isSupportExit");
    }

    /// <summary>
    /// Unity向Android发消息,实则是调用Android的一个方法，这一方法负责和Android交互。
    /// </summary>
    /// <param name="Type">整形变量：Unity发给android的消息类型，定义如上</param>
    /// <param name="msg">消息内容</param>
    public void SendMessageToAndroid(int Type, string msg)
    {
        // Every outbound command goes through here; the activity method must accept an int and a
        // string, matching the arguments passed.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("ReciveMessageFromUnity", Type, msg);
    }

    public string getChannelName()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The name must match the activity method exactly; ClickObject compares the returned
        // string against fixed codes.
        return activity.Call<string>("reqeustChannelValue");
    }
}
