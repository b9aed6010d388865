using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state (PlayerPrefs, timeScale, the loaded scene) and PlayUI's flags are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh through the example host and drives it with its commands.</summary>
public abstract class HostTest
{
    protected HostTest()
    {
        PlayUI.IsHome = false;
        PlayUI.IsNextLevel = false;
        Game.Start();
    }

    protected static string Do(params string[] commands)
    {
        return string.Concat(commands.Select(Game.Command));
    }

    /// <summary>Chooses environment, difficulty and level in the menu, as a player does, until the level has loaded.</summary>
    protected static void Play(string environment, string mode, string select, int level)
    {
        Do(environment, mode, select + " " + level, "wait 7");
    }

    protected static GameObject Obj(string name)
    {
        return EngineHost.Objects.First(o => o.name == name);
    }

    protected static bool Shown(string name)
    {
        return Obj(name).activeSelf;
    }

    protected static string TimeText
    {
        get { return Obj("TimeText").GetComponent<Text>().text; }
    }
}
