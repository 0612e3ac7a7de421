// Stand-in for the Android activity that carries the channel SDK (sign-in, billing, gift codes, ads, game data).
// It takes MarReceive's calls and answers as the SDK does, through UnityPlayer.UnitySendMessage; the services behind
// it are not rebuilt: sign-in lets every login in, billing answers unpaid, ads are shown only as a log line.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json.Nodes;
using UnityEngine;

namespace com.unity3d.player
{
    public class ChannelActivity
    {
        /// <summary>The channel's number, as the host sets it.</summary>
        public string channel = "0";
        /// <summary>Whether ads are loaded and ready, as the host sets it.</summary>
        public bool adsReady = true;
        /// <summary>Billing answers unpaid; only a test's own call sets this.</summary>
        public bool paid;
        /// <summary>Whether the SDK has an exit dialog of its own (not at first); only a test's own call sets this.</summary>
        public bool supportsExit;
        /// <summary>The gift codes that the SDK's server holds, each with its prop's type and number.</summary>
        public readonly Dictionary<string, (string type, int number)> giftCodes = new Dictionary<string, (string, int)>();
        private int orders;

        private static readonly Dictionary<int, string> shown = new Dictionary<int, string>
        {
            { 3, "ShowInterVideo" }, { 4, "BannerAD" }, { 7, "payOK" }, { 11, "ShowSplash" }, { 13, "OpenMoment" },
            { 14, "HideBanner" }, { 16, "hideBigNative" }, { 17, "checkBigNative" }, { 18, "OpenMoreGame" },
            { 19, "showBigNative" },
        };

        /// <summary>The SDK's initialisation, reported once the first scene has started.</summary>
        public void onStart() => ReciveMessageFromUnity(0, string.Empty);

        public void ReciveMessageFromUnity(int type, string msg)
        {
            switch (type)
            {
                case 0: // InitSDK
                    Answer(0, string.Empty);
                    break;
                case 1: // Login
                    Answer(2, string.Empty);
                    break;
                case 2: // Pay
                    var productId = JsonNode.Parse(msg)["ProductId"].GetValue<string>();
                    Answer(5, new JsonObject { ["payResult"] = paid ? 0 : 1, ["productId"] = productId, ["orderId"] = "order" + ++orders }.ToJsonString());
                    break;
                case 5: // ShowRewardedVideo, watched to the end
                    Answer(7, "1");
                    break;
                case 6: // Gift
                    var prop = giftCodes.TryGetValue(msg, out var found) ? found : (type: "", number: 0);
                    Answer(6, new JsonObject { ["propNumber"] = prop.number, ["propType"] = prop.type, ["msg"] = msg }.ToJsonString());
                    break;
                case 8: // Exit: the SDK's exit dialog, confirmed
                    Application.Quit();
                    break;
                case 12: // queryGameData
                    Answer(8, Fetch(msg));
                    break;
                default:
                    Debug.Log(("SDK " + shown[type] + " " + msg).TrimEnd());
                    break;
            }
        }

        private static string Fetch(string url)
        {
            using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
            try
            {
                return http.GetStringAsync(url).Result;
            }
            catch (Exception e)
            {
                return e.GetBaseException().Message;
            }
        }

        private static void Answer(int type, string msg) => UnityPlayer.UnitySendMessage("MarReceive",
            "recieveMessageFromAndroid", new JsonObject { ["type"] = type, ["msg"] = msg }.ToJsonString());

        public bool getVideoFlag() => adsReady;
        public bool getIntersFlag() => adsReady;
        public bool getBigNativeFlag() => adsReady;
        public bool isSupportExit() => supportsExit;
        public string reqeustChannelValue() => channel;
    }
}
