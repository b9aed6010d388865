/*
 * Keeps the global audio pause in step with a saved preference and the sound button's sprite.
 * Awake applies the stored SoundOnOrOff value; a missing key reads as 0, so a first run starts
 * muted. The toggle flips the live pause state rather than the pref, then saves the result.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundOnOff : MonoBehaviour
    {

    public Sprite SoundOnSprite;
    public Sprite SoundOffSprite;

    public GameObject SoundButton;

    void Awake()
    {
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
