/*
 * Base for every test class: each test gets a fresh Game and its own temporary save folder, plus
 * helpers that turn commands into told lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays scene 0 from play/'s commands, with its saves in a folder of its own.
public abstract class Play : IDisposable
{
    protected readonly string saves = Path.Combine(Path.GetTempPath(), "escape-room-" + Guid.NewGuid());
    readonly Game game;

    protected Play()
    {
        // This is set before the Game is built. Environment variables are process-wide, which is
        // why test parallelization is turned off.
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saves);
        game = new Game();
    }

    public void Dispose()
    {
        // The folder is removed only if it was created.
        if (Directory.Exists(saves)) Directory.Delete(saves, true);
    }

    /// <summary>
    /// Runs the commands one by one and joins their lines; a refused command adds its message as a
    /// line instead of failing.
    /// </summary>
    protected List<string> Do(params string[] commands) => commands.SelectMany(game.Do).ToList();

    protected List<string> Click(string name, int times) => Do(Enumerable.Repeat("click " + name, times).ToArray());

    protected List<string> Open(string item) => Do("walk " + item, "press E", "wait 1");

    protected string Save(string account) => File.ReadAllText(Path.Combine(saves, "GameSave", "Sav_" + account + ".json"));

    protected void Register(string account, string password) =>
        Do("type accountInput " + account, "type passwordInput " + password, "click registerButton");

    protected void LogIn()
    {
        Register("bob", "pw");
        Assert.Contains("allGame shown", Do("click loginButton"));
    }
}
