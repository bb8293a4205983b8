/*
 * Checks registration, duplicate names, logging in, login errors and the leaderboard through typed
 * commands, reading the JSON save files the game writes in this test's own folder.
 */
using System.IO;
using Xunit;

public class AccountTests : Play
{
    [Fact]
    public void RegisterWritesTheSaveAndTakesTheName()
    {
        var said = Do("type accountInput bob");
        Assert.Contains("greenMark shown", said);
        Assert.Contains("registerButton enabled", said);
        // Registering turns the mark red and disables the button for the name just taken.
        said = Do("type passwordInput pw", "click registerButton");
        Assert.Contains("redMark shown", said);
        Assert.Contains("registerButton disabled", said);
        // A registered account that has not finished yet is saved with costTime -1.
        Assert.Equal("{\"account\":\"bob\",\"password\":\"pw\",\"costTime\":-1}", Save("bob"));
    }

    [Fact]
    public void ATakenNameCannotRegisterAgain()
    {
        Register("bob", "pw");
        // Only changes are told, so the name is switched away and back to make the red mark appear
        // again as a change.
        var said = Do("type accountInput ann", "type accountInput bob");
        Assert.Contains("redMark shown", said);
        Assert.Contains("registerButton disabled", said);
        Do("type passwordInput other", "click registerButton");
        // The second registration leaves the first password in the save.
        Assert.Contains("\"password\":\"pw\"", Save("bob"));
    }

    [Fact]
    public void LogInShowsTheGameWorldAndLocksTheCursor()
    {
        Register("bob", "pw");
        var said = Do("click loginButton");
        Assert.Contains("infoGame hidden", said);
        Assert.Contains("allGame shown", said);
        Assert.Contains("cursor locked, hidden", said);
    }

    [Fact]
    public void AWrongPasswordOrAnUnknownAccountShowsTheFadingError()
    {
        Register("bob", "pw");
        var said = Do("type passwordInput bad", "click loginButton");
        Assert.Contains("loginError shown", said);
        Assert.DoesNotContain("allGame shown", said);
        // The error hides again within a second.
        Assert.Contains("loginError hidden", Do("wait 1"));
        said = Do("type accountInput nobody", "type passwordInput pw", "click loginButton");
        Assert.Contains("loginError shown", said);
        Assert.DoesNotContain("allGame shown", said);
    }

    [Fact]
    public void TheLeaderboardListsFinishedAccountsFastestFirst()
    {
        Directory.CreateDirectory(Path.Combine(saves, "GameSave"));
        foreach (var (account, time) in new[] { ("ann", 125), ("bob", 42), ("cid", 3603), ("dan", -1), ("eve", 50) })
        {
            // Saves are written straight to disk; dan's -1 marks an unfinished run, which must not
            // be listed.
            File.WriteAllText(Path.Combine(saves, "GameSave", "Sav_" + account + ".json"), "{\"account\":\"" + account + "\",\"password\":\"x\",\"costTime\":" + time + "}");
        }
        var said = Do("click leaderboardButton");
        // Expected rows in order: 125 s reads "2m5s" and 3603 s reads "1h0m3s". Each row's labels
        // carry the clone's 1-based place among its siblings.
        var rows = new[] { ("bob", "42s", "yellow"), ("eve", "50s", "(0.45, 0.45, 0.45, 1)"), ("ann", "2m5s", "(0.62, 0.36, 0, 1)"), ("cid", "1h0m3s", "white") };
        for (var i = 0; i < rows.Length; i++)
        {
            var row = "leaderboardRows/playerInfo(Clone)#" + (i + 1) + "/";
            Assert.Contains(row + "rank reads \"" + (i + 1) + "\"", said);
            Assert.Contains(row + "playerName reads \"" + rows[i].Item1 + "\"", said);
            Assert.Contains(row + "time reads \"" + rows[i].Item2 + "\"", said);
            Assert.Contains(row + "medal colour " + rows[i].Item3, said);
        }
        Assert.DoesNotContain(said, line => line.Contains("dan"));
        // Four finished accounts give exactly four rows.
        Assert.DoesNotContain(said, line => line.Contains("#5"));
    }
}
