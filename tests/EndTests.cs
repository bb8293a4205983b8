/*
 * Checks that reaching the end zone after two seconds shows the cost and saves costTime 2.0, and
 * that after a restart the leaderboard lists that time.
 */
using Xunit;

public class EndTests : Play
{
    [Fact]
    public void FinishingSavesTheTimeAndRestartListsIt()
    {
        LogIn();
        Do("wait 2", "touch endZone player");
        var said = Do("wait 3");
        Assert.Contains("endPanel shown", said);
        Assert.Contains("costText reads \"Cost:2 s\"", said);
        Assert.Contains("\"costTime\":2.0", Save("bob"));
        Assert.Contains("infoGame shown", Do("click restartButton"));
        said = Do("click leaderboardButton");
        Assert.Contains("playerName reads \"bob\"", said);
        Assert.Contains("time reads \"2s\"", said);
    }
}
