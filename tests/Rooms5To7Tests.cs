/*
 * Checks the puzzles of rooms 5 to 7: the dials, the tableware places and judge, the letters, the
 * timed jump game, the clock with its key pieces, the second lock, and the final and exit doors.
 */
using System.Collections.Generic;
using Xunit;

public class Rooms5To7Tests : Play
{
    // Dials 1, 2, 4 to 2, 2, 2: dial 1 wraps past 3, dial 4 below 0.
    List<string> SolveDials()
    {
        Open("dials");
        Click("dial1Right", 6);
        Click("dial2Right", 2);
        Assert.Contains("dial4 turned (0, 0, 90)", Do("click dial4Left"));
        // The second click on dial4 solves it, and its lines together with one second after are
        // what callers check.
        return Do("click dial4Left", "wait 1");
    }

    void SolveLetters()
    {
        Open("letters");
        // One second after the word is typed, the input reads Done.
        Assert.Contains("lettersInput input \"Done\"", Do("type lettersInput STAR", "wait 1"));
    }

    [Fact]
    public void TheDialsAt2202OpenTheDoorThatShowsTheTablewareCounter()
    {
        LogIn();
        var said = SolveDials();
        Assert.Contains("room5Door animation plays", said);
        Assert.Contains("dialsBack hidden", said);
        Assert.Contains("tablewareCounter shown", said);
        // The counter starts at 4 forks.
        Assert.Contains("forkCount reads \"4\"", said);
    }

    [Fact]
    public void TablewarePlacesTakeAtMostThreeOfWhatIsHeldAndTheJudgeWantsTwoEach()
    {
        LogIn();
        SolveDials();
        Do("mouse forkPlace1 0", "mouse forkPlace1 0");
        // The third click on a place shows its third piece; a fourth click adds nothing.
        Assert.Contains("forkPlace1Piece3 shown", Do("mouse forkPlace1 0"));
        Assert.Empty(Do("mouse forkPlace1 0"));
        // The second place takes the last fork, bringing the count to 0, and then takes nothing
        // more.
        Assert.Contains("forkCount reads \"0\"", Do("mouse forkPlace2 0"));
        Assert.Empty(Do("mouse forkPlace2 0"));
        // The judge does nothing until each place holds two.
        Assert.Empty(Do("click tablewareJudge"));
        // Button 1 takes a piece back off the place and returns it to the count.
        Assert.Equal(new[] { "forkCount reads \"1\"", "forkPlace1Piece3 hidden" }, Do("mouse forkPlace1 1"));
        Do("mouse forkPlace2 0", "mouse knifePlace1 0", "mouse knifePlace1 0", "mouse knifePlace2 0", "mouse knifePlace2 0");
        var said = Do("click tablewareJudge");
        Assert.Contains("tablewareDoor animation plays", said);
        Assert.Contains("tablewareCounter hidden", said);
    }

    [Fact]
    public void TheLettersHideTheirShadowsAndTheWordIsDone()
    {
        LogIn();
        Open("letters");
        // Each correct letter hides one shadow, and a text that no longer starts right shows that
        // shadow again.
        Assert.Contains("shadow1 hidden", Do("type lettersInput s"));
        Assert.Contains("shadow1 shown", Do("type lettersInput x"));
        Assert.Contains("shadow2 hidden", Do("type lettersInput st"));
        Assert.Contains("lettersInput input \"s\"", Do("click lettersDel"));
        Assert.Contains("lettersInput input \"\"", Do("click lettersClear"));
        var said = Do("type lettersInput STAR");
        Assert.Contains("lettersInput input \"Done\"", said);
        Assert.Contains("lettersInput disabled", said);
        Assert.Contains("lettersPanel colour green", said);
        Assert.Contains("lettersBack hidden", said);
        Assert.Contains("shadow4 hidden", said);
    }

    [Fact]
    public void TheJumpGameStartsAfterTheLettersAndOpensTheDoor()
    {
        LogIn();
        Assert.Empty(Do("click jumpStart"));
        SolveLetters();
        Assert.Contains("jumpLamp colour blue", Do("click jumpStart"));
        // The lamp turns yellow exactly 5 s after the start, not at 4.9 s.
        Assert.DoesNotContain("jumpLamp colour yellow", Do("wait 4.9"));
        Assert.Contains("jumpLamp colour yellow", Do("wait 0.1"));
        // Cubes 1 to 4, each touched 4 s after the last, tell only the right-jump sound.
        for (var i = 1; i <= 4; i++) Assert.Equal(new[] { "jumpRight sound" }, Do("wait 4", "touch player cube" + i));
        var said = Do("touch player cube5");
        Assert.Contains("room6Door animation plays", said);
        Assert.Contains("jumpLamp colour cyan", said);
    }

    [Fact]
    public void TheJumpGameStartsOverOnAWrongCubeACubeOutOfOrderOrTimeRunningOut()
    {
        LogIn();
        SolveLetters();
        // Each round restarts the game and reaches cube 1 after 5 s, then fails by a wrong cube, a
        // skipped cube, or by waiting too long.
        foreach (var step in new[] { "touch player wrongCube1", "touch player cube3", "wait 5", "wait 5" })
        {
            Do("click jumpStart", "wait 5", "touch player cube1");
            var said = Do(step);
            Assert.Contains("jumpLamp colour green", said);
            Assert.Contains("jumpWrong sound", said);
        }
    }

    [Fact]
    public void BothKeyPiecesOpenTheClockAndHoldItsItem()
    {
        LogIn();
        Open("clock");
        var said = Do("click keyPiece1");
        Assert.Contains("clockPiece1 shown", said);
        Assert.Contains("keyPiece1 hidden", said);
        Assert.Contains("clock animation plays", Do("click keyPiece2"));
        // While the clock's item is held, Q does not close the inspection.
        Assert.DoesNotContain("clockBack hidden", Do("press Q", "wait 1"));
    }

    [Fact]
    public void TheKeyFreesTheClockAndTheLockOpensAt687()
    {
        LogIn();
        Open("clock");
        Do("click keyPiece1", "click keyPiece2");
        // Taking the clock key shows the lock 7 key, after which Q closes the clock.
        Assert.Contains("lock7Key shown", Do("click clockKey"));
        Assert.Contains("clockBack hidden", Do("press Q", "wait 1"));
        Open("lock7");
        Click("lock7Wheel1Up", 16);
        Click("lock7Wheel2Down", 2);
        Click("lock7Wheel3Down", 2);
        var said = Do("click lock7Wheel3Down");
        Assert.Contains("room7Door animation plays", said);
        Assert.Contains("lock7Back hidden", said);
    }

    [Fact]
    public void TheFinalDoorOpensOnlyWithItsKey()
    {
        LogIn();
        // Without the key the door does nothing.
        Assert.Empty(Do("click finalDoor"));
        Assert.Contains("finalKeyIcon shown", Do("click finalKey"));
        var said = Do("click finalDoor");
        Assert.Contains("finalKeyIcon hidden", said);
        Assert.Contains("finalDoor animation plays", said);
        Assert.DoesNotContain("exitDoor animation plays", Do("wait 2.9"));
        // The exit door follows 3 s after the final door.
        Assert.Contains("exitDoor animation plays", Do("wait 0.1"));
    }
}
