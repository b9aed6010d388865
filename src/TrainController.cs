using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Drives braking, passenger pickup, barriers and level end from triggers; insta points at the most
/// recently started instance.
/// </summary>
public class TrainController : MonoBehaviour
{
    public static TrainController insta; // singleTon Instance
    public bool stopTrain;               // use for Stop Train
    public bool stopitHere;              // use for Stop Train Controller on Stoppers
    public bool StopitHereOnBrake;       // use for Stop Train On Brake Hold
    public GameObject ShowHand;          // use for Show Hand While where we have to Stop Train
    public GameObject HeadLight;         // use for Light on Train
    public bool PressingBrake;           // use for Check Player Pressing Brake or not
    public bool NowMove;                 // use for Check Player that it Should Move Train forward From a particular stopper Position
    float stopCounter = 0;               // use for stopCounter Value
    float trcounter = 0;                 // use for this No Use Now
    bool nowmoveTrain;                   // use for Check Train is Again Moving after Stop
    float passPickTimer = 0;             // use for Time to Again Move Train forward
    /// <summary>
    /// Static, so it survives scene reloads; it counts stoppers braked at, and stops one to three
    /// each move different citizens.
    /// </summary>
    static int stopCount = 0;            // use for Check Train has More Stoppers

    bool headligh = false;               // use for Checking Headlight EnableD Or Disabled 
    public GameObject[] citizenO;        // use for citizen Object Array
    public Button StopButton;            // use for Brake Button 
    public GameObject LevelCompletePanel;// use for Level Completed Panel
    public GameObject MainCanvas;        // use for Main Canvas
    public GameObject LevelFailedPanel;  // use for Level Failed Panel
    public GameObject Player;            // use for Player Gameobject

    public GameObject Camera;            // use for Disabling Camera On Button
    public Button CamButton;            // use for Disabling Camera Button
      bool IsCamOn;
    void Start()
    {
        // Time.timeScale carries over between scenes, so a level entered while time was stopped
        // would otherwise stay frozen.
        Time.timeScale = 1;          // Sets Time to One in Start 
        AdsManager.Instance.GamePlayAd(); // Play Gameplay Ad Using AdsManager Script
        insta = this;                // Singleton Instance
        StopButton.onClick.AddListener(BrakePress);         // Add BreakPress function onClick

        CamButton.onClick.AddListener(OnClickCamButton);         // Add OnClickCamButton function onClick

        HeadLight.SetActive(false);           // Disable HeadLight at Game Start
        // Without this reset a restarted level would continue the previous attempt's stop count.
        stopCount = 0;                        // Set stopCount to 0
    }

    



    public void OnClickCamButton()
    {
        // IsCamOn starts false whatever Camera's state in the scene, so the first click always
        // enables it.
        if(IsCamOn == false)
        {
            Camera.SetActive(true);  // Enable Camera
            IsCamOn = true;
        }
       else
        {
            Camera.SetActive(false);
            IsCamOn = false;        // Again Disable flag
        }
         
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "trainstop")
        {
            ShowHand.SetActive(true);
            // Disabled so each trainstop shows the hand only on the first entry.
            other.gameObject.GetComponent<Collider>().enabled = false;
        }


        if (other.gameObject.tag == "EndPoint")   // TAg for Completeion of the Level
        {


            // Advances only when finishing the highest unlocked level: Level 3 with MissionCheck 3
            // makes it 4, and replaying Level 2 then leaves it at 4. Level 1 is always unlocked, so
            // an unset MissionCheck, which reads as 0, counts as 1.
            if (Mathf.Max(PlayerPrefs.GetInt("MissionCheck"), 1) == PlayerPrefs.GetInt("Level"))
            {
                PlayerPrefs.SetInt("MissionCheck", PlayerPrefs.GetInt("Level") + 1);
            }

            StartCoroutine("Complete");
        }


        if (other.gameObject.tag == "Barrier")          // TAg for Current Level Opening Barrier
        {

            // The scene must hold an object named "BArrier1" whose child "Signal Arm" has an
            // Animator.
            GameObject.Find("BArrier1").transform.FindChild("Signal Arm").GetComponent<Animator>().enabled = true;

            if (PlayerPrefs.GetInt("Level") == 2)
            {
                // Level 2 only: starts the animated green train's Animator; Barrier2 later
                // activates that same object.
                GameObject.Find("Levels").transform.FindChild("Level2").FindChild("AnimatedGreenTrainLevel2").GetComponent<Animator>().enabled = true;
            }

        }

        if (other.gameObject.tag == "Barrier2")          // TAg for Current Level Opening Barrier
        {

            GameObject.Find("BArrier2").transform.FindChild("Signal Arm").GetComponent<Animator>().enabled = true;


            if (PlayerPrefs.GetInt("Level") == 2)
            {
                GameObject.Find("Levels").transform.FindChild("Level2").FindChild("AnimatedGreenTrainLevel2").gameObject.SetActive(true);
            }

        }

        // The four fail tags repeat the same steps: normal time, ads reset, then the failed panel.
        // Keep them matching.
        if (other.gameObject.tag == "Collider")  // Collider For IF CollIdes Level Fails
        {
            Time.timeScale = 1;
            AdsManager.Instance.DestroyAllAds();
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.FailPanelAd();
            AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp();
            LevelFailedPanel.SetActive(true);
        }

