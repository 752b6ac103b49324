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
		// Saves the flipped value under "SFX", a different key from the "sound" read in Start, and
		// leaves the static field unchanged.
		PlayerPrefs.SetInt("SFX", 1 - soundEffects);
		PlayerPrefs.Save();
		return PlayerPrefs.GetInt("SFX");
	}

	public static int ToggleSaveBackgroundSoundSettings()
	{
		// Likewise writes "BackgroundSound", while Start reads "music".
		PlayerPrefs.SetInt("BackgroundSound", 1 - background);
		PlayerPrefs.Save();		
		return PlayerPrefs.GetInt("BackgroundSound");	
	}
}
