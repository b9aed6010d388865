/*
 * Runs the gameplay HUD. On load it activates the level picked in the menu, shows the stored train
 * model and starts a countdown whose length comes from the stored difficulty. TimeLeft ticks once
 * per scaled second and fails the level at zero; pause stops it and resume starts a fresh one. The
 * level-end buttons retry the current scene, return to the menu with IsNextLevel set, or go home
 * through the loading scene with IsHome set. Both flags are static, so LevelSelection can read
 * them after the scene change.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayUI : MonoBehaviour
{
    public GameObject LevelCompletePanel;
    public GameObject LevelPausePanel;
    public GameObject LevelFailedPanel;
    public GameObject Canvas;
    /// <summary>
    /// Static, so the value crosses scene loads; LevelSelection.Awake reads and clears it.
    /// </summary>
    public static bool IsHome;
    public static bool IsNextLevel = false;

    public GameObject YellowTrainOld;
    public GameObject RedTrain;
    public GameObject YellowTrain;


    public GameObject[] Levels;

    /// <summary>
    /// Seconds remaining. It stays 0 when Level or Mode matches no branch, so the first tick takes
    /// it to -1 and fails the level.
    /// </summary>
    private int time;
    public Text TimeText;

    void Awake()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;

        // Started by name so OnPauseButton can stop it with the same string.
        StartCoroutine("TimeLeft");

        if (PlayerPrefs.GetInt("Level") == 1)
        {
            Levels[0].SetActive(true);
            PlayerCheck();
            // Modes 0, 1 and 2 give 180, 150 and 140 seconds; 180 shows 02:59 after the first
            // tick.
            if (PlayerPrefs.GetInt("Mode") == 0)
                time = 180;
            else if (PlayerPrefs.GetInt("Mode") == 1)
                time = 150;
            else if (PlayerPrefs.GetInt("Mode") == 2)
                time = 140;

        }
        if (PlayerPrefs.GetInt("Level") == 2)
        {
            Levels[1].SetActive(true);
            PlayerCheck();
            if (PlayerPrefs.GetInt("Mode") == 0)
                time = 180;
            else if (PlayerPrefs.GetInt("Mode") == 1)
                time = 150;
            else if (PlayerPrefs.GetInt("Mode") == 2)
                time = 140;

        }
        if (PlayerPrefs.GetInt("Level") == 3)
        {
            Levels[2].SetActive(true);
            PlayerCheck();
            if (PlayerPrefs.GetInt("Mode") == 0)
                time = 180;
            else if (PlayerPrefs.GetInt("Mode") == 1)
                time = 150;
            else if (PlayerPrefs.GetInt("Mode") == 2)
                time = 140;

        }

    }

    IEnumerator TimeLeft()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            // A completed or failed level ends the countdown, so it can no longer fail.
            if (LevelCompletePanel.activeSelf || LevelFailedPanel.activeSelf)
                yield break;
            time--;
            // Integer division and remainder split the count: 149 gives 2 and 29, shown as 02:29.
            string minutes = Mathf.Floor(time / 60).ToString("00");
            string seconds = Mathf.Floor(time % 60).ToString("00");
            TimeText.text = minutes + ":" + seconds;

            // At zero the level fails once and the countdown ends.
            if (time <= 0)
            {
                // This tiny scale stops play in practice while staying above zero.
                Time.timeScale = 0.001f;
                AdsManager.Instance.DestroyAllAds();
                AdsManager.Instance.HideBanner();
                AdsManager.Instance.FailPanelAd();
                AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp();
                
                LevelFailedPanel.SetActive(true);
                AudioListener.volume = 1;
                yield break;
            }
        }
    }
    void PlayerCheck()
    {
        if (PlayerPrefs.GetInt("Train") == 0)
        {

            RedTrain.SetActive(true);
            YellowTrainOld.SetActive(false);
            YellowTrain.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Train") == 1)
        {
            YellowTrainOld.SetActive(true);
            RedTrain.SetActive(false);
            YellowTrain.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Train") == 2)
        {
            YellowTrain.SetActive(true);
            RedTrain.SetActive(false);
            YellowTrainOld.SetActive(false);
        }

    }

    /// <summary>
    /// Loads MainMenu directly; IsNextLevel makes LevelSelection open the level list again.
    /// </summary>
    public void OnClickNext()
    {
        PlayUI.IsNextLevel=true;
        AdsManager.Instance.DestroyAllAds();
        SceneManager.LoadScene("MainMenu");
    }

    

    /// <summary>
    /// Retry reloads the scene by name; the new scene's Awake resets the time scale and volume.
    /// </summary>
    public void OnRetryButtonJungle()
    {
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.GamePlayAd();
        SceneManager.LoadScene("GamePlay");
    }
    public void OnRetryButtonSnow()
    {
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.GamePlayAd();
        SceneManager.LoadScene("SnowScene");
    }
    public void OnRetryButtonRock()
    {
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.GamePlayAd();
        SceneManager.LoadScene("RockyScene");
    }


    public void OnPauseButton()
    {
        // Without this stop, the suspended TimeLeft would stay alive. Resume would then start a
        // second one beside it, and the clock would tick twice per second.
        StopCoroutine("TimeLeft");
        Time.timeScale = 0;
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.FailPanelAd();
        AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();
        LevelPausePanel.SetActive(true);
        // FindChild looks up the HUD by name, so a child named PlayUI must exist under Canvas.
        Canvas.transform.FindChild("PlayUI").gameObject.SetActive(false);
        AudioListener.volume = 0;
    }

    public void OnResumeButton()
    {
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.GamePlayAd();
        StartCoroutine("TimeLeft");
        LevelPausePanel.SetActive(false);
        Canvas.transform.FindChild("PlayUI").gameObject.SetActive(true);
        Time.timeScale = 1;
        AudioListener.volume = 1;
    }

    /// <summary>
    /// Goes through the Loading scene, which loads MainMenu after 8 seconds; IsHome then makes the
    /// menu skip the help panel.
    /// </summary>
    public void OnHomeButton()
    {
        PlayUI.IsHome = true;
        AdsManager.Instance.DestroyAllAds();
        SceneManager.LoadScene("Loading");

    }
}
