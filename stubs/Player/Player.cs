// Stand-in for the Unity player, the host program that Unity builds around the game's scripts: it
// builds the main scene, runs frames in real time, prints the screen as it changes and reads a
// person's commands (click, type, wait, quit) from standard input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Player
{
    const float FRAME = 1f / 30f;

    public static int Main(string[] args)
    {
        string data = Path.Combine(Environment.CurrentDirectory, "playerdata");
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--data") data = Path.GetFullPath(args[i + 1]);
        }
        Application.persistentDataPath = data;
        PrintScreen(Console.Out);
        BuildScene();

        var commands = new BlockingCollection<string>();
        var reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) commands.Add(line);
            commands.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();

        Stopwatch clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        while (!Engine.quitRequested)
        {
            double now = clock.Elapsed.TotalSeconds;
            Engine.Tick((float)(now - last));
            last = now;
            while (now >= waitUntil && commands.TryTake(out string command))
            {
                string[] parts = command.Trim().Split(new[] { ' ' }, 2);
                string arg = parts.Length > 1 ? parts[1].Trim() : "";
                switch (parts[0])
                {
                    case "": break;
                    case "quit": Engine.Quit(); return 0;
                    case "wait": waitUntil = now + double.Parse(arg, System.Globalization.CultureInfo.InvariantCulture); break;
                    case "click": if (!Click(arg)) Console.WriteLine("[no such button] " + arg); break;
                    case "type": if (!Type(arg)) Console.WriteLine("[no input shown]"); break;
                    default: Console.WriteLine("[unknown command] " + command); break;
                }
            }
            if (commands.IsCompleted && now >= waitUntil) { Engine.Quit(); return 0; }
            Thread.Sleep(Math.Max(0, (int)((last + FRAME - clock.Elapsed.TotalSeconds) * 1000)));
        }
        return 0;
    }

    /// <summary>
    /// The main scene: the game's start object, then the UI root with the panel manager.
    /// </summary>
    public static void BuildScene()
    {
        GameObject main = new GameObject("Main");
        main.AddComponent<life.GameStart>();
        main.AddComponent<ConnectMgr>();
        main.AddComponent<ServerTimeCheck>();
        GameObject ui = new GameObject("UI Root");
        ui.AddComponent<UIRoot>();
        ui.AddComponent<UIPanel>();
        ui.AddComponent<MainPanelMgr>();
        ui.AddComponent<MainUIScene>();
    }

    /// <summary>
    /// Prints a panel that opens or closes, a label as it is shown or its text is set while shown,
    /// a sound that starts.
    /// </summary>
    public static void PrintScreen(TextWriter output)
    {
        var shown = new System.Collections.Generic.Dictionary<UnityEngine.Object, string>();
        Action<UILabel> printLabel = label =>
        {
            if (label == null || !label.gameObject.activeInHierarchy || string.IsNullOrEmpty(label.text)) return;
            if (shown.TryGetValue(label, out string last) && last == label.text) return;
            shown[label] = label.text;
            output.WriteLine("[" + label.name + "] " + label.text);
        };
        Engine.onActiveChanged += (go, active) =>
        {
            if (go.GetComponent<PanelBase>() != null && !go.name.EndsWith("(Clone)") && shown.ContainsKey(go) != active)
            {
                if (active) shown[go] = null; else shown.Remove(go);
                output.WriteLine("[" + (active ? "open" : "close") + "] " + go.name);
            }
            if (active) printLabel(go.GetComponent<UILabel>());
        };
        UILabel.onTextSet += printLabel;
        AudioSource.onPlay += clip => output.WriteLine("[sound] " + clip.name);
    }

    /// <summary>
    /// Clicks the newest shown object of that name: its UIEventListener, else its UIButton (a
    /// UIToggle on it flips after the handler, as NGUI's does).
    /// </summary>
    public static bool Click(string name)
    {
        GameObject go = Newest(name);
        if (go == null) return false;
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener != null && listener.onClick != null)
        {
            listener.onClick(go);
            return true;
        }
        UIButton button = go.GetComponent<UIButton>();
        if (button == null || button.onClick == null) return false;
        UIButton.current = button;
        try { button.onClick(); }
        finally { UIButton.current = null; }
        UIToggle toggle = go.GetComponent<UIToggle>();
        if (toggle != null) toggle.value = !toggle.value;
        return true;
    }

    public static bool Type(string text)
    {
        UIInput[] inputs = UnityEngine.Object.FindObjectsOfType<UIInput>();
        if (inputs.Length == 0) return false;
        inputs[inputs.Length - 1].value = text;
        return true;
    }

    static GameObject Newest(string name)
    {
        GameObject found = null;
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            if (t.name == name && t.gameObject.activeInHierarchy) found = t.gameObject;
        }
        return found;
    }
}
