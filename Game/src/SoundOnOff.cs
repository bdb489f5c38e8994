/*
 * Keeps a sound on/off preference in PlayerPrefs and shows it on this object's Image. On first run
 * it sets sound to On, Awake picks the matching sprite, and SwitchSound flips both the stored
 * string and the sprite. PopUpManager reads the same Sound key.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundOnOff : MonoBehaviour {

    public Sprite onTexture;
    public Sprite OffTexture;

    // Use this for initialization
    void Awake () {
        FirstTimeSoundOn();
        CheckSound();
	}


    void FirstTimeSoundOn()
    {
        // GetInt returns 0 when the key is absent, so this runs only on first launch and then sets
        // the flag to 1.
        if (PlayerPrefs.GetInt("OneTimeSoundCheck") == 0)
        {
            Debug.Log("SoundOn");
            PlayerPrefs.SetString("Sound", "On");
            PlayerPrefs.SetInt("OneTimeSoundCheck", 1);

        }
    }

   
    void CheckSound()
    {
        // Anything other than the exact string On, including a missing key, shows the off sprite.
        if (PlayerPrefs.GetString ("Sound") != "On") {
			GetComponent<Image> ().sprite = OffTexture;
		} else {
			GetComponent<Image> ().sprite = onTexture;
		}
	}


    /// <summary>
    /// Toggles between On and Off; a missing or unexpected value counts as off, so it becomes On.
    /// </summary>
    public void SwitchSound()
    {
        if (PlayerPrefs.GetString("Sound") != "On")
        {
            GetComponent<Image>().sprite = onTexture;
            Debug.Log("On");
            PlayerPrefs.SetString("Sound", "On");

        }
        else
        {
            GetComponent<Image>().sprite = OffTexture;
            PlayerPrefs.SetString("Sound", "Off");
            Debug.Log("Off");
        }
    }

}
