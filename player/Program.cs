// The stand-in for the Unity player: builds the game's scene, runs its first frame and then takes
// typed commands, one a line, from standard input; the game's log prints as it comes. A click, a
// message or a pause is handled within a frame, which runs to its end.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
    public static void Main(string[] args) {
        Launch(args.Length > 0 ? args[0] : "PlayerPrefs.txt", args.Length > 1 && args[1] == "online");
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) Commands.Run(line);
    }

    /// The scene, with PlayerPrefs in the given file, on its first frame; the device starts online if asked.
    public static void Launch(string prefsPath, bool online = false) {
        Scene.Build(prefsPath);
        if (online) Commands.Network(true);
        Engine.Frame();
    }
}

public static class Commands {
    public const string usage = "commands: wait S | click NAME | tap X Y | swipe X1 Y1 X2 Y2 [S] | send NAME METHOD [ARG] | pause on|off | key escape | network on|off | show";

    public static void Run(string line) {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        Console.WriteLine("> " + string.Join(" ", w));
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        try {
            switch (w[0]) {
                case "wait": Engine.Run(F(1)); break;
                case "click": Click(w[1]); Engine.Frame(); break;
                case "tap": Swipe(F(1), F(2), F(1), F(2), 0); break;
                case "swipe": Swipe(F(1), F(2), F(3), F(4), w.Length > 5 ? F(5) : 0.25f); break;
                case "send": Send(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); Engine.Frame(); break;
                case "pause": Engine.Broadcast("OnApplicationPause", On(w[1])); Engine.Frame(); break;
                case "key" when w[1] == "escape": Engine.PressKey(KeyCode.Escape); Engine.Frame(); break;
                case "network": Network(On(w[1])); break;
                case "show": Show(); break;
                default: Console.WriteLine(usage); break;
            }
        } catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException) {
            Console.WriteLine(usage);
        }
    }

    /// The device's network.
    public static void Network(bool on) =>
        Application.internetReachability = on ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

    static bool On(string word) => word == "on" ? true : word == "off" ? false : throw new ArgumentException(word);

    /// A button or checkbox that is on screen gets NGUI's OnClick.
    static void Click(string name) {
        var button = Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy
            && (g.GetComponent<UIEventListener>() || g.GetComponent<UICheckbox>() || g.GetComponent<UIImageButton>()));
        if (button == null) Console.WriteLine($"no button {name} on screen");
        else button.SendMessage("OnClick");
    }

    /// A touch that begins at the first point, moves to the second over the seconds given (none for
    /// a tap) and ends there, a frame for each step.
    static void Swipe(float x1, float y1, float x2, float y2, float seconds) {
        int steps = (int)Math.Round(seconds / Engine.step);
        Touch(x1, y1, TouchPhase.Began);
        for (int i = 1; i <= steps; i++) Touch(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps, TouchPhase.Moved);
        Touch(x2, y2, TouchPhase.Ended);
        Engine.SetTouches();
    }

    static void Touch(float x, float y, TouchPhase phase) {
        Engine.SetTouches(new Touch(new Vector2(x, y), phase));
        Engine.Frame();
    }

    static void Send(string name, string method, string arg) {
        var target = Engine.objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
        if (target == null) Console.WriteLine($"no object {name}");
        else target.SendMessage(method, arg);
    }

    static void Show() {
        var ui = Scene.ui;
        Console.WriteLine($"state {Scene.game.GameState}, level {ui._gameLevel}, score {ui._score.text}, "
            + $"health bar {Angle(ui.ramHealthProgressBar)}, king's head bar {Angle(ui.ravanHeadProgressBar)}");
        Console.WriteLine("on screen: " + string.Join(", ", Engine.objects.Where(g => g.activeInHierarchy).Select(Describe)));
    }

    /// A bar's turn, in whole degrees: how far it is filled.
    public static int Angle(GameObject bar) => (int)Math.Round(bar.transform.rotation.eulerAngles.z) % 360;

    /// The name, with the label's text, or where a weapon is on the screen.
    static string Describe(GameObject g) {
        var text = g.GetComponent<UILabel>()?.text ?? g.GetComponent<TextMesh>()?.text;
        if (!string.IsNullOrEmpty(text)) return $"{g.name} \"{text}\"";
        if (!g.GetComponent<MoveObject>() || !g.GetComponent<Collider>()) return g.name;
        var p = Camera.main.WorldToScreenPoint(g.transform.position);
        return $"{g.name} at ({p.x:F0} {p.y:F0})";
    }
}
