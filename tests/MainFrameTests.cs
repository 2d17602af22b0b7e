/*
 * Tests the main screen from a fresh start: the audio toggle, the store links, level selection,
 * pass marks, the page arrows and the back button. Restarting with keepData: true and still
 * finding the earlier state shows that the state was kept.
 */
using UnityEngine;
using Xunit;

public class MainFrameTests
{
    [Fact]
    public void AudioToggleMutesAllSoundAndIsRememberedOnTheNextStart()
    {
        Play.Start();
        Play.Do("tap audioBtn");
        Assert.Contains("sound: bg (muted)", Play.Show());
        Play.Start(keepData: true);
        Assert.Contains("audioBtn (on)", Play.Show());
        Assert.Contains("sound: bg (muted)", Play.Show());
    }

    [Fact]
    public void LikeAndOtherGameButtonsOpenStoreAddresses()
    {
        Play.Start();
        var printed = Play.Printed("tap dianZanBtn", "tap btnList/1");
        Assert.Contains("OpenURL: " + UtilPath.androidFavoURL, printed);
        Assert.Contains("OpenURL: " + UtilPath.androidOtherURL + "com.example.othergame1", printed);
    }

    [Fact]
    public void LevelsPastProgressAreLockedAndAnOpenOneIsSelectedThenOpened()
    {
        Play.Start();
        Play.Do("tap startBtn", "tap content/4");
        // On a fresh start, level 4 is grey and a tap on it selects nothing. The first tap on
        // level 1 selects it, and the second tap opens Level_1.
        Assert.Contains("\n        4 (grey)\n", Play.Show());
        Assert.DoesNotContain("\n          select", Play.Show());
        Play.Do("tap content/1");
        Assert.Contains("1\n          select", Play.Show());
        Play.Do("tap content/1");
        Assert.Contains("Level_1", Play.Show());
    }

    [Fact]
    public void PassedLevelsShowTheirMarksAndUnlockOneMoreAfterARestart()
    {
        Play.Start();
        // On a fresh start level 4 is grey, so one pass on level 1 followed by a restart unlocks
        // level 4 while level 5 stays grey.
        Singleton<DataManage>.Instance.SetSelectLevelData(new LevelData { id = 1, isPass = true });
        Play.Start(keepData: true);
        Play.Do("tap startBtn");
        var screen = Play.Show();
        Assert.Contains("1\n          pass\n          pass_se", screen);
        Assert.Contains("\n        4\n", screen);
        Assert.Contains("\n        5 (grey)\n", screen);
    }

    [Fact]
    public void PageArrowsMoveBetweenPagesHideAtTheEndsAndLabelThePageInTheGameLanguage()
    {
        Play.Start(SystemLanguage.Japanese);
        // In Japanese, each leftBtn tap moves forward a page: two taps reach page 3, where leftBtn
        // hides. Two rightBtn taps then return to page 1, where rightBtn hides.
        Play.Do("tap startBtn", "tap leftBtn", "wait 0.2");
        Assert.Contains("tabText \"ページ2\"", Play.Show());
        Play.Do("tap leftBtn", "wait 0.2");
        Assert.Contains("tabText \"ページ3\"", Play.Show());
        Assert.DoesNotContain("leftBtn", Play.Show());
        Play.Do("tap rightBtn", "tap rightBtn", "wait 0.2");
        Assert.Contains("tabText \"ページ1\"", Play.Show());
        Assert.DoesNotContain("rightBtn", Play.Show());
    }

    [Fact]
    public void BackHidesTheLevelsAndClearsTheSelection()
    {
        Play.Start();
        // After going back, a single tap on level 1 only selects it again rather than opening it,
        // which shows the selection was cleared.
        Play.Do("tap startBtn", "tap content/1", "tap backMainBtn");
        Assert.DoesNotContain("selectPanel", Play.Show());
        Play.Do("tap startBtn", "tap content/1");
        Assert.DoesNotContain("Level_1", Play.Show());
    }
}
