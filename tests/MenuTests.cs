/*
 * Checks the Loading and Menu scenes through Menu_Manager: the defaults a first launch seeds, the
 * menu icons and banner ad, the click lock on Play, the quit dialog, the settings panel and the
 * outside links. Results are read from object activity, from PlayerPrefs and from the engine
 * output lines that Said searches.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void J1_LoadingFillsItsSliderThenOpensTheMenuWithDefaults()
    {
        Open("Loading");
        Do("frames 48");
        // After 48 frames the slider is half full, checked to two decimals. One second later the
        // Menu scene has loaded and the defaults are in prefs.
        Assert.Equal(0.5f, Obj("loading_slider").GetComponent<UnityEngine.UI.Slider>().value, 2);
        Do("wait 1");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        Assert.Equal(1, PlayerPrefs.GetInt("All_Cars1"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.Equal("false", PlayerPrefs.GetString("Remove_ads"));
    }

    [Fact]
    public void J2_MenuIconsFollowSettingsAndTheBannerShowsUnlessAdsAreRemoved()
    {
        // The seed runs before the scene starts, so the menu reads music as off when it sets its
        // icons.
        Menu(() => PlayerPrefs.SetInt("music", 0));
        Assert.False(On("musicOn"));
        Assert.True(On("musicOff"));
        Assert.True(On("soundOn"));
        Assert.True(Said("[ads] banner shown"));

        // This second Menu call resets the engine again, so the banner check that follows concerns
        // only this launch, in which ads are removed.
        Menu(() => PlayerPrefs.SetString("Remove_ads", "true"));
        Assert.False(Said("[ads] banner shown"));
        Assert.False(On("remove_Ads_obj"));
    }

    [Fact]
    public void J3_PlayOpensTheLevelListAfterTheClickLockAndBackOrEscapeReturns()
    {
        // Open, unlike Menu, keeps the 1 s click lock, so the first Play tap is ignored and only
        // the tap after the wait opens the level list.
        Open("Menu");
        Do("tap Menu_Manager.play");
        Assert.True(On("menu"));
        Do("wait 1", "tap Menu_Manager.play");
        Assert.True(On("levelsDialogue"));
        Assert.True(On("levelScreen_Camera"));
        Assert.False(On("menu"));
        Do("wait 0.2", "tap Menu_Manager.backToMenu");
        Assert.True(On("menu"));
        Assert.False(On("levelsDialogue"));
        Do("tap Menu_Manager.play", "wait 0.2", "key Escape");
        Assert.True(On("menu"));
        Assert.False(On("levels_info"));
    }

    [Fact]
    public void J4_EscapeOpensTheQuitDialogNoClosesItYesQuits()
    {
        Menu();
        Do("key Escape", "wait 0.3");
        Assert.True(On("quitDialogue"));
        Assert.True(Said("[ads] pop-up ad shown"));
        Do("tap Menu_Manager.noButton");
        Assert.False(On("quitDialogue"));
        Assert.True(On("menu"));
        Do("key Escape", "wait 0.2");
        Assert.True(On("quitDialogue"));
        Do("tap Menu_Manager.yesButton");
        // The Yes button only records a quit request on the engine instead of ending the test run.
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void J5_SettingsSaveSoundMusicQualityAndShowOneControlSelector()
    {
        Menu();
        // Selector indexes start at 0 while the selector objects are numbered from 1, so choosing
        // 1 marks control_selectors2.
        Do("tap Menu_Manager.SelectControl_Selector 1", "tap Menu_Manager.setting");
        Assert.True(On("settingDialogue"));
        Assert.True(On("control_selectors2"));
        Assert.False(On("control_selectors1"));
        Do("wait 0.2", "tap Menu_Manager.EnableSound_Image");
        Assert.True(On("SoundImage"));
        Assert.False(On("controlImage"));
        Do("tap Menu_Manager.sound false", "tap Menu_Manager.music false");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        // Turning sound and music off stops the sources that started on load and saves 0 to each
        // pref. Turning music back on restarts its source.
        Assert.False(Obj("awakeSoundSources1").GetComponent<AudioSource>().isPlaying);
        Assert.False(Obj("awakeAudioSources1").GetComponent<AudioSource>().isPlaying);
        Do("tap Menu_Manager.music true");
        Assert.True(Obj("awakeAudioSources1").GetComponent<AudioSource>().isPlaying);
        Assert.True(On("musicOn"));
        Do("set quality_dropdown 4");
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        Assert.Equal(4, PlayerPrefs.GetInt("quality_value"));
        Do("tap Menu_Manager.back_SettingToMenu");
        Assert.False(On("settingDialogue"));
        Assert.True(On("menu"));
    }

    [Fact]
    public void J6_LinksOpenTheirAddressesAndShareHandsTitleAndAddress()
    {
        Menu();
        Do("tap Menu_Manager.more", "tap Menu_Manager.fbShare", "tap Menu_Manager.share");
        Assert.True(Said("[url] https://play.google.com/store/apps/developer?id=Sample+Studio"));
        Assert.True(Said("[url] https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/developer?id=Sample+Studio"));
        // The share line is matched only by its prefix and store address, because the title and
        // app id in it are not fixed here.
        Assert.Contains(Engine.Output, l => l.StartsWith("[share] ") && l.Contains(" https://play.google.com/store/apps/details?id="));
    }

    [Fact]
    public void J7_RemoveAdsChangesNothingUnpaidAndRemovesAdsWhenPaid()
    {
        Menu();
        Do("tap Menu_Manager.PurchaseRemoveAds");
        Assert.Equal("false", PlayerPrefs.GetString("Remove_ads"));
        Assert.True(On("remove_Ads_obj"));
        Paid("tap Menu_Manager.PurchaseRemoveAds");
        Assert.Equal("true", PlayerPrefs.GetString("Remove_ads"));
        Assert.False(On("remove_Ads_obj"));
        Assert.False(AdsManager.Instance.banner);
    }
}
