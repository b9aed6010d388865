/*
 * Builds each scene in code as a callback registered with EngineHost, which runs it when that
 * scene loads. Register has to come after EngineHost.Reset, which clears the registered scenes, as
 * Game.Start does. Make creates every object with its name, tag, parent, x position and active
 * state, and each builder then wires the scripts' public fields to those objects. Each builder
 * ends by calling Game.SceneBuilt, so a new scene's objects are in Game's snapshot before their
 * scripts wake.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's five scenes, built in code with just the objects and references the scripts use,
/// under the names and tags they look up, in the state each scene starts in.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Register("MainMenu", MainMenu);
        Register("GamePlay", Level);
        Register("SnowScene", Level);
        Register("RockyScene", Level);
        // Loading holds nothing but one object with its Loading script.
        Register("Loading", () => Make("Loading").AddComponent<Loading>());
    }

    static void Register(string name, Action build)
    {
        EngineHost.RegisterScene(name, () =>
        {
            build();
            // Capture reports only keys already in its before snapshot, which it took in the old
            // scene, so without this nothing that Awake, OnEnable or Start changes in the new
            // scene would be printed.
            Game.SceneBuilt();
        });
    }

    /// <summary>
    /// The tag defaults to Untagged, and x is the only coordinate a caller chooses: y and z stay 0.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0)
    {
        var o = new GameObject(name) { tag = tag };
        if (parent != null)
            o.transform.parent = parent.transform;
        o.transform.position = new Vector3(x, 0, 0);
        o.SetActive(active);
        return o;
    }

    static void MainMenu()
    {
        GameObject canvas = Make("Canvas");
        LevelSelection menu = canvas.AddComponent<LevelSelection>();
        // Every panel starts hidden as a child of the canvas.
        menu.MainPanel = Make("MainPanel", canvas, false);
        menu.JungleLevelPanel = Make("JungleLevelPanel", canvas, false);
        menu.RockyLevelPanel = Make("RockyLevelPanel", canvas, false);
        menu.SnowLevelPanel = Make("SnowLevelPanel", canvas, false);
        menu.LoadingPanel = Make("LoadingPanel", canvas, false);
        menu.TrainSelectionPanel = Make("TrainSelectionPanel", canvas, false);
        menu.ModePanel = Make("ModePanel", canvas, false);
        menu.QuitPanel = Make("QuitPanel", canvas, false);
        menu.EnvioPanel = Make("EnvioPanel", canvas, false);
        menu.SettingPanel = Make("SettingPanel", canvas, false);
        menu.HelpPanel = Make("HelpPanel", canvas, false);

        // Of the four trains only RedTrain starts shown, and all four are root objects outside the
        // canvas.
        menu.RedTrain = Make("RedTrain");
        menu.YellowTrainOld = Make("YellowTrainOld", null, false);
        menu.YellowTrain = Make("YellowTrain", null, false);
        menu.RedTrainLocked = Make("RedTrainLocked", null, false);

        // These hang under the hidden TrainSelectionPanel, so even SelectButton, active itself, is
        // not active in the hierarchy until that panel is shown.
        menu.SelectButton = Make("SelectButton", menu.TrainSelectionPanel);
        menu.RateButton = Make("RateButton", menu.TrainSelectionPanel, false);
        menu.RatePanel = Make("RatePanel", menu.TrainSelectionPanel, false);
        menu.ComingSoonPanel = Make("ComingSoonPanel", menu.TrainSelectionPanel, false);
        menu.YoutubeButton = Make("YoutubeButton", menu.TrainSelectionPanel, false);
        menu.YoutubePanel = Make("YoutubePanel", menu.TrainSelectionPanel, false);

        // Each environment gets three buttons named by environment and number, such as Snow1 to
        // Snow3, so a command can click them by name.
        menu.JungleButtons = LevelButtons("Jungle", menu.JungleLevelPanel, menu.OnLevelSelect);
        menu.SnowButtons = LevelButtons("Snow", menu.SnowLevelPanel, menu.OnLevelSelectSnow);
        menu.RockButtons = LevelButtons("Rock", menu.RockyLevelPanel, menu.OnLevelSelectRock);

        SoundOnOff sound = Make("SoundOnOff", canvas).AddComponent<SoundOnOff>();
        sound.SoundButton = Make("SoundButton", canvas);
        sound.SoundButton.AddComponent<Image>();
        // The sprite names let Game's snapshot print a line such as Canvas/SoundButton sprite
        // SoundOn.
        sound.SoundOnSprite = new Sprite { name = "SoundOn" };
        sound.SoundOffSprite = new Sprite { name = "SoundOff" };

        Make("Music").AddComponent<audAlive>();
        // The camera sits at x = 10, and TrainStand, a separate root object at the origin, exists
        // only to be its Target.
        Make("MenuCamera", null, true, "Untagged", 10).AddComponent<RotateAround>().Target = Make("TrainStand").transform;
    }

    // Only the first level of each environment is open until LevelSelection unlocks more.
    static Button[] LevelButtons(string environment, GameObject panel, Action<int> select)
    {
        return Enumerable.Range(1, 3).Select(level =>
        {
            Button button = Make(environment + level, panel).AddComponent<Button>();
            button.interactable = level == 1;
            // level is the lambda's own parameter, so each listener keeps its own number: clicking
            // Rock3 calls OnLevelSelectRock(3).
            button.onClick.AddListener(() => select(level));
            return button;
        }).ToArray();
    }

    // One builder serves GamePlay, SnowScene and RockyScene: PlayUI picks the level and train.
    static void Level()
    {
        GameObject canvas = Make("Canvas");
        // The HUD object is named PlayUI, but the PlayUI script sits on the separate GameUI root
        // object; TimeText, ShowHand and the two buttons hang under this HUD.
        GameObject hud = Make("PlayUI", canvas);
        PlayUI ui = Make("GameUI").AddComponent<PlayUI>();
        ui.Canvas = canvas;
        ui.TimeText = Make("TimeText", hud).AddComponent<Text>();
        ui.LevelCompletePanel = Make("LevelCompletePanel", canvas, false);
        ui.LevelPausePanel = Make("LevelPausePanel", canvas, false);
        ui.LevelFailedPanel = Make("LevelFailedPanel", canvas, false);
        GameObject levels = Make("Levels");
        // Level1 to Level3 start hidden as ui.Levels[0] to [2], so the animated green train
        // belongs to Level2, at index 1.
        ui.Levels = Enumerable.Range(1, 3).Select(level => Make("Level" + level, levels, false)).ToArray();
        Switch<Animator>(Make("AnimatedGreenTrainLevel2", ui.Levels[1], false));

        // Game's enter and stay commands send their trigger messages to the object tagged Player,
        // so TrainController has to sit on this object.
        GameObject player = Make("Player", null, true, "Player");
        player.AddComponent<Collider>();
        // All three trains start hidden, as children of Player.
        ui.RedTrain = Make("RedTrain", player, false);
        ui.YellowTrainOld = Make("YellowTrainOld", player, false);
        ui.YellowTrain = Make("YellowTrain", player, false);
        TrainController train = player.AddComponent<TrainController>();
        train.Player = player;
        train.MainCanvas = canvas;
        train.LevelCompletePanel = ui.LevelCompletePanel;
        train.LevelFailedPanel = ui.LevelFailedPanel;
        train.ShowHand = Make("ShowHand", hud, false);
        train.HeadLight = Make("HeadLight", player);
        train.StopButton = Make("StopButton", hud).AddComponent<Button>();
        train.CamButton = Make("CamButton", hud).AddComponent<Button>();
        train.Camera = Make("Camera", null, false);
        train.Camera.AddComponent<camPos2>();
        Make("CamPos", player, true, "campos", -5);

        // Citizens 0 and 1 wait on one side of the door, 2 and 3 on the other; each has its own stop.
        GameObject door = Make("TrainDoor", player);
        train.citizenO = Enumerable.Range(0, 4).Select(i =>
        {
            // Worked through: i = 0, 1, 2, 3 give x = 3, 4, -3, -4, and each citizen's stop sits
            // at twice that, 6, 8, -6 and -8.
            float side = (i < 2 ? 1 : -1) * (3 + i % 2);
            GameObject citizen = Make("Citizen" + i, null, true, "Untagged", side);
            Switch<civilianWAlk>(citizen).target = door.transform;
            Switch<civilianWalktoStop>(citizen).target = Make("CitizenStop" + i, null, true, "Untagged", side * 2).transform;
            return citizen;
        }).ToArray();

        // One object per tag, named after it, each with a Collider so that Game's Touch can find
        // it.
        foreach (string tag in new[] { "trainstop", "EndPoint", "Barrier", "Barrier2", "Collider", "BarrierCollider", "car", "OpenWay", "SnowTrainMove" })
            Make(tag, null, true, tag).AddComponent<Collider>();
        // The three stophere objects share one tag, and Touch takes the first enabled collider in
        // EngineHost.Objects order, so stophere2 is reached only once stophere1's collider is off.
        for (int stop = 1; stop <= 3; stop++)
            Make("stophere" + stop, null, true, "stophere").AddComponent<Collider>();
        GameObject snowTrain = Make("GreenTrainSnowAnimated", null, true, "GreenTrainSnowAnimated");
        snowTrain.AddComponent<Collider>();
        Switch<Animator>(snowTrain);
        // Both arms share the name Signal Arm and differ only by their BArrier parent.
        Switch<Animator>(Make("Signal Arm", Make("BArrier1")));
        Switch<Animator>(Make("Signal Arm", Make("BArrier2")));
        Switch<Animator>(Make("Stopper", null, true, "Stopper"));

        // Setting the position after Make replaces its x with (0, 5, -8).
        Make("Follower").AddComponent<followPlayer>().transform.position = new Vector3(0, 5, -8);
        GameObject indicator = Make("Indicator");
        indicator.AddComponent<Renderer>();
        indicator.AddComponent<indica>();
    }

    // A component that the scene holds switched off until a script switches it on.
    static T Switch<T>(GameObject o) where T : Behaviour, new()
    {
        // The component is disabled straight after it is added: LoadScene still calls Awake on it,
        // since Wake skips only OnEnable for a disabled script, but Start waits until the
        // component is enabled.
        T component = o.AddComponent<T>();
        component.enabled = false;
        return component;
    }
}
