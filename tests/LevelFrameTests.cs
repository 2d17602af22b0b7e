/*
 * Opens the wide level 2 and checks that it adds the menu and the banner. Each arrow tap, followed
 * by a 0.2-second wait, then moves Level_2/Back between x 375 and -375 and swaps which arrow is
 * shown.
 */
using Xunit;

public class LevelFrameTests
{
    [Fact]
    public void ALevelGetsTheMenuAndBannerAndAWideOneScrollsBetweenItsStopsWithTheArrows()
    {
        Play.OpenLevel(2);
        var screen = Play.Show();
        Assert.Contains("  MenuFrame\n", screen);
        Assert.Contains("ad shown: " + UtilPath.androidBannerAdId, screen);
        Assert.Contains("moveBtnPanel\n      rightBtn", screen);
        var back = Host.Find("Level_2/Back").transform;
        Assert.Equal(375, back.localPosition.x);
        Play.Do("tap moveBtnPanel/rightBtn", "wait 0.2");
        Assert.Equal(-375, back.localPosition.x);
        Assert.Contains("moveBtnPanel\n      leftBtn\n", Play.Show());
        Play.Do("tap moveBtnPanel/leftBtn", "wait 0.2");
        Assert.Equal(375, back.localPosition.x);
        Assert.Contains("moveBtnPanel\n      rightBtn", Play.Show());
    }
}
