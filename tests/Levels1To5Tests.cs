using Xunit;

public class Levels1To5Tests
{
    [Fact]
    public void Level1_YdfOnHerWithXgTakenWalksToTheWin()
    {
        Play.OpenLevel(1);
        Play.Do("wait 1.2", "tap xgDJ", "tap trueBtn", "tap ydfDJ", "tap trueBtn", "drag Item1 sw_mz1");
        Assert.Contains("sw_ydf1", Play.Show());
        Play.Do("tap goBtn", "wait 4");
        Play.AssertWon(1);
    }

    [Fact]
    public void Level2_WsnStillThereAfterNineSecondsLoses()
    {
        // Hiding wsn after jcAnim is the clip's (art): the blank clip leaves it, so the run loses.
        Play.OpenLevel(2);
        Play.Do("wait 2", "tap sw_bz", "tap wsnAnim", "tap goBtn", "wait 12");
        Play.AssertLost("gzAnim1");
    }

    [Fact]
    public void Level3_BirdLeftToLandLoses()
    {
        // Stopping the flight (nsAnim) is the clip's (art); with the switch off, go sends the bird.
        Play.OpenLevel(3);
        Play.Do("tap kxtDJ", "tap trueBtn", "drag Item0 niao", "tap kgBtn", "tap goBtn", "wait 4");
        Play.AssertLost("zj_ns");
    }

    [Fact]
    public void Level4_CaOnHerBeforeTwentySecondsWins()
    {
        // Used just before the loss timer, which must not fire after the win.
        Play.OpenLevel(4);
        Play.Do("wait 18", "tap caDj", "tap trueBtn", "drag Item0 mz_fadou", "wait 5");
        Play.AssertWon(4);
    }

    [Fact]
    public void Level5_DodgingToTheEndWins()
    {
        Play.OpenLevel(5);
        string L = "swipe sliderUnits left", R = "swipe sliderUnits right";
        Play.Do("wait 2.2", L, "wait 4", R, R, "wait 3.8", L, L, "wait 1.8", R, "wait 1.2", R, "wait 10");
        Play.AssertWon(5);
    }
}
