/*
 * Drives the main menu as a chain of panels, taking the player from the main panel through train,
 * environment, difficulty and level choice to a loading screen that opens a gameplay scene. Each
 * step writes a PlayerPrefs key (Train, Envio, Mode, Level) that the gameplay scene reads back, so
 * the order of the buttons matters: a key that is not written keeps whatever an earlier session
 * stored. Almost every panel change also hides and destroys the ad manager's current ads and then
 * requests a new one. On load, Awake reads static flags set by PlayUI to choose between the help
 * panel, the main panel or a level list.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LevelSelection : MonoBehaviour
{

    public GameObject MainPanel;
    public GameObject JungleLevelPanel;
    public GameObject RockyLevelPanel;
    public GameObject SnowLevelPanel;
    public GameObject LoadingPanel;
    public GameObject TrainSelectionPanel;
    public GameObject ModePanel;
    public GameObject QuitPanel;
    public GameObject EnvioPanel;
    public GameObject SettingPanel;
    public GameObject HelpPanel;

    /// <summary>
    /// OnTrainSelect shows the four train models one at a time. GameObject.Find looks them up by
    /// the scene objects' names, so those names must match the strings used there.
    /// </summary>
    public GameObject YellowTrain;
    public GameObject RedTrain;
    public GameObject YellowTrainOld;
    public GameObject RedTrainLocked;

    public GameObject SelectButton;
    public GameObject RateButton;
    public GameObject RatePanel;
    public GameObject ComingSoonPanel;

    public GameObject YoutubeButton;
    public GameObject YoutubePanel;
    /// <summary>
    /// Level buttons for each environment. Awake enables index i only when i is below the
    /// MissionCheck pref, and it never changes index 0.
    /// </summary>
    public Button[] JungleButtons;

    public Button[] RockButtons;
    public Button[] SnowButtons;

    void Awake()
    {
        // Gameplay leaves the time scale at 0 on pause or 0.001 on failure. The 7-second
        // WaitForSeconds in the loading coroutines runs on scaled time, so it needs this reset.
        Time.timeScale = 1;
     // Help is the default first screen; the branch below hides it again when returning home from
     // gameplay.
     HelpPanel.SetActive(true);

        // IsHome is static, so it survives the scene load started by PlayUI.OnHomeButton. Clearing
        // it means only the first menu load after a home return skips help.
        if (PlayUI.IsHome == true)
        {
            HelpPanel.SetActive(false);
            MainPanel.SetActive(true);
            PlayUI.IsHome = false;
        }
        // GetInt returns 0 for a missing key, so with Level 1 a first run raises MissionCheck from
        // 0 to 1. This is the only MissionCheck value written here.
        if (PlayerPrefs.GetInt("Level") == 1 && PlayerPrefs.GetInt("MissionCheck") == 0)
        {
            PlayerPrefs.SetInt("MissionCheck", 1);

        }
        // PlayUI.OnClickNext sets this flag so the menu reopens the stored environment's level
        // list instead of the main panel. If Envio holds a value other than 0, 1 or 2, no branch
        // runs and the flag stays set.
        if (PlayUI.IsNextLevel == true)
        {
                AdsManager.Instance.HideBanner();
            AdsManager.Instance.DestroyAllAds();

            if (PlayerPrefs.GetInt("Envio") == 0)
            {
                MainPanel.SetActive(false);
                HelpPanel.SetActive(false);
                JungleLevelPanel.SetActive(true);
                AdsManager.Instance.HideBanner();
                AdsManager.Instance.DestroyAllAds();

                // Unlock rule: button i is interactable when i < MissionCheck. With MissionCheck
                // 3, buttons 1 and 2 are enabled and 3 onward are disabled; with MissionCheck 1,
                // every button from index 1 is disabled.
                for (int i = 1; i < JungleButtons.Length; i++)
                {
                    if (i < PlayerPrefs.GetInt("MissionCheck"))
                        JungleButtons[i].interactable = true;
                    else
                        JungleButtons[i].interactable = false;
                }
                PlayUI.IsNextLevel = false;
            }
            if (PlayerPrefs.GetInt("Envio") == 1)
            {
                MainPanel.SetActive(false);
                SnowLevelPanel.SetActive(true);
                HelpPanel.SetActive(false);
                AdsManager.Instance.HideBanner();
                AdsManager.Instance.DestroyAllAds();

                // The snow list uses the same unlock rule and reads the shared MissionCheck count
                // rather than a separate count for each environment.
                for (int i = 1; i < SnowButtons.Length; i++)
                {
                    if (i < PlayerPrefs.GetInt("MissionCheck"))
                        SnowButtons[i].interactable = true;
                    else
                        SnowButtons[i].interactable = false;


                }
                PlayUI.IsNextLevel = false;
            }
            if (PlayerPrefs.GetInt("Envio") == 2)
            {

                MainPanel.SetActive(false);
                RockyLevelPanel.SetActive(true);
                HelpPanel.SetActive(false);
                AdsManager.Instance.HideBanner();
                AdsManager.Instance.DestroyAllAds();

                for (int i = 1; i < RockButtons.Length; i++)
                {
                    if (i < PlayerPrefs.GetInt("MissionCheck"))
                        RockButtons[i].interactable = true;
                    else
                        RockButtons[i].interactable = false;


                }
                PlayUI.IsNextLevel = false;
            }
        }
    }

    /// <summary>
    /// Each environment button stores its index in Envio (0 jungle, 1 snow, 2 rocky), then moves on
    /// to the difficulty panel. The difficulty handlers and Awake later branch on this value.
    /// </summary>
    public void OnClickJungle()
    {
        EnvioPanel.SetActive(false);
        ModePanel.SetActive(true);
        PlayerPrefs.SetInt("Envio", 0);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.PausePanelAd();
    }

    public void OnClickSnow()
    {
        EnvioPanel.SetActive(false);
        ModePanel.SetActive(true);
        PlayerPrefs.SetInt("Envio", 1);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.PausePanelAd();
    }
    public void OnClickRock()
    {
        EnvioPanel.SetActive(false);
        ModePanel.SetActive(true);
        PlayerPrefs.SetInt("Envio", 2);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.PausePanelAd();
    }



    /// <summary>
    /// Each difficulty handler stores Mode (0 easy, 1 medium, 2 hard) and opens the level list
    /// chosen by Envio; PlayUI maps Mode to the countdown length. If Envio is not 0 to 2, nothing
    /// changes and the mode panel stays up.
    /// </summary>
    public void OnClickEasy()
    {
        if (PlayerPrefs.GetInt("Envio") == 0)
        {
            
            ModePanel.SetActive(false);
            JungleLevelPanel.SetActive(true);
            PlayerPrefs.SetInt("Mode", 0);
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.DestroyAllAds();
            AdsManager.Instance.ShowSmartBannerAtTop();

        }
        else if (PlayerPrefs.GetInt("Envio") == 1)
        {
            ModePanel.SetActive(false);
            SnowLevelPanel.SetActive(true);
            PlayerPrefs.SetInt("Mode", 0);
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.DestroyAllAds();
            AdsManager.Instance.ShowSmartBannerAtTop();

        }
        else if (PlayerPrefs.GetInt("Envio") == 2)
        {
            ModePanel.SetActive(false);
            RockyLevelPanel.SetActive(true);
            PlayerPrefs.SetInt("Mode", 0);
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.DestroyAllAds();
            AdsManager.Instance.ShowSmartBannerAtTop();

        }
    }

    /// <summary>
    /// Same steps as OnClickEasy, with Mode 1.
    /// </summary>
    public void OnClickMedium()
    {
        if (PlayerPrefs.GetInt("Envio") == 0)
        {
            
            ModePanel.SetActive(false);
            JungleLevelPanel.SetActive(true);
            PlayerPrefs.SetInt("Mode", 1);
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.DestroyAllAds();
            AdsManager.Instance.ShowSmartBannerAtTop();


        }
        else if (PlayerPrefs.GetInt("Envio") == 1)
        {
            
            ModePanel.SetActive(false);
            SnowLevelPanel.SetActive(true);
            PlayerPrefs.SetInt("Mode", 1);
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.DestroyAllAds();
            AdsManager.Instance.ShowSmartBannerAtTop();

        }
        else if (PlayerPrefs.GetInt("Envio") == 2)
        {
            ModePanel.SetActive(false);
            RockyLevelPanel.SetActive(true);
            PlayerPrefs.SetInt("Mode", 1);
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.DestroyAllAds();
            AdsManager.Instance.ShowSmartBannerAtTop();

        }
    }

    /// <summary>
    /// Same steps as OnClickEasy, with Mode 2.
    /// </summary>
    public void OnClickHard()
    {
        if (PlayerPrefs.GetInt("Envio") == 0)
        {
            
            ModePanel.SetActive(false);
            JungleLevelPanel.SetActive(true);
            PlayerPrefs.SetInt("Mode", 2);
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.DestroyAllAds();
            AdsManager.Instance.ShowSmartBannerAtTop();

        }
        else if (PlayerPrefs.GetInt("Envio") == 1)
        {
            
            ModePanel.SetActive(false);
            SnowLevelPanel.SetActive(true);
            PlayerPrefs.SetInt("Mode", 2);
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.DestroyAllAds();
            AdsManager.Instance.ShowSmartBannerAtTop();

        }
        else if (PlayerPrefs.GetInt("Envio") == 2)
        {
            ModePanel.SetActive(false);
            RockyLevelPanel.SetActive(true);
            PlayerPrefs.SetInt("Mode", 2);
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.DestroyAllAds();
            AdsManager.Instance.ShowSmartBannerAtTop();

        }
    }

    /// <summary>
    /// CheckPlayer records the active train model in the Train pref before the environment panel
    /// opens. It relies on Find, which only returns active objects.
    /// </summary>
    public void OnTrainSelectbutton()
    {
        TrainSelectionPanel.SetActive(false);
        EnvioPanel.SetActive(true);
        CheckPlayer();
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.EnvironmentSelectionAd();
    }

    /// <summary>
    /// Entry point of the selection chain from the main panel.
    /// </summary>
    public void OnClicPlay()
    {
        MainPanel.SetActive(false);
        TrainSelectionPanel.SetActive(true);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.EnvironmentSelectionAd();

    }

    /// <summary>
    /// Each back button reverses one forward step by swapping the two panels involved.
    /// </summary>
    public void OnClickBackLevel()
    {
        ModePanel.SetActive(true);
        JungleLevelPanel.SetActive(false);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.PausePanelAd();

    }

    /// <summary>
    /// Also hides the jungle list, so the mode panel is not covered by a leftover level list.
    /// </summary>
    public void OnClickBackLevelSnow()
    {
        ModePanel.SetActive(true);
        SnowLevelPanel.SetActive(false);
        JungleLevelPanel.SetActive(false);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.PausePanelAd();

    }
    public void OnClickBackLevelRock()
    {
        ModePanel.SetActive(true);
        RockyLevelPanel.SetActive(false);
        JungleLevelPanel.SetActive(false);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.PausePanelAd();

    }
    public void OnClickBackModeSelect()
    {
        EnvioPanel.SetActive(true);
        ModePanel.SetActive(false);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.EnvironmentSelectionAd();
    }

    public void OnClickBackTrainSelection()
    {
        MainPanel.SetActive(true);
        TrainSelectionPanel.SetActive(false);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.QuitPanelAd();
    }

    public void OnClickBackEnvio()
    {
        TrainSelectionPanel.SetActive(true);
        EnvioPanel.SetActive(false);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.EnvironmentSelectionAd();
    }

    /// <summary>
    /// Level is written before the coroutine starts, so PlayUI.Awake reads it in the new scene.
    /// There is one handler per environment because each coroutine loads a different scene: jungle
    /// loads GamePlay, rocky loads RockyScene and snow loads SnowScene.
    /// </summary>
    public void OnLevelSelect(int level)
    {
        PlayerPrefs.SetInt("Level", level);
        StartCoroutine("Loadding");

    }
    /// <summary>
    /// Keeps the loading panel up for 7 seconds of scaled time, then shows an interstitial and
    /// loads the jungle scene.
    /// </summary>
    IEnumerator Loadding()
    {
        LoadingPanel.SetActive(true);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.GameLoadingAd();
        yield return new WaitForSeconds(7f);
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.ShowInterstitial();
        SceneManager.LoadScene("GamePlay");
    }

    /// <summary>
    /// Rocky version of OnLevelSelect; the button passes the level number.
    /// </summary>
    public void OnLevelSelectRock(int level)
    {
        PlayerPrefs.SetInt("Level", level);
        StartCoroutine("LoaddingR");

    }
    IEnumerator LoaddingR()
    {
        LoadingPanel.SetActive(true);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.GameLoadingAd();
        yield return new WaitForSeconds(7f);
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.ShowInterstitial();
        SceneManager.LoadScene("RockyScene");
    }

    /// <summary>
    /// Snow version of OnLevelSelect.
    /// </summary>
    public void OnLevelSelectSnow(int level)
    {
        PlayerPrefs.SetInt("Level", level);
        StartCoroutine("LoaddingS");

    }
    IEnumerator LoaddingS()
    {
        LoadingPanel.SetActive(true);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.GameLoadingAd();
        yield return new WaitForSeconds(7f);
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.ShowInterstitial();
        SceneManager.LoadScene("SnowScene");
    }

    /// <summary>
    /// Exit first asks for confirmation; Application.Quit runs only from OnClickYes.
    /// </summary>
    public void onExit()
    {
        QuitPanel.SetActive(true);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.GameLoadingAd();

    }

    public void OnClickYes()
    {

        // Has no effect when running in the editor.
        Application.Quit();
    }

    public void OnClickNo()
    {
        QuitPanel.SetActive(false);
        MainPanel.SetActive(true);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.QuitPanelAd();
    }
    /// <summary>
    /// Each press moves the displayed train one step along a cycle: RedTrain to YellowTrainOld to
    /// YellowTrain to RedTrainLocked and back to RedTrain. The current model is the first named
    /// object Find reports active, checked in this order. The two yellow models are gated by the
    /// Youtube and Rate prefs, and the locked red model shows the coming-soon panel with no select
    /// button.
    /// </summary>
    public void OnTrainSelect()
    {

        if (GameObject.Find("RedTrain"))
        {
            
                YellowTrainOld.SetActive(true);
                RedTrain.SetActive(false);
                YellowTrain.SetActive(false);
                // While Youtube is 0, the old yellow train can't be selected. Once it is 1,
                // SelectButton is left as it was.
                if(PlayerPrefs.GetInt("Youtube")==0)
                {
                    SelectButton.SetActive(false);
                YoutubeButton.SetActive(true);
                YoutubePanel.SetActive(true);
                }
            

        }
        else if (GameObject.Find("YellowTrainOld"))
        {
            
               
                YellowTrain.SetActive(true);
                YellowTrainOld.SetActive(false);
                RedTrain.SetActive(false);
            // Rate is still 0: hide the subscribe prompt and replace the select button with the
            // rate prompt.
            if(PlayerPrefs.GetInt("Rate")==0)
                {
                    YoutubeButton.SetActive(false);
                YoutubePanel.SetActive(false);
                    SelectButton.SetActive(false);
                    RateButton.SetActive(true);
                                     RatePanel.SetActive(true);
                }
            // Rated already: the subscribe prompt of the old yellow train goes and the yellow
            // train can be selected.
            else
            {
                YoutubeButton.SetActive(false);
                YoutubePanel.SetActive(false);
                SelectButton.SetActive(true);
            }

            
            
        }
        else if (GameObject.Find("YellowTrain"))
        {
            
                // The locked red model comes next; this step never offers selection.
                YellowTrain.SetActive(false);
                YellowTrainOld.SetActive(false);
                RedTrain.SetActive(false);
                RedTrainLocked.SetActive(true);
                SelectButton.SetActive(false);
            RateButton.SetActive(false);
            RatePanel.SetActive(false);
               
                ComingSoonPanel.SetActive(true);
        

        }
        else if (GameObject.Find("RedTrainLocked"))
        {
            
                // Back to the selectable red train; this also clears the rate and coming-soon
                // prompts left by earlier steps.
                YellowTrain.SetActive(false);
                YellowTrainOld.SetActive(false);
                RedTrain.SetActive(true);
                RedTrainLocked.SetActive(false);
                SelectButton.SetActive(true);
            RateButton.SetActive(false);
            RatePanel.SetActive(false);
                
                ComingSoonPanel.SetActive(false);
           

        }
    }
    public void OnYoutubeChannelsubscribe()
    {
        // Hidden, not destroyed, because OnTrainSelect still sets these fields active or inactive.
        YoutubePanel.SetActive(false);
        YoutubeButton.SetActive(false);
        // PlayerPrefs persists between sessions, so setting 1 here makes OnTrainSelect skip the
        // subscribe prompt on every later visit.
        PlayerPrefs.SetInt("Youtube", 1);
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID?sub_confirmation=1");
        SelectButton.SetActive(true);
    }
    public void OnFiveStarRate()
    {
        RateButton.SetActive(false);
        RatePanel.SetActive(false);
        // With Rate at 1, the yellow train can be selected without the rate prompt from then on.
        PlayerPrefs.SetInt("Rate", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.train.game");
        SelectButton.SetActive(true);
        
    }
    /// <summary>
    /// Maps the active model to Train (0 red, 1 old yellow, 2 yellow), the same codes
    /// PlayUI.PlayerCheck reads. Comparing to true uses Unity's object-to-bool conversion. If only
    /// RedTrainLocked is active, no branch matches and Train keeps its earlier value.
    /// </summary>
    void CheckPlayer()
    {
        if (GameObject.Find("RedTrain") == true)
        {
            PlayerPrefs.SetInt("Train", 0);
            print("RedTrainInGame");
            Debug.Log(PlayerPrefs.GetInt("Train"));
        }
        else if (GameObject.Find("YellowTrainOld") == true)
        {
            PlayerPrefs.SetInt("Train", 1);
            print("yellowoldTrainInGame");
            Debug.Log(PlayerPrefs.GetInt("Train"));
        }
        else if (GameObject.Find("YellowTrain") == true)
        {
            PlayerPrefs.SetInt("Train", 2);
            print("yellowTrainInGame");
            Debug.Log(PlayerPrefs.GetInt("Train"));
        }
    }

    /// <summary>
    /// Each of these three handlers only opens an external page through Application.OpenURL; no
    /// menu state changes.
    /// </summary>
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.train.game");
    }
    public void PlayNow()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.drive.game");
    }
    public void MoreUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio");
    }

    public void OnClickSettings()
    {
        MainPanel.SetActive(false);
        SettingPanel.SetActive(true);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.EnvironmentSelectionAd();
    }
    public void OnClickSettingsClose()
    {
        MainPanel.SetActive(true);
        SettingPanel.SetActive(false);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.QuitPanelAd();
    }
    /// <summary>
    /// OnClickGotIt returns from help to the main panel, the same screen Awake shows after a home
    /// return.
    /// </summary>
    public void OnClickHelp()
    {
        HelpPanel.SetActive(true);
        MainPanel.SetActive(false);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.DestroyAllAds();
    }
    public void OnClickGotIt()
    {
        HelpPanel.SetActive(false);
        MainPanel.SetActive(true);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.QuitPanelAd();
    }
}
