/*
 * Checks that the program starts and runs: a rewarded video plays from the ad scene, the game
 * shows its objects and fps label, and a command it can't follow is reported while the run goes
 * on.
 */
using Xunit;

public class StartTests : ProgramTest
{
    [Fact]
    public void RewardedVideoPlaysFromTheAdScene()
    {
        Assert.Contains("GUO激励视频播放成功", Run("click ADbtn", "click RewardBtn"));
    }

    [Fact]
    public void GameRunsAndShowsItsObjectsAndTheFpsLabel()
    {
        var shown = Run("scene Game", "click TouchPanel", "wait 2", "show");

        Assert.True(GameManager.isRunning);
        Assert.Contains("LevelGenerator", shown);
        Assert.Matches(@"GUI: \d+\.\d ms \(\d+ fps\)", shown);
    }

    [Fact]
    public void CommandItCannotFollowSaysWhyAndTheRunGoesOn()
    {
        Assert.Contains("click Nowhere: no active object Nowhere", Run("click Nowhere"));
        Assert.Contains("登录成功", Run("click LoginBtn"));
    }
}
