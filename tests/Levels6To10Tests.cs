/*
 * Plays levels 6 to 10 through to their win screens. Levels 6 to 9 take items from the scene,
 * confirm them with trueBtn and drag the slots onto targets; level 10 dodges by swiping
 * sliderUnits up and down between timed waits.
 */
using Xunit;

public class Levels6To10Tests
{
    [Fact]
    public void Level6_HsItemOnHimThenGoWins()
    {
        Play.OpenLevel(6);
        // Level 6 also needs goBtn after the drag.
        Play.Do("tap hsDJ", "tap trueBtn", "drag Item0 mzZone", "tap goBtn", "wait 5");
        Play.AssertWon(6);
    }

    [Fact]
    public void Level7_PzItemOnThePairWins()
    {
        Play.OpenLevel(7);
        Play.Do("tap pzDJ", "tap trueBtn", "drag Item0 mz1", "wait 3");
        Play.AssertWon(7);
    }

    [Fact]
    public void Level8_BothItemsInTimeWin()
    {
        Play.OpenLevel(8);
        Play.Do("tap mtDJ", "tap trueBtn", "drag Item0 jiaoqi", "tap mmDJ", "tap trueBtn", "wait 3", "drag Item1 mz_tang", "wait 7");
        Play.AssertWon(8);
    }

    [Fact]
    public void Level9_YfItemOnHerWins()
    {
        Play.OpenLevel(9);
        Play.Do("tap yfDJ", "tap trueBtn", "drag Item0 mz", "wait 3");
        Play.AssertWon(9);
    }

    [Fact]
    public void Level10_DodgingToTheEndWins()
    {
        Play.OpenLevel(10);
        // Lanes free when the cars pass: -220, 220, not 0, 0, -220; then the end arrives.
        Play.Do("wait 1.5", "swipe sliderUnits down", "wait 3", "swipe sliderUnits up", "swipe sliderUnits up",
            "wait 4", "swipe sliderUnits down", "wait 2", "swipe sliderUnits down", "wait 7");
        Play.AssertWon(10);
    }
}
