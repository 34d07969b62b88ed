using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as README's start does: the example's scene, the game's data file (changed
/// where a test says), progress in a file of the test's own; what is printed is kept. A test fails
/// too when a script threw.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected static readonly string master = Find("002_part/data/master.json");
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    protected readonly string prefs = Temp();
    protected readonly string data = Temp();

    /// <summary>
    /// The scripts' statics live for the whole test run, as for one run of the app. MenuCode sizes
    /// its cells from STAGE_MAX at its first use: that is done here, before any test's download
    /// changes STAGE_MAX, so a test with more stages than an earlier one still fits.
    /// </summary>
    static GameTest() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MenuCode).TypeHandle); }

    protected GameTest() { Console.SetOut(output); }

    static string Temp() { return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json"); }

    static string Find(string path)
    {
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, path))) dir = Path.GetDirectoryName(dir);
        return Path.Combine(dir, path);
    }

    /// <summary>
    /// Starts on the data file with each "SETTING=value" of changes put in.
    /// </summary>
    protected MainProcessCode Start(params string[] changes)
    {
        string text = File.ReadAllText(master);
        foreach (string[] change in changes.Select(c => c.Split('=')))
        {
            text = System.Text.RegularExpressions.Regex.Replace(text, "\"" + change[0] + "\":[^,]*", "\"" + change[0] + "\":" + change[1]);
        }
        return StartOn(text);
    }

    protected MainProcessCode StartOn(string text)
    {
        File.WriteAllText(data, text);
        Scene.Build(new Uri(data).AbsoluteUri, prefs);
        Player.Frames(Player.Settle);
        return Player.Main;
    }

    protected string Output { get { return output.ToString(); } }
    protected string Screen { get { return Player.Show(); } }
    protected string State { get { return Screen.Split('\n')[0]; } }
    protected string Saved { get { return File.ReadAllText(prefs); } }

    /// <summary>
    /// Taps each button, named without its "INPUT_BUTTON_".
    /// </summary>
    protected void Tap(params string[] names)
    {
        foreach (string name in names) Assert.True(Player.Tap("INPUT_BUTTON_" + name), name + " on screen");
    }

    protected void Spell(params int[] tiles)
    {
        foreach (int tile in tiles) Tap("INPUT_WORD" + tile);
    }

    /// <summary>
    /// From the title to a miss on the first stage.
    /// </summary>
    protected void Miss()
    {
        Tap("START");
        Player.Cell(0);
        Spell(1, 2, 3);
        Tap("YES", "YES1");
        Assert.Equal("state: MISS", State);
    }

    /// <summary>
    /// Answers the open survey to its end.
    /// </summary>
    protected void Survey()
    {
        for (int i = 1; i <= DataCode.QA_USE_MAX; i++)
        {
            Assert.Contains("text_count = " + i + "/" + DataCode.QA_USE_MAX, Screen);
            Tap(i % 2 == 0 ? "NO" : "YES", i < DataCode.QA_USE_MAX ? "NEXT" : "END");
        }
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
        File.Delete(data);
        Assert.Empty(Engine.exceptions);
    }
}
