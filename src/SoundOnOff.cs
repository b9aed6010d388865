using UnityEngine;
using UnityEngine.UI;

public class SoundOnOff : MonoBehaviour
    {

    public Sprite SoundOnSprite;
    public Sprite SoundOffSprite;

    public GameObject SoundButton;

    /// <summary>
    /// Start runs after Awake and unconditionally unpauses the audio and shows the on sprite,
    /// overriding the saved state that Awake applied.
    /// </summary>
    void Start()
    {
        AudioListener.pause = false;
        SoundButton.GetComponent<Image>().sprite = SoundOnSprite;
    }

    void Awake()
    {
        // A missing key reads as 0, so the first launch starts with sound off.
        if (PlayerPrefs.GetInt("SoundOnOrOff") == 1)
        {
            AudioListener.pause = false;
            SoundButton.GetComponent<Image>().sprite = SoundOnSprite;

        }
        else
        {
            AudioListener.pause = true;
            SoundButton.GetComponent<Image>().sprite = SoundOffSprite;

        }
    }

    public void SoundOnOffSprite()
    {

        if (AudioListener.pause == true)
        {
            AudioListener.pause = false;
            PlayerPrefs.SetInt("SoundOnOrOff", 1);
            SoundButton.GetComponent<Image>().sprite = SoundOnSprite;
        }
        else
        {
            PlayerPrefs.SetInt("SoundOnOrOff", 0);
            AudioListener.pause = true;
            SoundButton.GetComponent<Image>().sprite = SoundOffSprite;
        }
    }
}
