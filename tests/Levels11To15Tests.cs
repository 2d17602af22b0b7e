using Xunit;

public class Levels11To15Tests
{
    [Fact]
    public void Level11_UsingOneItemAndKeepingTheOtherWins()
    {
        Play.OpenLevel(11);
        Play.Do("tap dzDJ", "tap trueBtn", "tap xmbDJ", "tap trueBtn", "drag Item1 xmbCanvas", "tap goBtn", "wait 3.5");
        Play.AssertWon(11);
    }

    [Fact]
    public void Level12_StoppingTheRunnerInTimeWins()
    {
        Play.OpenLevel(12);
        Play.Do("tap zfDJ", "tap trueBtn", "drag Item0 yt_kjAnim", "wait 2.5");
        Play.AssertWon(12);
    }

    [Fact]
    public void Level13_ShakingEveryFansHandInTimeWins()
    {
        Play.OpenLevel(13);
        Assert.Contains("banner [en_4]", Play.Show());
        // A second press while the handshake plays is ignored, not taken as the next round's choice.
        Play.Do("tap leftBtn", "tap leftBtn", "wait 1.1", "tap rightBtn", "wait 1.1", "tap leftBtn", "wait 2.5");
        Play.AssertWon(13);
    }

    // The win needs mao_xx hidden, which only mao_ls's clip (art) would do: the machine loses.
    [Fact]
    public void Level14_TheMachineWithTheCatStillThereLoses()
    {
        Play.OpenLevel(14);
        Play.Do("wait 2.1", "tap lsDJ", "tap trueBtn", "drag Item0 mao_xx", "wait 1.1", "tap fmjBtn", "wait 3.5");
        Assert.Contains("icon [sb]", Play.Show());
    }

    [Fact]
    public void Level15_UsingTheItemBeforeTheRunEndsWins()
    {
        Play.OpenLevel(15);
        Play.Do("tap yjDJ", "tap trueBtn", "drag Item0 yt_run", "wait 8.5");
        Play.AssertWon(15);
    }
}
