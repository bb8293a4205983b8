/*
 * Checks the player's walking, running, jumping, turning, camera zoom and item inspection after
 * logging in, by reading positions, rotations and sprites from the told lines.
 */
using Xunit;

public class MovingTests : Play
{
    [Fact]
    public void WalkJumpTurnTiltAndStare()
    {
        LogIn();
        Assert.Contains("player at (0, 0, 7.14)", Do("axis Vertical 1", "wait 1"));
        Assert.Contains("player at (0, 0, 17.78)", Do("hold LeftShift", "wait 1"));
        Do("release LeftShift", "axis Vertical 0");
        var said = Do("press Space", "wait 0.2");
        // Mid-jump the height only has to start with 1, and one second later the player is back at
        // y 0.
        Assert.Contains(said, line => line.StartsWith("player at (0, 1."));
        Assert.Contains(Do("wait 1"), line => line.StartsWith("player at (0, 0, "));
        // The axis is zeroed by the next command, so only the frame after the 90 carries that
        // input.
        Assert.Contains("player turned (0, 90, 0)", Do("axis Mouse X 90", "axis Mouse X 0"));
        Assert.Contains("playerCamera turned (-60, 0, 0)", Do("axis Mouse Y 100", "axis Mouse Y 0"));
        said = Do("press Tab");
        Assert.Contains("playerCamera field of view 15", said);
        Assert.Contains("stareIcon sprite stare", said);
        said = Do("press Tab");
        Assert.Contains("playerCamera field of view 60", said);
        Assert.Contains("stareIcon sprite normal", said);
    }

    [Fact]
    public void LeftAltDoesNothingBeforeTheSecurityDoorOpens()
    {
        LogIn();
        // An empty list means nothing seen changed at all.
        Assert.Empty(Do("press LeftAlt"));
    }

    [Fact]
    public void InspectAnItemAndStepBack()
    {
        LogIn();
        Assert.Contains("keypad1PressE shown", Do("walk keypad1"));
        // Walking away hides the prompt again.
        Assert.Contains("keypad1PressE hidden", Do("walk endZone"));
        Do("walk keypad1");
        var said = Do("press E", "wait 1");
        Assert.Contains("keypad1Back shown", said);
        Assert.Contains("cursor free, visible", said);
        Assert.Contains("lockIcon sprite unlock", said);
        // Inspecting moves the camera; pressing Q brings it back to its standing place.
        Assert.Contains("playerCamera at (0, 1.5, -1)", said);
        said = Do("press Q", "wait 1");
        Assert.Contains("keypad1Back hidden", said);
        Assert.Contains("playerCamera at (0, 1.6, 0)", said);
        Assert.Contains("cursor locked, hidden", said);
    }
}
