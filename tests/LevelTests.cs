/*
 * Drives whole levels through the host's commands and checks what happens inside a level: the
 * countdown for each difficulty, failure and completion with their interstitial ads, pause and
 * resume, the brake at stations and the citizens it moves, the buttons that change scene, and the
 * small scene helpers. Most tests first pass through the menu with Play, which waits seven seconds
 * for the chosen scene to load. They then issue button names, "wait" with a number of seconds, or
 * "enter" and "stay" with a name. They read the results from objects, PlayerPrefs, Time and the
 * text the host returns.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class LevelTests : HostTest
{
    /// <summary>
    /// The expected texts give each mode's starting time. One second after load, 02:59 means Easy
    /// starts at 180 seconds, 02:29 means Medium starts at 150 and 02:19 means Hard starts at 140.
    /// </summary>
    [Theory]
    [InlineData("OnClickEasy", "02:59")]
    [InlineData("OnClickMedium", "02:29")]
    [InlineData("OnClickHard", "02:19")]
    public void LevelStartsWithItsTrainAndTheModesCountdown(string mode, string firstSecond)
    {
        PlayerPrefs.SetInt("Train", 2);
        Play("OnClickJungle", mode, "OnLevelSelect", 2);
        Assert.True(Shown("Level2"));
        Assert.False(Shown("Level1"));
        Assert.True(Shown("YellowTrain"));
        Assert.False(Shown("RedTrain"));
        Do("wait 1");
        Assert.Equal(firstSecond, TimeText);
    }

    [Fact]
    public void CountdownFailsTheLevelAtZero()
    {
        Play("OnClickJungle", "OnClickHard", "OnLevelSelect", 1);
        // Hard starts at 140 seconds, so after 74 seconds 66 are left, shown as 01:06. Another 65
        // seconds leave 00:01.
        Do("wait 74");
        Assert.Equal("01:06", TimeText);
        Do("wait 65");
        Assert.Equal("00:01", TimeText);
        // At 00:01 the level has not failed yet. The failure, its panel and the interstitial all
        // come with the tick that reaches 00:00.
        Assert.False(Shown("LevelFailedPanel"));
        Assert.Contains("ad: interstitial shown", Do("wait 1"));
        Assert.Equal("00:00", TimeText);
        Assert.True(Shown("LevelFailedPanel"));
        // After failing, the game slows time to 0.001 rather than setting it to 0.
        Assert.Equal(0.001f, Time.timeScale);
        // At that time scale, 1001 seconds is about one scaled second. So this checks that the ad
        // is not shown a second time and the text stays at 00:00.
        Assert.DoesNotContain("ad: interstitial shown", Do("wait 1001"));
        Assert.Equal("00:00", TimeText);
    }

    [Fact]
    public void LevelWithNoLevelFailsAtTheFirstTick()
    {
        // Level 4 fails one second after loading, not at load itself.
        Play("OnClickJungle", "OnClickEasy", "OnLevelSelect", 4);
        Assert.False(Shown("LevelFailedPanel"));
        Do("wait 1");
        Assert.True(Shown("LevelFailedPanel"));
    }

    [Fact]
    public void PauseStopsTheCountdownUntilResume()
    {
        Play("OnClickJungle", "OnClickEasy", "OnLevelSelect", 1);
        // Two seconds in, Easy shows 02:58. Pausing mutes the listener and sets timeScale to 0, so
        // three more seconds leave that text unchanged.
        Do("wait 2", "OnPauseButton");
        Assert.True(Shown("LevelPausePanel"));
        Assert.False(Shown("PlayUI"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, Time.timeScale);
        Do("wait 3");
        Assert.Equal("02:58", TimeText);
        Do("OnResumeButton");
        Assert.False(Shown("LevelPausePanel"));
        Assert.True(Shown("PlayUI"));
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(1, Time.timeScale);
        // After resume, one second takes the text from 02:58 to 02:57.
        Do("wait 1");
        Assert.Equal("02:57", TimeText);
    }

    [Fact]
    public void RetryReloadsItsSceneNextOpensTheMenuAndHomeGoesThroughLoading()
    {
        Play("OnClickJungle", "OnClickEasy", "OnLevelSelect", 1);
        // Each retry button loads its own environment's scene even while a Jungle level is
        // playing, and Jungle's scene is named GamePlay. Next goes to MainMenu.
        Do("OnRetryButtonSnow");
        Assert.Equal("SnowScene", EngineHost.LoadedScene);
        Do("OnRetryButtonRock");
        Assert.Equal("RockyScene", EngineHost.LoadedScene);
        Do("OnRetryButtonJungle");
        Assert.Equal("GamePlay", EngineHost.LoadedScene);
        Do("OnClickNext");
        Assert.Equal("MainMenu", EngineHost.LoadedScene);

        Play("OnClickJungle", "OnClickEasy", "OnLevelSelect", 1);
        // Home goes through the Loading scene, which moves on to MainMenu between 7.9 and 8.1
        // seconds after the press.
        Do("OnHomeButton", "wait 7.9");
        Assert.Equal("Loading", EngineHost.LoadedScene);
        Do("wait 0.2");
        Assert.Equal("MainMenu", EngineHost.LoadedScene);
    }

    [Fact]
    public void BrakeAtStationsHoldsTheTrainWhileCitizensBoardAndLeave()
    {
        Play("OnClickJungle", "OnClickEasy", "OnLevelSelect", 1);
        TrainController train = TrainController.insta;
        // Entering the trainstop trigger shows ShowHand before any brake is pressed.
        Do("enter trainstop");
        Assert.True(Shown("ShowHand"));

        // The brake only counts after a tenth of a second (see the next test), hence the 0.2 wait
        // before staying in stophere. The hold turns off the stophere1 collider and starts
        // civilianWAlk on the first two citizens.
        Do("StopButton", "wait 0.2", "stay stophere");
        Assert.True(train.stopitHere);
        Assert.False(Shown("ShowHand"));
        Assert.False(Obj("stophere1").GetComponent<Collider>().enabled);
        Assert.True(Obj("Citizen0").GetComponent<civilianWAlk>().enabled);
        Assert.True(Obj("Citizen1").GetComponent<civilianWAlk>().enabled);
        // The host's output shows that trainstop is not handled while its collider is off, so the
        // hand does not come back.
        Assert.Contains("the collider of trainstop is off", Do("enter trainstop"));
        Assert.False(Shown("ShowHand"));
        // Seven seconds release the brake and clear both flags, and the two citizens that walked
        // are hidden.
        Do("wait 7");
        Assert.False(train.stopTrain);
        Assert.False(train.stopitHere);
        Assert.False(Shown("Citizen0"));
        Assert.False(Shown("Citizen1"));

        // Each later stop moves the next citizens. The second stop brings Citizen0 back, walking
        // to CitizenStop0 where it stands after seven seconds. It also sets Citizen1 walking to
        // the stop and enables civilianWAlk on Citizen2. The third stop shows Citizen3 walking to
        // the stop.
        Do("StopButton", "wait 0.2", "stay stophere");
        Assert.True(Shown("Citizen0"));
        Assert.True(Obj("Citizen1").GetComponent<civilianWalktoStop>().enabled);
        Assert.True(Obj("Citizen2").GetComponent<civilianWAlk>().enabled);
        Do("wait 7");
        Assert.Equal(Obj("CitizenStop0").transform.position, Obj("Citizen0").transform.position);
        Assert.False(Obj("Citizen0").GetComponent<civilianWalktoStop>().enabled);
        Assert.False(Shown("Citizen2"));
        Assert.False(Shown("Citizen3"));

        Do("StopButton", "wait 0.2", "stay stophere");
        Assert.True(Shown("Citizen3"));
        Assert.True(Obj("Citizen3").GetComponent<civilianWalktoStop>().enabled);
    }

    [Fact]
    public void BrakeHoldsOnlyAfterATenthOfASecondAndOnlyInsideAStophere()
    {
        Play("OnClickJungle", "OnClickEasy", "OnLevelSelect", 1);
        TrainController train = TrainController.insta;
        // Without the tenth-of-a-second wait, staying in stophere neither stops the train nor
        // turns the collider off.
        Do("StopButton", "stay stophere");
        Assert.False(train.stopTrain);
        Assert.True(Obj("stophere1").GetComponent<Collider>().enabled);
        // After 0.1 seconds the train stops anywhere, even in Barrier, but only staying in a
        // stophere sets stopitHere.
        Do("wait 0.1", "stay Barrier");
        Assert.True(train.stopTrain);
        Assert.False(train.stopitHere);
        Do("stay stophere");
        Assert.True(train.stopitHere);
    }

    /// <summary>
    /// With MissionCheck 2 and level 2, the end raises it to 3. With 0 and level 1, it raises it to
    /// 2. Each result is the level plus one. With 3 and level 1 it stays 3, so a lower level raises
    /// nothing.
    /// </summary>
    [Theory]
    [InlineData(2, 2, 3)]
    [InlineData(3, 1, 3)]
    [InlineData(0, 1, 2)]
    public void EndPointCompletesTheLevelAndRaisesMissionCheckOnlyFromTheHighestLevel(int missionCheck, int level, int raised)
    {
        PlayerPrefs.SetInt("MissionCheck", missionCheck);
        Play("OnClickJungle", "OnClickEasy", "OnLevelSelect", level);
        Do("enter EndPoint");
        Assert.Equal(raised, PlayerPrefs.GetInt("MissionCheck"));
        // The complete panel and its interstitial appear between 0.4 and 0.6 seconds after the end
        // is reached.
        Do("wait 0.4");
        Assert.False(Shown("LevelCompletePanel"));
        Assert.Contains("ad: interstitial shown", Do("wait 0.2"));
        Assert.True(Shown("LevelCompletePanel"));
        // 180 seconds is the whole Easy countdown, so this checks that a completed level is not
        // also failed when its time runs out.
        Do("wait 180");
        Assert.False(Shown("LevelFailedPanel"));
    }

    /// <summary>
    /// Each of these tags fails the level at once with an interstitial. 180 seconds later, the full
    /// Easy time, no second ad follows.
    /// </summary>
    [Theory]
    [InlineData("Collider")]
    [InlineData("BarrierCollider")]
    [InlineData("car")]
    [InlineData("GreenTrainSnowAnimated")]
    public void ObstacleFailsTheLevel(string tag)
    {
        Play("OnClickJungle", "OnClickEasy", "OnLevelSelect", 1);
        Assert.Contains("ad: interstitial shown", Do("enter " + tag));
        Assert.True(Shown("LevelFailedPanel"));
        Assert.DoesNotContain("ad: interstitial shown", Do("wait 180"));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void BarriersAndWaysStartTheirAnimators(int level)
    {
        Play("OnClickJungle", "OnClickEasy", "OnLevelSelect", level);
        // The green train is looked up through Obj, which matches by name among all objects
        // whether active or not, unlike GameObject.Find.
        GameObject greenTrain = Obj("AnimatedGreenTrainLevel2");
        Do("enter Barrier");
        Assert.True(Obj("BArrier1").transform.FindChild("Signal Arm").GetComponent<Animator>().enabled);
        // Only level 2 starts the green train's animator at Barrier and shows the train at
        // Barrier2. Level 1 leaves both off.
        Assert.Equal(level == 2, greenTrain.GetComponent<Animator>().enabled);
        Do("enter Barrier2");
        Assert.True(Obj("BArrier2").transform.FindChild("Signal Arm").GetComponent<Animator>().enabled);
        Assert.Equal(level == 2, greenTrain.activeSelf);
        Do("enter OpenWay");
        Assert.True(Obj("Stopper").GetComponent<Animator>().enabled);
        Do("enter SnowTrainMove");
        Assert.True(Obj("GreenTrainSnowAnimated").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void HeadLightAndCameraSwitch()
    {
        Play("OnClickJungle", "OnClickEasy", "OnLevelSelect", 1);
        Assert.False(Shown("HeadLight"));
        Do("HeadLights");
        Assert.True(Shown("HeadLight"));
        Do("HeadLights");
        Assert.False(Shown("HeadLight"));
        Do("CamButton", "wait 0.1");
        Assert.True(Shown("Camera"));
        // The camera takes CamPos's position a tenth of a second after the switch.
        Assert.Equal(Obj("CamPos").transform.position, Obj("Camera").transform.position);
        Do("CamButton");
        Assert.False(Shown("Camera"));
    }

    [Fact]
    public void SceneHelpersTurnStayFollowAndBlink()
    {
        Transform menuCamera = Obj("MenuCamera").transform;
        Do("wait 1");
        Assert.NotEqual(new Vector3(10, 0, 0), menuCamera.position);
        // After one second the menu camera is not at (10, 0, 0), yet x² + z² is still 100 to two
        // decimals. So it keeps a distance of 10 from the vertical axis through the origin while
        // it turns.
        Assert.Equal(100f, menuCamera.position.x * menuCamera.position.x + menuCamera.position.z * menuCamera.position.z, 2);
        GameObject music = Obj("Music");

        Play("OnClickJungle", "OnClickEasy", "OnLevelSelect", 1);
        // The Music object taken from the menu survives the load of the level scene.
        Assert.Contains(music, EngineHost.Objects);
        Obj("Player").transform.position = new Vector3(3, 1, 7);
        Do("wait 0.1");
        // Follower sits 4 above Player a tenth of a second after Player moves, so (3, 1, 7) gives
        // (3, 5, 7).
        Assert.Equal(new Vector3(3, 5, 7), Obj("Follower").transform.position);
        Renderer blinker = Obj("Indicator").GetComponent<Renderer>();
        // The Indicator's renderer is off one second in and on again 0.2 seconds later.
        Do("wait 1");
        Assert.False(blinker.enabled);
        Do("wait 0.2");
        Assert.True(blinker.enabled);
        Do("OnClickNext");
        // Loading the menu again leaves exactly one Music object, the one kept from the first
        // load.
        Assert.Same(music, Assert.Single(EngineHost.Objects, o => o.name == "Music"));
    }

    [Fact]
    public void TopBannerShowsForTheLevelPanelsAndGoesWithHideAndDestroy()
    {
        Do("OnClickJungle");
        // Choosing a difficulty shows the top smart banner, and going back from the level panel
        // hides and then destroys it.
        Assert.Contains("ad: banner SmartBanner at Top shown", Do("OnClickEasy"));
        string back = Do("OnClickBackLevel");
        Assert.Contains("ad: banner SmartBanner at Top hidden", back);
        Assert.Contains("ad: banner SmartBanner at Top destroyed", back);
        // When the level scene loads, the interstitial is shown and then loaded again right after.
        Assert.Matches(@"ad: interstitial shown\s+ad: interstitial loaded", Do("OnLevelSelect 1", "wait 7"));
    }

    [Fact]
    public void InterstitialThatIsNotLoadedIsNotShown()
    {
        // A newly made InterstitialAd that was never loaded replaces the manager's ad. So no ad
        // shows, yet the level still loads after seven seconds.
        AdsManager.Instance.interstitial = new InterstitialAd(AdsManager.Instance.InterstitialId);
        Assert.DoesNotContain("ad: interstitial shown", Do("OnLevelSelect 1", "wait 7"));
        Assert.Equal("GamePlay", EngineHost.LoadedScene);
    }
}
