/*
 * Drives the main menu through the host's commands and checks which panels show, what PlayerPrefs
 * holds and what the host prints. It covers the help and main panels, the train carousel with its
 * subscribe, rating and coming-soon gates, and the choice of environment, difficulty and level. It
 * also covers unlocking level buttons after Next, quitting, the settings links and the sound
 * switch. Some tests play a level with Play and come back by Home or Next, to check what the menu
 * restores when it loads again.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    [Fact]
    public void MenuOpensOnHelpAndHomeOpensTheMainPanelOnce()
    {
        // The menu first opens on the help panel. Got it switches to the main panel, and Help
        // switches back.
        Assert.True(Shown("HelpPanel"));
        Assert.False(Shown("MainPanel"));
        Do("OnClickGotIt");
        Assert.True(Shown("MainPanel"));
        Assert.False(Shown("HelpPanel"));
        Do("OnClickHelp");
        Assert.True(Shown("HelpPanel"));
        Assert.False(Shown("MainPanel"));

        Play("OnClickJungle", "OnClickEasy", "OnLevelSelect", 1);
        Assert.Equal(0, PlayerPrefs.GetInt("MissionCheck"));
        // Home from a level reaches MainMenu within eight seconds and opens MainPanel rather than
        // help. It also clears PlayUI.IsHome and raises MissionCheck from 0 to 1.
        Do("OnHomeButton", "wait 8");
        Assert.Equal("MainMenu", EngineHost.LoadedScene);
        Assert.True(Shown("MainPanel"));
        Assert.False(Shown("HelpPanel"));
        Assert.False(PlayUI.IsHome);
        Assert.Equal(1, PlayerPrefs.GetInt("MissionCheck"));
    }

    [Fact]
    public void TrainChoiceCyclesThroughTheGatedTrains()
    {
        // The carousel has four entries in this order: RedTrain, YellowTrainOld gated by the
        // subscribe panel, YellowTrain gated by the rate panel, and RedTrainLocked marked coming
        // soon. A gated or locked entry hides SelectButton, and the fourth step wraps back to
        // RedTrain.
        Do("OnClicPlay");
        Assert.True(Shown("TrainSelectionPanel"));
        Assert.True(Shown("RedTrain"));
        Do("OnTrainSelect");
        Assert.True(Shown("YellowTrainOld"));
        Assert.False(Shown("SelectButton"));
        Assert.True(Shown("YoutubeButton"));
        Assert.True(Shown("YoutubePanel"));
        Do("OnTrainSelect");
        Assert.True(Shown("YellowTrain"));
        Assert.True(Shown("RateButton"));
        Assert.True(Shown("RatePanel"));
        Do("OnTrainSelect");
        Assert.True(Shown("RedTrainLocked"));
        Assert.True(Shown("ComingSoonPanel"));
        Assert.False(Shown("SelectButton"));
        Do("OnTrainSelect");
        Assert.True(Shown("RedTrain"));
        Assert.True(Shown("SelectButton"));
        Assert.False(Shown("ComingSoonPanel"));

        // Selecting stores the shown entry's position, 0 for RedTrain, and moves on to the
        // environment panel.
        Do("OnTrainSelectbutton");
        Assert.Equal(0, PlayerPrefs.GetInt("Train"));
        Assert.True(Shown("EnvioPanel"));
        Do("OnClickBackEnvio");
        Assert.True(Shown("TrainSelectionPanel"));
        Do("OnClickBackTrainSelection");
        Assert.True(Shown("MainPanel"));
        Assert.False(Shown("TrainSelectionPanel"));

        // With Rate set to 1, YellowTrain is selectable and the subscribe panel stays hidden, so
        // each gate reads only its own key.
        PlayerPrefs.SetInt("Rate", 1);
        Do("OnClicPlay", "OnTrainSelect", "OnTrainSelect");
        Assert.True(Shown("YellowTrain"));
        Assert.True(Shown("SelectButton"));
        Assert.False(Shown("YoutubePanel"));
    }

    [Fact]
    public void SubscribeAndRatingEachTakeOnlyTheirOwnGateAway()
    {
        Do("OnClicPlay", "OnTrainSelect");
        // Subscribing stores Youtube as 1, hides its panel and makes YellowTrainOld selectable,
        // saved as Train 1.
        Assert.Contains("application: open https://www.youtube.com/", Do("OnYoutubeChannelsubscribe"));
        Assert.Equal(1, PlayerPrefs.GetInt("Youtube"));
        Assert.False(Shown("YoutubePanel"));
        Assert.True(Shown("SelectButton"));
        Do("OnTrainSelectbutton", "OnClickBackEnvio");
        Assert.Equal(1, PlayerPrefs.GetInt("Train"));

        // Going back from the environment panel keeps the carousel where it was, so the next step
        // reaches YellowTrain, still gated by rating.
        Do("OnTrainSelect");
        Assert.True(Shown("RateButton"));
        Assert.False(Shown("SelectButton"));
        // Rating stores Rate as 1 and frees only YellowTrain, saved as Train 2. The locked entry
        // stays locked.
        Assert.Contains("application: open https://play.google.com/", Do("OnFiveStarRate"));
        Assert.Equal(1, PlayerPrefs.GetInt("Rate"));
        Assert.False(Shown("RatePanel"));
        Assert.True(Shown("SelectButton"));
        Do("OnTrainSelectbutton", "OnClickBackEnvio");
        Assert.Equal(2, PlayerPrefs.GetInt("Train"));

        Do("OnTrainSelect");
        Assert.True(Shown("ComingSoonPanel"));
        Assert.False(Shown("SelectButton"));
        Do("OnTrainSelect");
        Assert.False(Shown("ComingSoonPanel"));
        Assert.True(Shown("RedTrain"));
    }

    /// <summary>
    /// Environments are stored as 0, 1 and 2 in the order Jungle, Snow, Rock, and modes in the
    /// order Easy, Medium, Hard. Each environment has its own level panel and back command.
    /// </summary>
    [Theory]
    [InlineData("OnClickJungle", 0, "OnClickEasy", 0, "JungleLevelPanel", "OnClickBackLevel")]
    [InlineData("OnClickSnow", 1, "OnClickMedium", 1, "SnowLevelPanel", "OnClickBackLevelSnow")]
    [InlineData("OnClickRock", 2, "OnClickHard", 2, "RockyLevelPanel", "OnClickBackLevelRock")]
    public void EnvironmentAndDifficultyOpenTheEnvironmentsLevelPanel(string environment, int envio, string mode, int modeValue, string panel, string back)
    {
        Do("OnClicPlay", "OnTrainSelectbutton", environment);
        Assert.Equal(envio, PlayerPrefs.GetInt("Envio"));
        Assert.True(Shown("ModePanel"));
        Assert.False(Shown("EnvioPanel"));
        Do(mode);
        Assert.Equal(modeValue, PlayerPrefs.GetInt("Mode"));
        Assert.True(Shown(panel));
        Assert.False(Shown("ModePanel"));
        Do(back);
        Assert.False(Shown(panel));
        Assert.True(Shown("ModePanel"));
        Do("OnClickBackModeSelect");
        Assert.True(Shown("EnvioPanel"));
        Assert.False(Shown("ModePanel"));
    }

    [Fact]
    public void ChosenLevelLoadsItsSceneSevenSecondsLater()
    {
        // The level button works straight from the menu's first state with no panels chosen first.
        // It stores the level and shows LoadingPanel.
        Do("OnLevelSelectRock 2");
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.True(Shown("LoadingPanel"));
        // The scene changes, together with an interstitial, between 6.9 and 7.1 seconds after the
        // choice.
        Do("wait 6.9");
        Assert.Equal("MainMenu", EngineHost.LoadedScene);
        Assert.Contains("ad: interstitial shown", Do("wait 0.2"));
        Assert.Equal("RockyScene", EngineHost.LoadedScene);
    }

    [Fact]
    public void NextLevelReopensTheLevelPanelWithTheButtonsBelowMissionCheckUnlocked()
    {
        // With MissionCheck 2, Next from a Snow level brings back the Snow level panel instead of
        // help and clears PlayUI.IsNextLevel. It leaves Snow2 open but Snow3 locked.
        PlayerPrefs.SetInt("MissionCheck", 2);
        Play("OnClickSnow", "OnClickEasy", "OnLevelSelectSnow", 1);
        Do("OnClickNext");
        Assert.Equal("MainMenu", EngineHost.LoadedScene);
        Assert.True(Shown("SnowLevelPanel"));
        Assert.False(Shown("HelpPanel"));
        Assert.False(PlayUI.IsNextLevel);
        Assert.True(Obj("Snow2").GetComponent<Button>().interactable);
        // The host reports a locked button and nothing else happens, so no loading panel shows.
        Assert.Contains("Snow3 is locked", Do("Snow3"));
        Assert.False(Shown("LoadingPanel"));
        Do("Snow2");
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.True(Shown("LoadingPanel"));
    }

    [Fact]
    public void UnlockLeavesTheFirstLevelButtonAsTheSceneHasIt()
    {
        Play("OnClickJungle", "OnClickEasy", "OnLevelSelect", 2);
        Do("OnClickNext");
        // Unlike Home in the first menu test, Next does not raise MissionCheck from 0. Even so,
        // Jungle1 stays interactable while Jungle2 stays locked.
        Assert.Equal(0, PlayerPrefs.GetInt("MissionCheck"));
        Assert.True(Obj("Jungle1").GetComponent<Button>().interactable);
        Assert.False(Obj("Jungle2").GetComponent<Button>().interactable);
    }

    [Fact]
    public void QuitAsksFirst()
    {
        // Exit only opens the quit panel. No closes it back to the main panel, and only Yes quits.
        Do("onExit");
        Assert.True(Shown("QuitPanel"));
        Do("OnClickNo");
        Assert.False(Shown("QuitPanel"));
        Assert.True(Shown("MainPanel"));
        Do("onExit");
        Assert.False(EngineHost.HasQuit);
        Assert.Contains("application: quit", Do("OnClickYes"));
        Assert.True(EngineHost.HasQuit);
    }

    [Fact]
    public void SettingsOpenAndCloseAndLinksOpen()
    {
        // Settings replaces the main panel until it is closed, and each of the three link commands
        // opens its store page.
        Do("OnClickGotIt", "OnClickSettings");
        Assert.True(Shown("SettingPanel"));
        Assert.False(Shown("MainPanel"));
        Do("OnClickSettingsClose");
        Assert.False(Shown("SettingPanel"));
        Assert.True(Shown("MainPanel"));
        Assert.Contains("application: open https://play.google.com/store/apps/details?id=com.example.train.game", Do("RateUs"));
        Assert.Contains("application: open https://play.google.com/store/apps/details?id=com.example.drive.game", Do("PlayNow"));
        Assert.Contains("application: open https://play.google.com/store/apps/developer?id=Example%20Studio", Do("MoreUs"));
    }

    [Fact]
    public void SoundSwitchesAndTheSavedSettingStandsWhenTheMenuLoadsAgain()
    {
        // The menu starts with the listener paused. Each press flips the pause, the button sprite
        // and the stored SoundOnOrOff, which is 1 for on and 0 for off.
        Assert.True(AudioListener.pause);
        Do("SoundOnOffSprite");
        Assert.False(AudioListener.pause);
        Assert.Equal("SoundOn", Obj("SoundButton").GetComponent<Image>().sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOnOrOff"));
        Do("SoundOnOffSprite");
        Assert.True(AudioListener.pause);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOnOrOff"));

        // After a level is played and the menu loads again through Next, the stored 0 still leaves
        // sound paused and shows the SoundOff sprite.
        Play("OnClickJungle", "OnClickEasy", "OnLevelSelect", 1);
        Do("OnClickNext");
        Assert.True(AudioListener.pause);
        Assert.Equal("SoundOff", Obj("SoundButton").GetComponent<Image>().sprite.name);
    }
}
