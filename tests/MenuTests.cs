/*
 * Tests the level 7 menu and hint panels and the main screen's click effect, checking printed
 * OpenURL lines, the screen text and DataManage's level data. Advertisement.SetReady sets the
 * rewarded video's result: Finished unlocks the hint, and Skipped leaves it locked.
 */
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuSliderSetsTheRememberedVolumeItsButtonsWorkAndClosingGoesBackToPlay()
    {
        Play.OpenLevel(7);
        var printed = Play.Printed("tap menuBtn", "slide slider 0.3", "tap MenuNode/dianzanBtn", "tap MenuNode/btnList/0", "tap MenuNode/closeBtn");
        Assert.Contains("OpenURL: " + UtilPath.androidFavoURL, printed);
        Assert.Contains("OpenURL: " + UtilPath.androidOtherURL + "com.example.othergame0", printed);
        Assert.DoesNotContain("MenuNode", Play.Show());
        Play.Do("tap tzDJ");
        Assert.Contains("getGoodsPanel", Play.Show());
        Play.Start(keepData: true);
        // The slider's 0.3 survives the restart as SoundValue, compared to three decimal places.
        Assert.Equal(0.3f, AudioManager.Instance.SoundValue, 3);
    }

    [Fact]
    public void MenuRetryOpensTheLevelAnewAndHomeOpensTheMainFrame()
    {
        Play.OpenLevel(7);
        // Resetting after taking tzDJ puts tzDJ back in the scene and empties the slots.
        Play.Do("tap tzDJ", "tap trueBtn", "tap menuBtn", "tap MenuNode/resetBtn");
        var screen = Play.Show();
        Assert.Contains("tzDJ", screen);
        Assert.DoesNotContain("Item0", screen);
        Assert.DoesNotContain("MenuNode", screen);
        Play.Do("tap menuBtn", "tap MenuNode/homeBtn");
        Assert.Contains("startBtn", Play.Show());
    }

    [Fact]
    public void HintButtonOpensTiShiUntilAFinishedAdUnlocksTheLevelsHints()
    {
        Play.OpenLevel(7);
        var printed = Play.Printed("tap tiShiBtn", "tap guanKanImage", "tap favoAppBtn", "tap TiShiNode/btnList/1");
        Assert.Contains("OpenURL: " + UtilPath.androidFavoURL, printed);
        Assert.Contains("OpenURL: " + UtilPath.androidOtherURL + "com.example.othergame1", printed);
        // Before SetReady, the tap on guanKanImage unlocks nothing, so the button still shows
        // btn_tishiwu. It changes to btn_tishiyou only after a finished ad.
        Assert.Contains("tiShiBtn [btn_tishiwu]", Play.Show());
        Advertisement.SetReady("rewardedVideo", ShowResult.Finished);
        Play.Do("tap guanKanImage");
        Assert.Contains("tiShiBtn [btn_tishiyou]", Play.Show());
        Play.Do("tap TiShiNode/closeBtn", "tap menuBtn", "tap tishiBtn");
        var screen = Play.Show();
        Assert.Contains("HintNode", screen);
        Assert.Contains("image [7_1]", screen);
        Assert.Contains("text \"" + LTLocalization.GetText("701") + "\"", screen);
        Play.Start(keepData: true);
        // levelDataList is zero-based, so index 6 is level 7; its hint flag holds after the
        // restart.
        Assert.True(Singleton<DataManage>.Instance.levelDataList[6].hint);
    }

    [Fact]
    public void ASkippedAdUnlocksNothing()
    {
        Play.OpenLevel(7);
        Advertisement.SetReady("rewardedVideo", ShowResult.Skipped);
        Play.Do("tap tiShiBtn", "tap guanKanImage");
        Assert.False(Singleton<DataManage>.Instance.levelDataList[6].hint);
        Assert.Contains("tiShiBtn [btn_tishiwu]", Play.Show());
    }

    [Fact]
    public void ATapOnUiTaggedEffectsShowsTheClickEffectAndOthersDoNot()
    {
        Play.Start();
        // audioBtn gives no click effect, while startBtn does, and that effect is gone after 0.5
        // seconds.
        Play.Do("tap audioBtn", "wait 0.1");
        Assert.DoesNotContain("ClickEffect", Play.Show());
        Play.Do("tap startBtn");
        Assert.Contains("ClickEffect", Play.Show());
        Play.Do("wait 0.5");
        Assert.DoesNotContain("ClickEffect", Play.Show());
    }
}
