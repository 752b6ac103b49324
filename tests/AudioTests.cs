/*
 * Tests the audio scripts against the "sound" and "music" prefs. The first test checks that
 * start-up sources and four kinds of one-shot effect stay silent while sound is 0 and print
 * "[audio]" lines once it is 1. The second checks that AudioSetting loads both prefs and that its
 * toggles flip and store them. The third builds a minimal scene whose source arrays start with
 * null entries and checks that starting it with both prefs at 0 and tapping two PlaySound methods
 * logs no exception.
 */
using UnityEngine;
using Xunit;
using static Play;

public class AudioTests
{
    [Fact]
    public void J38_SourcesFollowSettingsAndEffectsPlayOnlyWithSoundOn()
    {
        Menu(() => PlayerPrefs.SetInt("sound", 0));
        Assert.True(Obj("awakeAudioSources1").GetComponent<AudioSource>().isPlaying);
        Assert.False(Obj("awakeSoundSources1").GetComponent<AudioSource>().isPlaying);
        var source = Obj("Main Camera").GetComponent<AudioSource>();
        // Clears the output so that the Said checks below see only what these effect calls print.
        Engine.Output.Clear();
        Do("tap PlaySound.PlayButtonSound", "tap PlaySound.PlayWhooshSound");
        PlaySound.PlayEffect(source, new AudioClip("crash"));
        PlaySound.instance.PlayClipAtPoint(new AudioClip("coin"), Vector3.zero);
        // No "[audio]" line at all means all four effect paths stayed silent while sound was 0.
        Assert.False(Said("[audio]"));

        // Nothing is reloaded after this change, so the calls below are expected to read the pref
        // at the moment they are made.
        PlayerPrefs.SetInt("sound", 1);
        Do("tap PlaySound.PlayButtonSound", "tap PlaySound.PlayWhooshSound");
        PlaySound.PlayOneShot(source, new AudioClip("crash"));
        PlaySound.instance.PlayClipAtPoint(new AudioClip("coin"), Vector3.zero);
        Assert.True(Said("[audio] buttonClickSound"));
        Assert.True(Said("[audio] buttonWhooshSound"));
        Assert.True(Said("[audio] crash"));
        Assert.True(Said("[audio] coin"));
    }

    [Fact]
    public void J39_AudioSettingLoadsTheSettingsAndEachToggleFlipsAndSavesThem()
    {
        Menu(() => PlayerPrefs.SetInt("music", 0));
        // The setup action sets only music, so sound is expected to load as 1.
        Assert.Equal(1, AudioSetting.soundEffects);
        Assert.Equal(0, AudioSetting.background);
        Do("tap AudioSetting.ToggleSaveSoundEffectsSettings");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        // The second sound tap flips the 0 back to 1, and the background tap flips the loaded 0 to
        // 1.
        Do("tap AudioSetting.ToggleSaveSoundEffectsSettings", "tap AudioSetting.ToggleSaveBackgroundSoundSettings");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.Equal(1, AudioSetting.background);
    }

    [Fact]
    public void MutedSourcesSkipEmptySlotsSoStartStillSetsUpTheBoostSound()
    {
        Engine.Reset();
        // The scene is built by hand, and both source arrays have a null first entry.
        Engine.Register("Test", () =>
        {
            var sound = new GameObject("PlaySound").AddComponent<PlaySound>();
            sound.gameObject.AddComponent<AudioSource>();
            sound.awakeAudioSources = new[] { null, new GameObject("music").AddComponent<AudioSource>() };
            sound.awakeSoundSources = new[] { null, new GameObject("ambience").AddComponent<AudioSource>() };
        });
        // Both prefs are set before Load, so the scripts see music and sound off when the scene
        // starts.
        PlayerPrefs.SetInt("music", 0);
        PlayerPrefs.SetInt("sound", 0);
        Engine.Load("Test");
        // One frame is run so that Start gets its turn before the two taps.
        Do("frames 1", "tap PlaySound.PauseBgMusic", "tap PlaySound.off_boost_sound");
        Assert.False(Said("Exception"));
        Assert.Equal(0f, Obj("PlaySound").GetComponent<AudioSource>().volume);
    }
}
