/*
 * Keeps the music toggle button's sprite and the "Music" pref in step. On the first launch it
 * turns music on, and after each change it asks Menu.instance to enable or disable the background
 * audio.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicOnOff : MonoBehaviour
{
  public Sprite onTexture;
  public Sprite OffTexture;

  void Awake()
  {
    FirstTimeMusicOn();
    CheckMusic();
  }

  void FirstTimeMusicOn()
  {
    // GetInt returns 0 for a missing key, so this branch runs only until the flag is saved as 1.
    if (PlayerPrefs.GetInt("OneTimeMusicCheck") == 0)
    {
      Debug.Log("MusicOn");
      PlayerPrefs.SetString("Music", "On");
      PlayerPrefs.SetInt("OneTimeMusicCheck", 1);
    }
  }

  void CheckMusic()
  {
    if (PlayerPrefs.GetString("Music") != "On")
    {
      GetComponent<Image>().sprite = OffTexture;
    }
    else
    {
      GetComponent<Image>().sprite = onTexture;
    }
    // Menu.instance is assigned in Menu.Start, so from Awake the audio source changes only if an
    // instance is already set.
    if (Menu.instance)
      Menu.instance.CheckBgMusic();
  }

  /// <summary>
  /// Flips the pref between "On" and "Off". CheckMusic then sets the sprite again and passes the
  /// new state to the menu's audio source.
  /// </summary>
  public void SwitchMusic()
  {
    if (PlayerPrefs.GetString("Music") != "On")
    {
      GetComponent<Image>().sprite = onTexture;
      PlayerPrefs.SetString("Music", "On");
    }
    else
    {
      GetComponent<Image>().sprite = OffTexture;
      PlayerPrefs.SetString("Music", "Off");
    }
    CheckMusic();
  }
}
