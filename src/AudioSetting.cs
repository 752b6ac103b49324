using UnityEngine;

public class AudioSetting : MonoBehaviour
{
    public static int background = 1;
    public static int soundEffects = 1;
    void Start()
    {
        // Volume stays muted while the saved values are read and is then always set back to 1.
        AudioListener.volume = 0;

        // A missing key reads as 0, so a fresh install loads both settings as off.
        soundEffects = PlayerPrefs.GetInt("sound");

        background = PlayerPrefs.GetInt("music");
        
        AudioListener.volume = 1;
    }

    public static int ToggleSaveSoundEffectsSettings()
	{
		// Flips the static and saves it under "sound", the key Start and the game read.
		PlayerPrefs.SetInt("sound", soundEffects = 1 - soundEffects);
		PlayerPrefs.Save();
		return PlayerPrefs.GetInt("sound");
	}

	public static int ToggleSaveBackgroundSoundSettings()
	{
		// Likewise for "music".
		PlayerPrefs.SetInt("music", background = 1 - background);
		PlayerPrefs.Save();		
		return PlayerPrefs.GetInt("music");	
	}
}
