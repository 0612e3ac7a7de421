/*
 * Plays the Game scene through text commands and checks its rules: camera speed per level cycle,
 * first-launch settings, how enemies, holes and the finish end or advance a level, which panels
 * and ads follow, glass breaking, hole placement and quitting. Play loads the scene and taps the
 * touch panel first, so each later command runs in a started level. Delays are waited in simulated
 * seconds, with a small margin past each one.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : ProgramTest
{
    private string Play(params string[] commands) =>
        Run(new[] { "scene Game", "click TouchPanel" }.Concat(commands).ToArray());

    /// <summary>
    /// Measures how far the camera moves along z in one simulated second, which is its speed in
    /// units per second.
    /// </summary>
    private static float CameraSpeed()
    {
        var camera = GameObject.Find("Main Camera").transform;
        var z = camera.position.z;
        Program.Command("wait 1");
        return camera.position.z - z;
    }

    [Fact]
    public void StartingALevelFreesThePlayerAndMovesTheCamera()
    {
        Play();

        Assert.False(Shown("TouchPanel") || Shown("Menu") || Shown("HandAnimation"));
        Assert.Equal(RigidbodyConstraints.None, Find<Rigidbody>("Player").constraints);
        Assert.True(GameManager.isRunning);
        // The expected speed is the product 150 × 0.0085, that is 1.275 units per second.
        Assert.Equal(150 * 0.0085f, CameraSpeed(), 0.001f);
    }

    [Theory]
    [InlineData(1, 1.6f)]
    [InlineData(4, 1.8f)]
    public void FromLevel4TheCameraMovesAtTheSpeedOfTheLevelCycle(int cycle, float speed)
    {
        // From level 4 the cycle sets the speed: cycle 1 gives 1.6 and cycle 4 gives 1.8.
        PlayerPrefs.SetInt("level", 4);
        SaveLoadManager.setLevelCycle(cycle);
        Play();

        Assert.Equal(speed, CameraSpeed(), 0.001f);
    }

    [Fact]
    public void FirstLaunchDrawsTheDataSourceOnceAndStartsCycle0()
    {
        // On a first launch the cycle is still -1, so loading the scene sets it to 0 and draws the
        // data source, which then differs from the -1 default.
        Run("scene Game");
        Assert.Equal(0, SaveLoadManager.getLevelCycle());
        Assert.NotEqual(-1, PlayerPrefs.GetInt("dataSource", -1));

        SaveLoadManager.setLevelCycle(2);
        PlayerPrefs.SetInt("dataSource", 7);
        // A second load keeps cycle 2 and the value 7, which no draw could give, so both are set
        // only once.
        Run("scene Game");
        Assert.Equal(2, SaveLoadManager.getLevelCycle());
        Assert.Equal(7, PlayerPrefs.GetInt("dataSource", -1));
    }

    [Fact]
    public void EnemyEndsTheGameWithTheContinuePanelWhenAVideoIsReady()
    {
        var log = Play("wait 10.1", "hit Player Enemy 5");

        Assert.Contains("Handheld.Vibrate", log);
        Assert.False(GameManager.isRunning);
        Assert.False(Find<MeshRenderer>("Player").enabled);
        // The success text is the best height over the column count, here 60%.
        Assert.Equal("60%", Find<Text>("SuccessRate").text);
        // 1.1 seconds passes UIManager's one-second pause before its callback opens the next
        // panel.
        Run("wait 1.1");
        Assert.True(Shown("ContinuePanel"));
        Run("click NoThanksBtn");
        Assert.True(Shown("RestartPanel"));
        Assert.False(Shown("ContinuePanel"));
    }

    [Fact]
    public void WithoutAVideoTheRestartPanelLoadsTheGameAfresh()
    {
        Play("ads off", "wait 10.1", "hit Player Enemy 5", "wait 1.1");
        Assert.True(Shown("RestartPanel"));
        Assert.False(Shown("ContinuePanel"));
        var game = GameManager.instance;

        Run("click RestartBtn");
        // Restart reloads the scene: there is a new GameManager instance, the game is stopped and
        // the glass is back.
        Assert.NotSame(game, GameManager.instance);
        Assert.False(GameManager.isRunning || Shown("RestartPanel"));
        Assert.True(Shown("TouchPanel") && Shown("Glass"));
    }

    [Fact]
    public void OnOppoTheGameOverShowsTheNativeAdThatItsButtonClicks()
    {
        Run("channel 1007");
        // On channel 1007 the game over hides the banner and asks for the native ad; the SDK lines
        // are ChannelActivity's log of the calls.
        var log = Play("hit Player Enemy 5", "wait 1.1");

        Assert.Contains("SDK HideBanner", log);
        Assert.Contains("SDK showBigNative", log);
        Assert.Contains("SDK checkBigNative", Run("click VideoBtn"));
        Assert.False(Shown("VideoBtn"));
    }

    [Fact]
    public void OnOtherChannelsTheGameOverShowsTheBanner()
    {
        Play();
        var log = Run("hit Player Enemy 5", "wait 1.1");

        // Here the banner call is logged with message 0, and no native ad is requested.
        Assert.Contains("SDK BannerAD 0", log);
        Assert.DoesNotContain("showBigNative", log);
        Assert.False(Shown("VideoBtn"));
    }

    [Fact]
    public void ContinueWatchesAVideoAndResumesWithTheFillKept()
    {
        Play("wait 10.1", "hit Player Enemy 5", "wait 1.1");
        var usage = GameManager.rewardedUsage;

        // Continue plays one counted rewarded video and resumes without reloading: the bar keeps
        // 0.6, and no Glass object returns, unlike after a restart.
        Run("click ContinueBtn");
        Assert.Equal(usage + 1, GameManager.rewardedUsage);
        Assert.Equal(0.6f, Find<Image>("Bar").fillAmount, 0.001f);
        Assert.True(Shown("Menu") && Shown("TouchPanel"));
        Assert.False(Shown("ContinuePanel") || Shown("Glass"));
    }

    [Fact]
    public void FallingThroughTheHoleEndsTheGameWithTheDrop()
    {
        Play("enter HoleTrigger Player");
        var player = GameObject.Find("Player");
        Assert.Equal(LayerMask.NameToLayer("HolePlayer"), player.layer);
        Assert.Equal(1, player.GetComponent<Rigidbody>().mass);
        Assert.True(player.GetComponent<TouchController>().inHole);

        // Leaving the trigger a full unit deep counts as falling through: the game ends at 40%,
        // the player stays visible past z 1.9, and its renderer is not hidden as it is after an
        // enemy hit.
        Run("move Player 0 0 1", "leave HoleTrigger Player", "wait 1.1");
        Assert.False(GameManager.isRunning);
        Assert.Equal("40%", Find<Text>("SuccessRate").text);
        Assert.True(player.transform.localPosition.z > 1.9f);
        Assert.True(player.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void HoleTriggerPutsBackWhatLeavesItShallow()
    {
        // Leaving after only half a unit puts the player back on the Hole layer with mass 1000.
        // Enemies switch between HoleObstacles inside the trigger and Obstacle after it.
        Play("enter HoleTrigger Player", "move Player 0 0 0.5", "leave HoleTrigger Player", "enter HoleTrigger Enemy");
        var player = GameObject.Find("Player");
        Assert.Equal(LayerMask.NameToLayer("Hole"), player.layer);
        Assert.Equal(1000, player.GetComponent<Rigidbody>().mass);
        Assert.False(player.GetComponent<TouchController>().inHole);
        Assert.True(GameManager.isRunning);
        Assert.Equal(LayerMask.NameToLayer("HoleObstacles"), GameObject.Find("Enemy").layer);

        Run("leave HoleTrigger Enemy");
        Assert.Equal(LayerMask.NameToLayer("Obstacle"), GameObject.Find("Enemy").layer);
    }

    [Fact]
    public void FinishGoesToTheNextLevel()
    {
        // The finish vibrates, logs the Adjust event for level 1, plays the end particles and
        // gives the player the glow material at alpha 0.33.
        var log = Play("enter Player Finish");
        Assert.Contains("Handheld.Vibrate", log);
        Assert.Contains("Adjust event: lvl1", log);
        Assert.True(Find<ParticleSystem>("EndLevelParticle").isPlaying);
        var renderer = Find<MeshRenderer>("Player");
        Assert.Same(Find<PlayerController>("Player").glowMaterial, renderer.material);
        Assert.Equal(0.33f, renderer.material.color.a, 0.001f);

        // The interstitial comes between 0.7 and 0.9 seconds after the finish; by 1.6 seconds
        // level 2 is stored.
        Assert.DoesNotContain("SDK ShowInterVideo", Run("wait 0.7"));
        Assert.Contains("SDK ShowInterVideo", Run("wait 0.2"));
        Run("wait 0.7");
        Assert.Equal(2, SaveLoadManager.getLevel());
        Assert.True(Shown("TouchPanel"));
    }

    [Fact]
    public void TheEndOfACycleOpensTheEndGamePanel()
    {
        // At level 100, with isEndGameShown set, the finish opens the end-game panel instead of
        // the touch panel, and the cycle goes from 0 to 1.
        PlayerPrefs.SetInt("level", 100);
        Run("scene Game");
        Find<UIManager>("UIManager").isEndGameShown = true;

        Run("click TouchPanel", "enter Player Finish", "wait 1.6");
        Assert.True(Shown("EndGamePanel"));
        Assert.False(Shown("TouchPanel"));
        Assert.Equal(1, SaveLoadManager.getLevelCycle());
    }

    [Fact]
    public void GlassBreaksIntoMovingPiecesWhenThePlayerHitsIt()
    {
        Run("scene Game");
        var glass = GameObject.Find("Glass");
        var index = glass.transform.GetSiblingIndex();
        // An enemy's hit leaves the glass whole; only the player's hit replaces it.
        Run("hit Glass Enemy 20");
        Assert.Same(glass, GameObject.Find("Glass"));

        Run("hit Glass Player 1");
        var pieces = GameObject.Find("Glass");
        Assert.NotSame(glass, pieces);
        // The pieces take the glass's place, keeping its sibling index and standing at (1, 0, 2);
        // they are listed among the obstacles, and both move at 0.25 along z.
        Assert.Equal(index, pieces.transform.GetSiblingIndex());
        Assert.Equal(new Vector3(1f, 0f, 2f), pieces.transform.position);
        Assert.Contains(pieces, Find<LevelGenerator>("LevelGenerator").allObstacles);
        var velocities = pieces.transform.Cast<Transform>().Select(piece => piece.GetComponent<Rigidbody>().velocity);
        Assert.Equal(new[] { new Vector3(0f, 0f, 0.25f), new Vector3(0f, 0f, 0.25f) }, velocities);
    }

    [Fact]
    public void HoleStaysInsideTheFloorOrTakesAWallAtItsEdge()
    {
        Run("scene Game");
        var hole = Find<Hole>("5");
        // With a 30×10×10 floor, x 2.3 is pulled in to 2.049 and keeps its half circle. x -3.5
        // instead takes the left wall and ends at -2.849.
        hole.SetAppearance(new Vector3(30f, 10f, 10f), new Vector3(2.3f, 0f, 0f), 0);
        Assert.Equal(2.049f, hole.transform.position.x, 0.001f);
        Assert.True(hole.leftHalfCircle.gameObject.activeSelf && !hole.leftWall.gameObject.activeSelf);

        hole.SetAppearance(new Vector3(30f, 10f, 10f), new Vector3(-3.5f, 0f, 0f), 0);
        Assert.False(hole.leftHalfCircle.gameObject.activeSelf);
        Assert.True(hole.leftWall.gameObject.activeSelf);
        Assert.Equal(new Vector3(-1f, 0f, 0f), hole.leftWall.localPosition);
        Assert.Equal(1f, hole.leftWall.localScale.y);
        Assert.Equal(-2.849f, hole.transform.position.x, 0.001f);
    }

    [Theory]
    [InlineData("1007", true, true)]
    [InlineData("1005", false, false)]
    public void ChannelDecidesTheOppoVideoButtonAndLianXi(string channel, bool oppoVideoShown, bool lianXiShown)
    {
        Run("channel " + channel, "scene Game");

        Assert.Equal(oppoVideoShown, Shown("OppoVideoBtn"));
        Assert.Equal(lianXiShown, Shown("LianXi"));
    }

    [Fact]
    public void GameShowsABannerAndMoreGamesReachesTheSdk()
    {
        var log = Run("scene Game", "click MoreGameBtn");

        Assert.Contains("SDK BannerAD 0", log);
        Assert.Contains("SDK OpenMoreGame", log);
    }

    [Theory]
    [InlineData("click ExitBtn")]
    [InlineData("key Escape")]
    public void ExitButtonAndEscapeQuit(string command)
    {
        Assert.Contains("Application.Quit", Run("scene Game", command));
        Assert.True(Engine.quit);
    }
}
