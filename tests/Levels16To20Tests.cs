/*
 * Plays levels 16 to 20 with scripted taps, drags, swipes and waits. Each test asserts the win
 * screen, except level 19, which asserts the loss with mao_mzAnim.
 */
using Xunit;

public class Levels16To20Tests
{
    [Fact]
    public void Level16_PausingOnceSlimWins()
    {
        Play.OpenLevel(16);
        // Nine alternating taps, starting and ending with leftBtn, must bring up shouAnim.
        for (int i = 0; i < 9; i++)
            Play.Do(i % 2 == 0 ? "tap leftBtn" : "tap rightBtn");
        Assert.Contains("shouAnim", Play.Show());
        Play.Do("wait 3.5");
        Assert.Contains("shou_cg", Play.Show());
        Play.AssertWon(16);
    }

    [Fact]
    public void Level17_KnittingTheShornWoolWins()
    {
        Play.OpenLevel(17);
        Play.Do("wait 2.2", "tap caoDJ", "tap trueBtn", "drag Item0 yangtuo", "wait 1.2", "tap yangtuo", "wait 1.2", "tap trueBtn",
            "tap myzDJ", "tap trueBtn", "drag Item1 mz_yt", "drag Item2 mz_yt", "wait 1.2", "tap trueBtn", "drag Item3 mz_yt", "wait 1.5");
        Assert.Contains("mz_my", Play.Show());
        Play.AssertWon(17);
    }

    [Fact]
    public void Level18_EatingUntilNormalThenStayingClearWins()
    {
        Play.OpenLevel(18);
        // Seeding Random makes the run repeat the same way each time. The loop drags mzPlay onto
        // food whenever a food line is shown and otherwise waits, until [yiban] shows or 300
        // rounds have passed.
        UnityEngine.Random.InitState(18);
        for (int i = 0; i < 300 && !Play.Show().Contains("[yiban]"); i++)
            Play.Do(Play.Show().Contains(" food at") ? "drag mzPlay food" : "wait 0.1", "wait 0.2");
        Play.Do("swipe mzPlay right", "swipe mzPlay right", "wait 6.5");
        Assert.Contains("mz_sl", Play.Show());
        Play.AssertWon(18);
    }

    [Fact]
    public void Level19_TheCatStillThereLoses()
    {
        // Hiding mao after mao_lsAnim is the clip's (art): the blank clip leaves it, so the cat catches her.
        Play.OpenLevel(19);
        Play.Do("wait 2.2", "tap laoshu", "tap ytDJ", "tap trueBtn", "drag Item0 ufo", "tap goBtn", "wait 6.5");
        Play.AssertLost("mao_mzAnim");
    }

    [Fact]
    public void Level20_WaterOffSoapTakenCurtainClosedWins()
    {
        Play.OpenLevel(20);
        Play.Do("wait 3.2", "tap kgBtn", "tap clBtn", "tap xzDJ", "tap trueBtn", "tap goBtn", "wait 17.5");
        Assert.Contains("mz_cg", Play.Show());
        Play.AssertWon(20);
    }
}
