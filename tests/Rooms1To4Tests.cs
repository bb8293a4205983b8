/*
 * Checks the puzzles of rooms 1 to 4: the keypads, the security terminal, the combination lock,
 * the six marks and the tree dial with its switch, each driven by commands and asserted on told
 * lines.
 */
using Xunit;

public class Rooms1To4Tests : Play
{
    [Fact]
    public void TheRightCodeOpensTheRoom1Door()
    {
        LogIn();
        Open("keypad1");
        var said = Do("type keypad1Input 1379", "click keypad1Enter");
        Assert.Contains("room1Door animation plays", said);
        Assert.Contains("room1Door sound", said);
        Assert.Contains("keypad1Input input \"UNLOCK\"", said);
        Assert.Contains("keypad1Input disabled", said);
        Assert.Contains("keypad1Back hidden", said);
        said = Do("wait 1");
        Assert.Contains("playerCamera at (0, 1.6, 0)", said);
        // The door sound is told once, not again a second later.
        Assert.DoesNotContain("room1Door sound", said);
    }

    [Fact]
    public void KeypadWrongCodeClearAndBackKey()
    {
        LogIn();
        Open("keypad1");
        // These are exact lists: the typed code, then Enter clears the input and plays the sound
        // for a wrong code.
        Assert.Equal(new[] { "keypad1Input input \"1111\"", "keypad1Input input \"\"", "keypad1Input sound" }, Do("type keypad1Input 1111", "click keypad1Enter"));
        Assert.Equal(new[] { "keypad1Input input \"12\"", "keypad1Input input \"1\"", "keypad1Input input \"\"" }, Do("type keypad1Input 12", "click keypad1Del", "click keypad1Del"));
        // Deleting from an empty input changes nothing.
        Assert.Empty(Do("click keypad1Del"));
        Assert.Equal(new[] { "keypad1Input input \"99\"", "keypad1Input input \"\"", "keypad1Input sound" }, Do("type keypad1Input 99", "click keypad1Clear"));
    }

    [Fact]
    public void TheTerminalOpensTheSecurityDoorAndFreesLeftAlt()
    {
        LogIn();
        // At 0.6 s in, the screen text has only partly appeared.
        var said = Do("walk computer", "press E", "wait 0.6");
        Assert.Contains("computerScreen shown", said);
        Assert.Contains("computerScreen reads \"SECUR\"", said);
        said = Do("wait 1", "wait 1");
        Assert.Contains("computerInput shown", said);
        Assert.Contains("computerScreen reads \"SECURITY TERMINAL\\nEnter the door code:\\n▶\"", said);
        // A wrong code changes nothing that is told.
        Assert.Empty(Do("type computerInput 1111"));
        said = Do("type computerInput 2341");
        Assert.Contains("computerScreen reads \"The Security Door Has Been Opened____\"", said);
        Assert.Contains("securityDoor animation plays", said);
        Assert.Contains("securityDoor sound", said);
        // LeftAlt frees the cursor once the door has opened, and the next press locks it again.
        Assert.Contains("cursor free, visible", Do("wait 1", "press LeftAlt"));
        Assert.Contains("cursor locked, hidden", Do("press LeftAlt"));
    }

    [Fact]
    public void TheCombinationLockOpensAt1735WrappingBothWays()
    {
        LogIn();
        Open("lock2");
        // One click turns a wheel by 36 degrees, shown as -36 for a right turn and 36 for a left
        // one.
        Assert.Contains("lock2Wheel1 turned (0, 0, -36)", Do("click lock2Wheel1Right"));
        Click("lock2Wheel1Right", 10);
        Assert.Contains("lock2Wheel2 turned (0, 0, 36)", Do("click lock2Wheel2Left"));
        Click("lock2Wheel2Left", 2);
        Click("lock2Wheel3Right", 3);
        // Four clicks on wheel 4 are not enough; the fifth opens the cabinet.
        Assert.DoesNotContain("room2Cabinet animation plays", Click("lock2Wheel4Right", 4));
        var said = Do("click lock2Wheel4Right");
        Assert.Contains("room2Cabinet animation plays", said);
        Assert.Contains("lock2Back hidden", said);
        Assert.Contains("playerCamera at (0, 1.6, 0)", Do("wait 1"));
    }

    [Fact]
    public void SixMarksEachCountedOnceOpenRoom3()
    {
        LogIn();
        Assert.Contains("room3Mark1 sound", Do("click room3Mark1"));
        // A mark clicked twice is counted once and makes no second sound.
        Assert.Empty(Do("click room3Mark1"));
        // Marks 2 to 5 each tell only their sound.
        for (var i = 2; i <= 5; i++) Assert.Equal(new[] { "room3Mark" + i + " sound" }, Do("click room3Mark" + i));
        var said = Do("click room3Mark6");
        Assert.Contains("room3Door animation plays", said);
        Assert.Contains("room3Drawer animation plays", said);
    }

    [Fact]
    public void TheTreeDialWakesTheSwitchAndTheSecondKeypadFixesRoom4()
    {
        LogIn();
        Assert.Equal(new[] { "painting animation plays", "paintingLight hidden" }, Do("click painting"));
        // The switch does nothing before the tree dial is solved.
        Assert.Empty(Do("click switch1"));
        Open("tree");
        // Each click turns the dial 15 degrees; six clicks in all solve it.
        Assert.Contains("treeDial turned (0, 0, 15)", Do("click treeLeft"));
        var said = Click("treeLeft", 5);
        Assert.Contains("treeDial animation plays", said);
        Assert.Contains("treeBack hidden", said);
        // Once solved, the tree cannot be inspected again.
        Assert.DoesNotContain("treeBack shown", Do("wait 1", "press E", "wait 1"));
        said = Do("click switch1");
        Assert.Contains("switch1 mesh hidden", said);
        Assert.Contains("switch2 shown", said);
        Assert.Contains("room4Code reads \"7264\"", said);
        Open("keypad4");
        said = Do("type keypad4Input 7264", "click keypad4Enter");
        Assert.Contains("keypad4Input input \"UNLOCK\"", said);
        Assert.Contains("room4Door animation plays", said);
        Assert.Contains("room4Fix animation plays", said);
    }
}
