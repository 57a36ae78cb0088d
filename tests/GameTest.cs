using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each test launches the game as the player does, with PlayerPrefs in a file of its own, and drives
/// it with the player's commands; the game's log is kept for the test to read.
public abstract class GameTest : IDisposable {
    protected readonly string prefs = Path.GetTempFileName();
    readonly StringWriter log = new();
    readonly TextWriter console = Console.Out;

    protected GameTest() {
        Console.SetOut(log);
        Program.Launch(prefs);
    }

    public void Dispose() {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    protected static GameController game => Scene.game;
    protected static UIManager ui => Scene.ui;
    protected string Log => log.ToString();

    protected void Do(string commands) {
        foreach (var command in commands.Split(';')) Commands.Run(command);
    }

    protected void Relaunch(bool online = false) => Program.Launch(prefs, online);

    protected static bool On(Component c) => c.gameObject.activeInHierarchy;
    protected static bool On(GameObject g) => g.activeInHierarchy;
    protected static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);
    protected static int Angle(GameObject bar) => Commands.Angle(bar);

    /// From the splash to the main menu.
    protected void ToMenu() => Do("tap 640 360;wait 2");

    /// From the menu into a game, past the first run's three tips.
    protected const string play = "click play_btn;tap 1 1;tap 1 1;tap 1 1";

    /// A game from level 1; in test mode weapons do no harm.
    protected void StartPlaying(bool testMode = false) {
        ToMenu();
        Do(play);
        if (testMode) Do("send UI PlayOnTestMode");
    }

    /// A quick swipe through the objects, across the screen at their height.
    protected void Cut(params GameObject[] targets) {
        var points = targets.Select(t => Camera.main.WorldToScreenPoint(t.transform.position)).ToList();
        float y = points.Average(p => p.y);
        Do($"swipe {points.Min(p => p.x) - 60} {y} {points.Max(p => p.x) + 60} {y} 0.1");
    }
}
