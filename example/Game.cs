using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the player: starts the game, runs a typed command (a click, a handler, a
/// wait or a trigger) and tells what changed on screen.
/// </summary>
public static class Game
{
    static readonly string[] Prefs = { "Level", "Mode", "Envio", "Train", "MissionCheck", "Youtube", "Rate", "SoundOnOrOff" };

    static Dictionary<object, string> built = new Dictionary<object, string>();

    /// <summary>A fresh start: the AdsManager object first, as the game's first scene makes it, then the menu.</summary>
    public static string Start()
    {
        EngineHost.Reset();
        new GameObject("AdsManager").AddComponent<AdsManager>();
        Scenes.Register();
        return Capture(() => EngineHost.LoadScene("MainMenu"));
    }

    /// <summary>Runs one command and returns what it printed: the game's own lines, then what changed.</summary>
    public static string Command(string line)
    {
        return Capture(() => Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
    }

    /// <summary>Called by each scene builder, so that what the scripts change in a scene as it loads is told too.</summary>
    public static void SceneBuilt()
    {
        built = Snapshot();
    }

    static string Capture(Action action)
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            string scene = EngineHost.LoadedScene;
            Dictionary<object, string> before = Snapshot();
            action();
            foreach (KeyValuePair<object, string> line in built)
                before.TryAdd(line.Key, line.Value);
            foreach (KeyValuePair<object, string> now in Snapshot())
                if (before.TryGetValue(now.Key, out string was) && was != now.Value)
                    Console.WriteLine(now.Value);
            if (scene != EngineHost.LoadedScene)
                Console.WriteLine("scene " + EngineHost.LoadedScene + " loaded");
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    static void Run(string[] words)
    {
        if (words.Length == 0)
            return;
        if (words[0] == "wait" && words.Length > 1)
            EngineHost.RunFrames((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / EngineHost.FrameTime));
        else if ((words[0] == "enter" || words[0] == "stay") && words.Length > 1)
            Touch(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerStay", words[1]);
        else
            Press(words[0], words.Length > 1 ? int.Parse(words[1]) : null);
    }

    /// <summary>Clicks the active button of that name, or calls the handler of that name as a button's On Click does.</summary>
    static void Press(string name, int? number)
    {
        GameObject target = GameObject.Find(name);
        Button button = target ? target.GetComponent<Button>() : null;
        if (button != null)
        {
            if (button.interactable)
                button.onClick.Invoke();
            else
                Console.WriteLine(name + " is locked");
        }
        else
        {
            MonoBehaviour script = EngineHost.Objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.GetComponents<MonoBehaviour>())
                .FirstOrDefault(b => b.GetType().GetMethods().Any(m => m.Name == name && m.DeclaringType == b.GetType()));
            if (script == null)
            {
                Console.WriteLine("no button or handler named " + name);
                return;
            }
            EngineHost.SendMessage(script.gameObject, name, number);
        }
        EngineHost.RunFrames(1);
    }

    /// <summary>The train touches the first trigger with that tag whose collider is on.</summary>
    static void Touch(string message, string tag)
    {
        List<Collider> triggers = EngineHost.Objects.Where(o => o.tag == tag && o.activeInHierarchy)
            .Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
        Collider trigger = triggers.FirstOrDefault(c => c.enabled);
        if (trigger == null)
        {
            Console.WriteLine(triggers.Count == 0 ? "no trigger tagged " + tag : "the collider of " + tag + " is off");
            return;
        }
        EngineHost.SendMessage(GameObject.FindGameObjectWithTag("Player"), message, trigger);
        EngineHost.RunFrames(1);
    }

    /// <summary>One line for each thing on screen that a command can change, by what it belongs to.</summary>
    static Dictionary<object, string> Snapshot()
    {
        var lines = new Dictionary<object, string>();
        foreach (string key in Prefs)
            lines[key] = key + " = " + PlayerPrefs.GetInt(key);
        lines["volume"] = "sound volume " + AudioListener.volume;
        lines["pause"] = AudioListener.pause ? "sound paused" : "sound playing";
        foreach (GameObject o in EngineHost.Objects)
        {
            string path = Path(o.transform);
            lines[o] = path + (o.activeSelf ? " shown" : " hidden");
            lines[o.transform] = path + " moved to " + o.transform.position;
            foreach (Behaviour c in o.GetComponents<Behaviour>())
            {
                lines[c] = path + " " + c.GetType().Name + (c.enabled ? " on" : " off");
                if (c is Button b)
                    lines[(c, 1)] = path + (b.interactable ? " unlocked" : " locked");
                if (c is Text t)
                    lines[(c, 1)] = path + " reads " + t.text;
                if (c is Image i)
                    lines[(c, 1)] = path + " sprite " + i.sprite?.name;
            }
        }
        return lines;
    }

    static string Path(Transform t)
    {
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }
}
