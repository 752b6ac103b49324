/*
 * Acts as the audio gate for the menu and game. Every playback method checks the PlayerPrefs
 * "sound" key and plays only when it is 1. BgMusicCheck and soundCheck play or pause the
 * scene-assigned source arrays according to the "music" and "sound" keys. Start publishes the
 * static instance, applies the saved states, and caches this object's AudioSource for the boost
 * sound. One-off clips are played at the listener camera's position through
 * AudioSource.PlayClipAtPoint, which creates a temporary source for each call.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour
{
    public Camera audio_listner_camera;
    /// <summary>
    /// Music sources, switched by BgMusicCheck and PauseBgMusic. Null slots are skipped.
    /// </summary>
    public AudioSource[] awakeAudioSources;
    /// <summary>
    /// Effect sources, switched by soundCheck. Null slots are skipped.
    /// </summary>
    public AudioSource[] awakeSoundSources;
    public AudioClip buttonClickSound;
    public AudioClip buttonOneSound,buttonTwoSound,buttonThreeSound,buttonWhooshSound,buttonWrongWaySound,buttonStatAnimationSound,buttonNosPickUpSound;

    /// <summary>
    /// AudioSource on this GameObject, fetched in Start. The boost methods only change its volume
    /// and never start or stop it.
    /// </summary>
    AudioSource NosSound;

    public static PlaySound instance;

    // Use this for initialization
    private void Start()
    {
        // Other scripts reach this component through the static instance, which is set only once
        // this Start runs.
        instance = this;
        BgMusicCheck();
        soundCheck();
        // Restores the global listener volume to full.
        AudioListener.volume = 1f;
        NosSound = GetComponent<AudioSource>();
    }

    #region BG Music
    /// <summary>
    /// With loop set, it calls Play on the source's own clip, ignoring the clip and volume
    /// arguments. Whether that clip repeats depends on the source's loop setting. Without loop, it
    /// plays the given clip once, falls back to the source's clip, and plays nothing if both are
    /// null.
    /// </summary>
    public static void PlayEffect(AudioSource audioSrc, AudioClip clip = null, float volume = 1, bool loop = false)
    {
        if (PlayerPrefs.GetInt("sound").Equals(1))
        {
            if (loop)
            {
                audioSrc.Play();
            }
            else
            {
                if (clip)
                {
                    audioSrc.PlayOneShot(clip, volume);
                }
                else if (audioSrc.clip)
                {
                    audioSrc.PlayOneShot(audioSrc.clip, volume);
                }
            }
        }
    }

    /// <summary>
    /// Forwards every argument to PlayEffect, so passing loop true still ends in Play.
    /// </summary>
    public static void PlayOneShot(AudioSource audioSrc, AudioClip clip = null, float volume = 1, bool loop = false)
    {
        PlayEffect(audioSrc, clip, volume, loop);

    }

    /// <summary>
    /// Plays at an arbitrary world position rather than the listener camera. It is gated on the
    /// sound pref, and a null clip is ignored.
    /// </summary>
    public void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
    {
        if (PlayerPrefs.GetInt("sound").Equals(1))
        {
            if (clip)
            {
                AudioSource.PlayClipAtPoint(clip, position, volume);
            }
        }
    }

    /// <summary>
    /// Plays every non-null music source when "music" is 1. Any other value, including an unset
    /// key, pauses them.
    /// </summary>
    public void BgMusicCheck()
    {
        if (PlayerPrefs.GetInt("music").Equals(1))
        {
            for (int j = 0; j < this.awakeAudioSources.Length; j++)
            {
                if (this.awakeAudioSources[j])
                {
                    this.awakeAudioSources[j].Play();
                }
            }
        }
        else
        {
            for (int k = 0; k < this.awakeAudioSources.Length; k++)
            {
                if (this.awakeAudioSources[k])
                {
                    this.awakeAudioSources[k].Pause();
                }
            }
        }
    }

    /// <summary>
    /// Same rule for the effect sources, keyed on "sound".
    /// </summary>
    public void soundCheck()
    {
        if (PlayerPrefs.GetInt("sound").Equals(1))
        { 
            for (int j = 0; j < this.awakeSoundSources.Length; j++)
            {
                if (this.awakeSoundSources[j])
                {
                    this.awakeSoundSources[j].Play();
                }
            }
        }
        else
        {
            for (int k = 0; k < this.awakeSoundSources.Length; k++)
            {
                if (this.awakeSoundSources[k])
                {
                    this.awakeSoundSources[k].Pause();
                }
            }
        }
    }


    /// <summary>
    /// Pauses music without touching the pref, so a later BgMusicCheck plays it again if music is
    /// enabled.
    /// </summary>
    public void PauseBgMusic()
    {
        for (int k = 0; k < this.awakeAudioSources.Length; k++)
        {
            if (this.awakeAudioSources[k])
            {
                this.awakeAudioSources[k].Pause();
            }
        }
    }

 
    #endregion


    #region Button Audios

    /// <summary>
    /// Each button method follows this pattern. The warning is logged only while sound is on and
    /// the clip or camera is unassigned.
    /// </summary>
    public void PlayButtonSound()
    {
        if (PlayerPrefs.GetInt("sound").Equals(1))
        {
            if (buttonClickSound && audio_listner_camera)
            {
                AudioSource.PlayClipAtPoint(buttonClickSound, audio_listner_camera.transform.position, 1f);
            }
            else
            {
                Debug.LogWarning("Audio Clip Or AudioListner Missing!");
            }
        }
    }
    /// <summary>
    /// Same gate and fallback warning, using buttonOneSound.
    /// </summary>
    public void PlayOneSound()
    {
        if (PlayerPrefs.GetInt("sound").Equals(1))
        {
            if (buttonOneSound && audio_listner_camera)
            {
                AudioSource.PlayClipAtPoint(buttonOneSound, audio_listner_camera.transform.position, 1f);
            }
            else
            {
                Debug.LogWarning("Audio Clip Or AudioListner Missing!");
            }
        }
    }
    public void PlayTwoSound()
    {
        if (PlayerPrefs.GetInt("sound").Equals(1))
        {
            if (buttonTwoSound && audio_listner_camera)
            {
                AudioSource.PlayClipAtPoint(buttonTwoSound, audio_listner_camera.transform.position, 1f);
            }
            else
            {
                Debug.LogWarning("Audio Clip Or AudioListner Missing!");
            }
        }
    }
    /// <summary>
    /// Same pattern, using buttonThreeSound.
    /// </summary>
    public void PlayThreeSound()
    {
        if (PlayerPrefs.GetInt("sound").Equals(1))
        {
            if (buttonThreeSound && audio_listner_camera)
            {
                AudioSource.PlayClipAtPoint(buttonThreeSound, audio_listner_camera.transform.position, 1f);
            }
            else
            {
                Debug.LogWarning("Audio Clip Or AudioListner Missing!");
            }
        }
    }
    public void PlayWhooshSound()
    {
        if (PlayerPrefs.GetInt("sound").Equals(1))
        {
            if (buttonWhooshSound && audio_listner_camera)
            {
                AudioSource.PlayClipAtPoint(buttonWhooshSound, audio_listner_camera.transform.position, 1f);
            }
            else
            {
                Debug.LogWarning("Audio Clip Or AudioListner Missing!");
            }
        }
    }
    /// <summary>
    /// Same pattern, using buttonWrongWaySound.
    /// </summary>
    public void PlayWrongWaySound()
    {
        if (PlayerPrefs.GetInt("sound").Equals(1))
        {
            if (buttonWrongWaySound && audio_listner_camera)
            {
                AudioSource.PlayClipAtPoint(buttonWrongWaySound, audio_listner_camera.transform.position, 1f);
            }
            else
            {
                Debug.LogWarning("Audio Clip Or AudioListner Missing!");
            }
        }
    }
    public void PlayStatAnimationSound()
    {
        if (PlayerPrefs.GetInt("sound").Equals(1))
        {
            if (buttonStatAnimationSound && audio_listner_camera)
            {
                AudioSource.PlayClipAtPoint(buttonStatAnimationSound, audio_listner_camera.transform.position, 1f);
            }
            else
            {
                Debug.LogWarning("Audio Clip Or AudioListner Missing!");
            }
        }
    }
    /// <summary>
    /// Same pattern, using buttonNosPickUpSound.
    /// </summary>
    public void PlayNosPicUpSound()
    {
        if (PlayerPrefs.GetInt("sound").Equals(1))
        {
            if (buttonNosPickUpSound && audio_listner_camera)
            {
                AudioSource.PlayClipAtPoint(buttonNosPickUpSound, audio_listner_camera.transform.position, 1f);
            }
            else
            {
                Debug.LogWarning("Audio Clip Or AudioListner Missing!");
            }
        }
    }
  
    #endregion

    /// <summary>
    /// Without braces, the if covers only the volume assignment. Volume is raised to 1 only while
    /// sound is on.
    /// </summary>
    public void play_boost_sound()
    {
        if (PlayerPrefs.GetInt("sound").Equals(1))
        NosSound.volume = 1;
    }

    /// <summary>
    /// Mutes the boost source regardless of the sound pref.
    /// </summary>
    public void off_boost_sound()
    {
        NosSound.volume = 0;

    }


}
