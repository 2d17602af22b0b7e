/*
 * Opens level 7 through Play, wins or loses it, and checks the result screen: when it opens, which
 * buttons and ads it shows, where retry, home and next lead, and that only a win is saved and
 * survives a restart.
 */
using Xunit;

public class ResultTests
{
    /// <summary>
    /// Stops 2.1 seconds after the drag, when the result screen is open but nextBtn is not yet
    /// shown, so callers wait 0.5 more before tapping it.
    /// </summary>
    static void WinLevel7() => Play.Do("tap pzDJ", "tap trueBtn", "drag Item0 mz1", "wait 2.1");

    [Fact]
    public void AWinOpensOverNodeAfterItsDelayKeepsInputOffUntilItsAnimationEndsAndIsSaved()
    {
        Play.OpenLevel(7);
        Play.Do("tap pzDJ", "tap trueBtn", "drag Item0 mz1", "wait 1.1");
        // At 1.1 seconds after the winning drag, input is already off while the result screen has
        // not opened.
        Assert.False(GameController.Instance.isInput);
        Assert.DoesNotContain("OverNode", Play.Show());
        Play.Do("wait 1");
        var screen = Play.Show();
        Assert.Contains("anim [btn_clear]\n    icon [cg]", screen);
        Assert.DoesNotContain("nextBtn", screen);
        Assert.Contains("ad shown: " + UtilPath.androidBoxAdId, screen);
        Assert.DoesNotContain(UtilPath.androidBannerAdId, screen);
        // At 2.6 seconds in total, nextBtn appears and input comes back on.
        Play.Do("wait 0.5");
        Assert.Contains("nextBtn", Play.Show());
        Assert.True(GameController.Instance.isInput);
        // Index 6 is level 7, since levelDataList is zero-based; a restart that keeps the data
        // folder shows the pass was stored.
        Play.Start(keepData: true);
        Assert.True(Singleton<DataManage>.Instance.levelDataList[6].isPass);
    }

    [Fact]
    public void ALossHasNoNextRetryOpensTheLevelAnewAndHomeTheMainFrame()
    {
        Play.OpenLevel(7);
        Play.Do("tap tzDJ", "tap trueBtn", "drag Item0 mz1", "wait 3.6");
        Assert.Contains("icon [sb]", Play.Show());
        Assert.DoesNotContain("nextBtn", Play.Show());
        Play.Do("tap resetBtn");
        Assert.DoesNotContain("OverNode", Play.Show());
        Assert.Contains("tzDJ", Play.Show());
        // A retry opens the level without showing the box ad again.
        Assert.DoesNotContain("ad shown: " + UtilPath.androidBoxAdId, Play.Show());
        Play.Do("tap tzDJ", "tap trueBtn", "drag Item0 mz1", "wait 3.6", "tap homeBtn");
        Assert.Contains("startBtn", Play.Show());
        Assert.False(Singleton<DataManage>.Instance.levelDataList[6].isPass);
    }

    [Fact]
    public void NextOpensTheNextLevelKeepingTheMenu()
    {
        Play.OpenLevel(7);
        var menu = MenuFrame.Instance;
        WinLevel7();
        Play.Do("wait 0.5", "tap nextBtn");
        Assert.Contains("Level_8\n", Play.Show());
        Assert.Same(menu, MenuFrame.Instance);
        Assert.Equal(8, GameController.Instance.CurLevel);
    }

    [Fact]
    public void NextAfterTheLastLevelShowsTheEndAndReturnsHome()
    {
        Play.OpenLevel(7);
        WinLevel7();
        // Set after the win so that nextBtn takes the path the test name calls after the last
        // level.
        GameController.Instance.CurLevel = 20;
        Play.Do("wait 0.5", "tap nextBtn");
        Assert.Contains("ChooseTip\n  text \"The End\"", Play.Show());
        Play.Do("tap okBtn");
        Assert.Contains("startBtn", Play.Show());
        Assert.DoesNotContain("ChooseTip", Play.Show());
    }
}
