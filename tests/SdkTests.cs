/*
 * Drives the SDK example scenes through their buttons and checks what the channel activity answers
 * for login, pay, gift codes, ads, quitting, game data and the menu. Answers reach MarReceive as
 * messages, so each check reads its state, the printed log or a scene's text.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using com.unity3d.player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SdkTests : ProgramTest
{
    [Fact]
    public void LoginStartsTheGameASecondLater()
    {
        var log = Run("click LoginBtn");

        Assert.Contains("登录成功", log);
        Assert.True(MarReceive.GetInstance().isLogin);
        // Login answers at once, but the game scene follows only after a second.
        Run("wait 0.9");
        Assert.True(Shown("Login"));
        Run("wait 0.2");
        Assert.True(Shown("GameManager"));
    }

    [Fact]
    public void PayWhileNotLoggedInAsksForALogin()
    {
        // Without a login the pay button asks for one instead of paying.
        var log = Run("click Paybtn", "click PayBtn");

        Assert.Contains("登录成功", log);
        Assert.DoesNotContain("支付", log);
        Assert.True(MarReceive.GetInstance().isLogin);
    }

    [Fact]
    public void PayIsRefusedUnlessTheBillingSaysPaid()
    {
        Run("click LoginBtn", "click Paybtn");

        Assert.Contains("支付失败", Run("click PayBtn"));
        Assert.Equal("", Find<Text>("text").text);

        UnityPlayer.currentActivity.paid = true;
        // The activity numbers orders from 1 across a run, so this second payment is order2.
        var log = Run("click PayBtn");
        Assert.Contains("支付成功", log);
        Assert.Contains("SDK payOK order2", log);
        Assert.Equal("1", Find<Text>("text").text);
    }

    [Theory]
    [InlineData("type InputField MAR2026", "道具下放成功")]
    [InlineData("type InputField WRONG", "道具下放失败")]
    [InlineData("show", "道具下放失败")]
    public void GiftCodeGivesItsPropOnlyWhenTheSdkHoldsIt(string typing, string result)
    {
        // Only a code that the activity's giftCodes holds gives its prop; a wrong code or an empty
        // field gets an empty type and number 0, and fails.
        Assert.Contains(result, Run("click Giftbtn", typing, "click GetGiftBtn"));
        Assert.Equal(result, Find<Text>("textmsg").text);
    }

    [Fact]
    public void AdButtonsReachTheSdk()
    {
        var log = Run("click ADbtn", "click BannerBtn", "click HideBannerBtn", "click SplashBtn", "click InterBtn");

        Assert.Equal(new[] { "SDK BannerAD 0", "SDK HideBanner", "SDK ShowSplash", "SDK ShowInterVideo" },
            log.Split('\n').Select(line => line.Trim()).Where(line => line.StartsWith("SDK")));
    }

    [Fact]
    public void RewardedVideoFailsWhenNoAdIsReady()
    {
        // With ads off the video flag is false, so the rewarded video fails.
        Assert.Contains("GUO获取失败", Run("click ADbtn", "ads off", "click RewardBtn"));
    }

    [Fact]
    public void QuitEndsTheProgramThroughTheSdksExitOnlyWhereItHasOne()
    {
        Assert.DoesNotContain("Application.Quit", Run("click Quitbtn"));
        Assert.False(Engine.quit);

        UnityPlayer.currentActivity.supportsExit = true;
        Assert.Contains("Application.Quit", Run("click Quitbtn"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void GameDataIsFetchedOrItsErrorReported()
    {
        // Port 0 lets the system pick a free port. The task answers one request with an 8-byte
        // body; once the listener stops, the second fetch prints its error.
        var server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        var url = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/levels";
        Task.Run(() =>
        {
            using var client = server.AcceptTcpClient();
            var stream = client.GetStream();
            stream.Read(new byte[4096]);
            stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 8\r\nConnection: close\r\n\r\nlevel=42"));
        });

        Assert.Contains("level=42", Run("type UrlField " + url, "click QueryBtn"));
        server.Stop();
        Assert.Contains("Connection refused", Run("click QueryBtn"));
    }

    [Fact]
    public void MenuLoadsEachExampleAndBackReturnsWithOneMarReceive()
    {
        Run("click Giftbtn");
        Assert.True(Shown("Gift"));
        Run("click Back", "click Paybtn");
        Assert.True(Shown("Pay"));
        Run("click Back", "click ADbtn");
        Assert.True(Shown("AD"));
        Run("click Back");
        Assert.True(Shown("Login"));
        // Returning to Login several times still leaves a single MarReceive.
        Assert.Single(Engine.All(), o => o.name == "MarReceive");
    }

    [Fact]
    public void MarReceiveReadsTheSdksMessagesAndAsksItsChannel()
    {
        var marReceive = MarReceive.GetInstance();
        // Type 99 is ignored; type 2 is the login answer.
        marReceive.recieveMessageFromAndroid("{\"type\":99,\"msg\":\"x\"}");
        Assert.False(marReceive.isLogin);
        marReceive.recieveMessageFromAndroid("{\"type\":2,\"msg\":\"\"}");
        Assert.True(marReceive.isLogin);

        Run("channel 1007");
        Assert.Equal("1007", marReceive.getChannelName());
        marReceive.Openforum();
        Assert.Contains("SDK OpenMoment", Output);
    }
}