        if (other.gameObject.tag == "BarrierCollider")   // Collider For IF CollIdes Level Fails
        {
            Time.timeScale = 1;
            AdsManager.Instance.DestroyAllAds();
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.FailPanelAd();
            AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp();
            LevelFailedPanel.SetActive(true);
        }


        if (other.gameObject.tag == "OpenWay")  // Tag for Opening Way Compled When Train Reaches it
        {
            // FindGameObjectWithTag returns a single match, so only one Stopper animator starts
            // per trigger.
            GameObject.FindGameObjectWithTag("Stopper").GetComponent<Animator>().enabled = true;
        }

        if (other.gameObject.tag == "SnowTrainMove")  // Tag for Enable TrainSnow Animated
        {
            GameObject.FindGameObjectWithTag("GreenTrainSnowAnimated").GetComponent<Animator>().enabled = true;
        }

        if (other.gameObject.tag == "GreenTrainSnowAnimated")  // Level Fails when Train collides with the Animated Train
        {
            Time.timeScale = 1;
            AdsManager.Instance.DestroyAllAds();
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.FailPanelAd();
            AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp();
            LevelFailedPanel.SetActive(true);
        }



        if (other.gameObject.tag == "car")   // Collider For IF CollIdes Level Fails
        {
            Time.timeScale = 1;
            AdsManager.Instance.DestroyAllAds();
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.FailPanelAd();
            AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp();
            LevelFailedPanel.SetActive(true);
        }




    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "stophere")  // Stoppers in Levels
        {
            // stopTrain is set only after the brake delay in Update, so the brake must take effect
            // while the train is inside the stophere volume.
            if (stopTrain)
            {
                stopitHere = true;
                nowmoveTrain = true;
                // Counts once per stopper, because that stopper's collider is disabled below.
                stopCount = stopCount + 1;

                if (stopCount == 1)               // FIrst Time Stops 
                {
                    // citizenO needs at least two entries here and four by the second stop; stops
                    // after the third change no citizens.
                    citizenO[0].GetComponent<civilianWAlk>().enabled = true;
                    citizenO[1].GetComponent<civilianWAlk>().enabled = true;
                }
                else if (stopCount == 2)                     // Second Time Stops
                {
                    citizenO[0].SetActive(true);
                    citizenO[1].SetActive(true);

                    citizenO[0].GetComponent<civilianWalktoStop>().enabled = true;
                    citizenO[1].GetComponent<civilianWalktoStop>().enabled = true;


                    citizenO[2].GetComponent<civilianWAlk>().enabled = true;
                    citizenO[3].GetComponent<civilianWAlk>().enabled = true;
                }

                else if (stopCount == 3)      // Third Time Stops
                {
                    citizenO[2].SetActive(true);
                    citizenO[3].SetActive(true);
                    citizenO[2].GetComponent<civilianWalktoStop>().enabled = true;
                    citizenO[3].GetComponent<civilianWalktoStop>().enabled = true;
                }

                ShowHand.SetActive(false);      // Disable Hand
                StartCoroutine(HideHand());
                other.gameObject.GetComponent<Collider>().enabled = false;  // Disable Again all Colliders
            }
        }
    }




    /// <summary>
    /// Hides the hand after 4 seconds of scaled time.
    /// </summary>
    IEnumerator HideHand()
    {
        yield return new WaitForSeconds(4.0f);
        ShowHand.SetActive(false);
    }

    IEnumerator Complete()  //  Timer for Level Coplete Panel Show
    {

        // WaitForSeconds uses scaled time, so the panel appears only while timeScale is above 0.
        yield return new WaitForSeconds(0.5f);
        Time.timeScale = 1;
        AdsManager.Instance.DestroyAllAds();
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.FailPanelAd();
        AdsManager.Instance.CompleteAd_Unity_Admob_Applovin_StartAppIntertitial();
        LevelCompletePanel.SetActive(true);

        // AudioListener.volume is global, so full volume returns once the panel opens.
        AudioListener.volume = 1;

    }

    public void BrakePress()   // Call onClick
    {
        // Only records the press; Update turns it into stopTrain after a short delay.
        PressingBrake = true;
    }

    public void HeadLights()    // call on Button Click For Setting HeadLights
    {
        if (!headligh)
        {
            HeadLight.SetActive(true);
        }
        else
        {
            HeadLight.SetActive(false);
        }
        // headligh mirrors HeadLight, which Start disables, so both begin off.
        headligh = !headligh;
    }


    void Update()
    {
        if (PressingBrake) // PresingBrake Flag stopCounter Timer to Stop Train
        {
            stopCounter = stopCounter + Time.deltaTime;

            // At least 0.1 s of scaled time must build up, for example 6 to 7 frames at 60 fps.
            if (stopCounter > 0.1f)
            {
                stopTrain = true;
                PressingBrake = false;
                stopCounter = 0;
            }
        }

        if (nowmoveTrain)         // If flag nowmoveTrain Then Again Move train 
        {
            passPickTimer = passPickTimer + Time.deltaTime;

            // The train stays stopped for 7 s of scaled time at each stopper before the flags
            // clear.
            if (passPickTimer > 7.0f)             // passPickTimer to Again move Train
            {
                // This class clears stopTrain only here, so braking outside a stopper leaves it
                // set until a later stopper's hold ends.
                stopTrain = false;
                stopitHere = false;
                passPickTimer = 0;

                nowmoveTrain = false;
            }
        }
    }
}
