/*
 * Runs the main menu screen. On start it restores the music, sound, ad and quality state from
 * PlayerPrefs, then opens either the plain menu or the level-select view depending on
 * Game_Manager.isLevelShow. Button handlers and the Escape key in Update switch panels by
 * activating and deactivating GameObjects, play a click through PlaySound.instance, and show
 * banners through AdsManager only while the "Remove_ads" pref reads "false". A shared isClickable
 * flag gates most handlers: each transition clears it and a delayed Invoke of isClickable_setTrue
 * restores it. The isEscape flag records whether Escape has opened the quit dialogue.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class Menu_Manager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it refers to the most recently started Menu_Manager.
    /// </summary>
    public static Menu_Manager instance;
    /// <summary>
    /// Update flips this on each accepted Escape press, and noButton clears it. It stays true only
    /// while the quit dialogue is open.
    /// </summary>
    private bool isEscape;
    public GameObject menu;
    public GameObject quitDialogue;
    public GameObject levelsDialogue;
    public GameObject levelCamera;
    public GameObject levels_info;
    public GameObject settingDialogue;
    public GameObject controlImage;
    public GameObject SoundImage;
    /// <summary>
    /// Indexed by Store_Manager.Current_control_Number. Enable_Control_Selector touches entries 0
    /// to 2, so the array needs at least three elements.
    /// </summary>
    public GameObject[] control_selectors;
    public GameObject settingBar;
    public GameObject loading_panel;
    public GameObject soundOn;
    public GameObject soundOff;
    public GameObject musicOn;
    public GameObject musicOff;
    public Dropdown quality_dropdown;
    public Dropdown language_dropdown;
    /// <summary>
    /// Holds 0 when Start runs. Start compares it against the active quality level to decide
    /// whether to apply the saved level.
    /// </summary>
    private int current_quality_value;
    /// <summary>
    /// Defaults to false, so every gated handler and the Escape key do nothing until Start's
    /// one-second Invoke sets it.
    /// </summary>
    private bool isClickable;
    public GameObject remove_Ads_obj;
    public GameObject getLocaliseText_obj;

    private void Start()
    {
        instance = this;
        Time.timeScale = 1f;
        this.isEscape = false;
        // A missing "music" key reads as 0, which shows the off icon. Any value other than 0 or 1
        // leaves both icons in their scene state.
        if (PlayerPrefs.GetInt("music").Equals(1))
        {
            this.musicOn.SetActive(true);
            this.musicOff.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("music").Equals(0))
        {
            this.musicOn.SetActive(false);
            this.musicOff.SetActive(true);
        }

        if (PlayerPrefs.GetInt("sound").Equals(1))
        {
            this.soundOn.SetActive(true);
            this.soundOff.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("sound").Equals(0))
        {
            this.soundOn.SetActive(false);
            this.soundOff.SetActive(true);
        }


        // Only the exact string "true" hides the remove-ads button. The null check allows scenes
        // that have no such button.
        if (PlayerPrefs.GetString("Remove_ads").Equals("true") && remove_Ads_obj)
        {
            remove_Ads_obj.SetActive(false);
        }

        // If isLevelShow is set, the scene opens directly on level select with its camera.
        // Otherwise it resets to the bare menu and requests the small banner.
        if (Game_Manager.isLevelShow)
        {
            this.levelsDialogue.SetActive(true);
            this.levels_info.SetActive(true);
            this.levelCamera.SetActive(true);
            this.menu.SetActive(false);
            PlaySound.instance.PlayButtonSound();
        }
        else
        {
            this.menu.SetActive(true);
            this.levelsDialogue.SetActive(false);
            this.levels_info.SetActive(false);
            this.levelCamera.SetActive(false);
            this.settingDialogue.SetActive(false);
            this.quitDialogue.SetActive(false);
            ShowBanner_();
        }
        // Because current_quality_value is still 0 here, the saved level is applied whenever the
        // active level is not 0. For example, active 3 with saved 2 sets level 2 and moves the
        // dropdown to 2. If the active level is already 0, the saved value is skipped.
        if (current_quality_value != QualitySettings.GetQualityLevel())
        {
            QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("quality_value"));
            current_quality_value = PlayerPrefs.GetInt("quality_value");
            quality_dropdown.value = current_quality_value;
        }
        // Blocks input for one second after the scene loads.
        Invoke("isClickable_setTrue", 1f);

        // Stops the device screen from dimming while the menu is shown.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    private void Update()
    {
        // Escape is ignored while the loading panel is visible and during the 0.1 s lockout after
        // each transition.
        if (Input.GetKeyDown(KeyCode.Escape) && !loading_panel.activeInHierarchy && isClickable)
        {
            // After the flip, true means this press opens a panel or backs out of one. False means
            // the quit dialogue is open and this press closes it.
            isEscape = !isEscape;

            if (isEscape)
            {
                // From level select, Escape returns to the menu. isEscape is reset so the next
                // press opens the quit dialogue instead of taking the close branch.
                if (levelsDialogue.activeInHierarchy)
                {
                    isClickable = false;
                    Invoke("isClickable_setTrue", 0.1f);
                    levelsDialogue.SetActive(false);
                    levels_info.SetActive(false);
                    levelCamera.SetActive(false);
                    menu.SetActive(true);
                    isEscape = false;
                    ShowBanner_();
                    hide_BannerLarge();
                }
                else if (settingDialogue.activeInHierarchy)
                {
                    // back_SettingToMenu repeats the isClickable check, and it passes because
                    // Update checked the same flag. Resetting isEscape keeps the next press on the
                    // open branch.
                    back_SettingToMenu();
                    isEscape = false;
                }
                else
                {
                    // From the plain menu, Escape opens the quit dialogue with a large banner and
                    // schedules the quit ad for 0.2 s later.
                    isClickable = false;
                    Invoke("isClickable_setTrue", 0.1f);
                    menu.SetActive(false);
                    quitDialogue.SetActive(true);
                    Invoke("Show_QuitAd", 0.2f);
                    show_BannerLarge();
                }

                PlaySound.instance.PlayButtonSound();
            }
            else
            {
                // This is the second Escape while the quit dialogue is open. It closes the
                // dialogue and removes the large banner.
                isClickable = false;
                Invoke("isClickable_setTrue", 0.1f);
                quitDialogue.SetActive(false);
                menu.SetActive(true);
                PlaySound.instance.PlayButtonSound();
                hide_BannerLarge();
            }
        }
    }

    /// <summary>
    /// Called by name through Invoke in several places, so renaming it silently breaks those string
    /// calls.
    /// </summary>
    void isClickable_setTrue()
    {
        this.isClickable = true;
    }

    void isClickable_setFalse()
    {
        this.isClickable = false;
    }

    /// <summary>
    /// Plays the "menu" clip forward from time 0, or in reverse from its end. The reverse path
    /// schedules disable_menu after the clip length, so the panel switches off only once the
    /// reverse play finishes. The forward path activates the menu before playing.
    /// </summary>
    void menu_animation(bool isFWD)
    {
        Animation animation = menu.GetComponent<Animation>();

        if (!isFWD)
        {
            animation["menu"].speed = -1f;
            animation["menu"].time = animation["menu"].length;
            animation.Play("menu");
            Invoke("disable_menu", animation["menu"].length);
        }
        else
        {
            menu.SetActive(true);
            animation["menu"].speed = 1f;
            animation["menu"].time = 0f;
            animation.Play("menu");
        }
    }

    void disable_menu()
    {
        menu.SetActive(false);
    }

    void enable_menu()
    {
        menu_animation(true);
    }

    /// <summary>
    /// Same forward and reverse pattern for the "quit_panel" clip. Its disable callback then plays
    /// the menu forward, which chains the two panels.
    /// </summary>
    void quit_animation(bool isFWD)
    {
        Animation animation = quitDialogue.GetComponent<Animation>();

        if (!isFWD)
        {
            animation["quit_panel"].speed = -1f;
            animation["quit_panel"].time = animation["quit_panel"].length;
            animation.Play("quit_panel");
            Invoke("disable_quit", animation["quit_panel"].length);
        }
        else
        {
            quitDialogue.SetActive(true);
            animation["quit_panel"].speed = 1f;
            animation["quit_panel"].time = 0f;
            animation.Play("quit_panel");
        }
    }

    void disable_quit()
    {
        quitDialogue.SetActive(false);
        menu_animation(true);
    }

    void enable_quit()
    {
        quit_animation(true);
    }

    /// <summary>
    /// Same pattern for the "SettingPanel" clip. disable_Setting also brings the menu back with its
    /// forward animation.
    /// </summary>
    void setting_animation(bool isFWD)
    {
        Animation animation = settingDialogue.GetComponent<Animation>();

        if (!isFWD)
        {
            animation["SettingPanel"].speed = -1f;
            animation["SettingPanel"].time = animation["SettingPanel"].length;
            animation.Play("SettingPanel");
            Invoke("disable_Setting", animation["SettingPanel"].length);
        }
        else
        {
            settingDialogue.SetActive(true);
            animation["SettingPanel"].speed = 1f;
            animation["SettingPanel"].time = 0f;
            animation.Play("SettingPanel");
        }
    }

    void disable_Setting()
    {
        settingDialogue.SetActive(false);
        menu_animation(true);
    }

    /// <summary>
    /// Also refreshes the control selector highlights, so the settings panel always opens showing
    /// the current control choice.
    /// </summary>
    void enable_Setting()
    {
        setting_animation(true);
        Enable_Control_Selector();
    }

    /// <summary>
    /// Same pattern for the "levels" clip. Unlike the quit and settings versions, disable_levels
    /// does not bring the menu back.
    /// </summary>
    void levels_animation(bool isFWD)
    {
        Animation animation = levelsDialogue.GetComponent<Animation>();

        if (!isFWD)
        {
            animation["levels"].speed = -1f;
            animation["levels"].time = animation["levels"].length;
            animation.Play("levels");
            Invoke("disable_levels", animation["levels"].length);
        }
        else
        {
            levelsDialogue.SetActive(true);
            animation["levels"].speed = 1f;
            animation["levels"].time = 0f;
            animation.Play("levels");
        }
    }

    void disable_levels()
    {
        levelsDialogue.SetActive(false);
    }

    void enable_levels()
    {
        levels_animation(true);
    }

    /// <summary>
    /// Shown only when the pref equals "false". Any other value, including an unset key, shows no
    /// banner.
    /// </summary>
    public void ShowBanner_()
    {
        if (PlayerPrefs.GetString("Remove_ads").Equals("false"))
        {
            AdsManager.Instance.showBanner();
        }
    }

    /// <summary>
    /// Hiding is unconditional, so it is a harmless call when no banner is up.
    /// </summary>
    public void HideBanner()
    {
        AdsManager.Instance.hideBanner();
    }

    void show_BannerLarge()
    {
        if (PlayerPrefs.GetString("Remove_ads").Equals("false"))
        {
            AdsManager.Instance.showBannerLarge();
        }
    }

    void hide_BannerLarge()
    {
        AdsManager.Instance.hideBannerLarge();
    }

    /// <summary>
    /// Invoked by name 0.2 s after the quit dialogue opens. Like the banners, it is gated on the
    /// pref reading "false".
    /// </summary>
    void Show_QuitAd()
    {
        if (PlayerPrefs.GetString("Remove_ads").Equals("false"))
        {
            AdsManager.Instance.showHeyzapUnity();
        }
    }

    #region Events

    /// <summary>
    /// Swaps the menu for level select and its camera, hides the small banner, and locks input for
    /// 0.1 s.
    /// </summary>
    public void play()
    {
        if (!isClickable)
        {
            return;
        }
        isClickable = false;
        menu.SetActive(false);
        levelsDialogue.SetActive(true);
        levels_info.SetActive(true);
        levelCamera.SetActive(true);
        Invoke("isClickable_setTrue", 0.1f);
        PlaySound.instance.PlayButtonSound();
        HideBanner();
    }

    /// <summary>
    /// Opens an external store page through Application.OpenURL.
    /// </summary>
    public void more()
    {
        if (!isClickable)
        {
            return;
        }

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
        PlaySound.instance.PlayButtonSound();
    }
    /// <summary>
    /// Hands a title and store link to SocialNetworks.ShareURL.
    /// </summary>
    public void share()
    {
        if (!isClickable) { return; }

        SocialNetworks.ShareURL("Impossible Track Stunt master", "https://play.google.com/store/apps/details?id=com.example.impossible.track.stunt.master");
        PlaySound.instance.PlayButtonSound();
    }

    public void fbShare()
    {


        Application.OpenURL(GameConstant.facebookLink);
        PlaySound.instance.PlayButtonSound();
    }

    /// <summary>
    /// Opens settings and syncs the selector highlights with the stored control number.
    /// </summary>
    public void setting()
    {
        if (!isClickable)
        {
            return;
        }
        menu.SetActive(false);
        settingDialogue.SetActive(true);
        Enable_Control_Selector();

        isClickable = false;
        Invoke("isClickable_setTrue", 0.1f);
        PlaySound.instance.PlayButtonSound();
    }

    /// <summary>
    /// Also reached through Update's Escape path. Closing settings removes the large banner.
    /// </summary>
    public void back_SettingToMenu()
    {
        if (!isClickable)
        {
            return;
        }

        settingDialogue.SetActive(false);
        menu.SetActive(true);
        isClickable = false;
        Invoke("isClickable_setTrue", 0.1f);
        PlaySound.instance.PlayButtonSound();

        hide_BannerLarge();
    }

    /// <summary>
    /// Leaves level select, restores the small banner and removes the large one.
    /// </summary>
    public void backToMenu()
    {
        if (!isClickable)
        {
            return;
        }
        levelsDialogue.SetActive(false);
        levels_info.SetActive(false);
        levelCamera.SetActive(false);
        menu.SetActive(true);
        PlaySound.instance.PlayButtonSound();

        //Show Small Ad
        ShowBanner_();
        hide_BannerLarge();
    }

    /// <summary>
    /// Clearing isEscape keeps the Escape handler in step, so the next press opens the quit
    /// dialogue again.
    /// </summary>
    public void noButton()
    {
        if (!isClickable)
        {
            return;
        }

        isEscape = false;
        quitDialogue.SetActive(false);
        menu.SetActive(true);
        PlaySound.instance.PlayButtonSound();

        hide_BannerLarge();

    }

    /// <summary>
    /// Requests application exit, then the click. Application.Quit has no effect inside the Unity
    /// editor.
    /// </summary>
    public void yesButton()
    {
        if (!isClickable)
        {
            return;
        }

        Application.Quit();
        PlaySound.instance.PlayButtonSound();
    }

    /// <summary>
    /// Stores 1 or 0 under "sound", saves at once, and has PlaySound re-run soundCheck to play or
    /// pause its sound sources. The trailing click is audible only if sound is now on, because
    /// PlayButtonSound reads the same key.
    /// </summary>
    public void sound(bool status)
    {
        if (status.Equals(false))
        {
            this.soundOff.SetActive(!status);
            this.soundOn.SetActive(status);
            PlayerPrefs.SetInt("sound", 0);
            PlayerPrefs.Save();
            PlaySound.instance.soundCheck();
        }
        else
        {
            this.soundOff.SetActive(!status);
            this.soundOn.SetActive(status);
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.Save();
            PlaySound.instance.soundCheck();
        }

        PlaySound.instance.PlayButtonSound();
    }

    /// <summary>
    /// Same flow for music: stores 1 or 0 under "music", saves, and calls BgMusicCheck to play or
    /// pause the music sources.
    /// </summary>
    public void music(bool status)
    {
        if (status.Equals(false))
        {
            this.musicOff.SetActive(!status);
            this.musicOn.SetActive(status);
            PlayerPrefs.SetInt("music", 0);
            PlayerPrefs.Save();
            PlaySound.instance.BgMusicCheck();
        }
        else
        {
            this.musicOff.SetActive(!status);
            this.musicOn.SetActive(status);
            PlayerPrefs.SetInt("music", 1);
            PlayerPrefs.Save();
            PlaySound.instance.BgMusicCheck();
        }
        PlaySound.instance.PlayButtonSound();
    }

    /// <summary>
    /// Maps dropdown indices 0 to 5 one-to-one onto quality levels. Any other index changes nothing
    /// but is still stored. The key is set without an explicit Save, unlike sound and music.
    /// </summary>
    public void quality_Setting()
    {
        switch (quality_dropdown.value)
        {
            case 0:
                {
                    QualitySettings.SetQualityLevel(0);
                    break;
                }
            case 1:
                {
                    QualitySettings.SetQualityLevel(1);
                    break;
                }
            case 2:
                {
                    QualitySettings.SetQualityLevel(2);
                    break;
                }
            case 3:
                {
                    QualitySettings.SetQualityLevel(3);
                    break;
                }
            case 4:
                {
                    QualitySettings.SetQualityLevel(4);
                    break;
                }
            case 5:
                {
                    QualitySettings.SetQualityLevel(5);
                    break;
                }
        }
        current_quality_value = quality_dropdown.value;
        PlayerPrefs.SetInt("quality_value",quality_dropdown.value);
        PlaySound.instance.PlayButtonSound();
    }

    /// <summary>
    /// In test mode it sets purchaseItemNo to 1 and buys testId. Otherwise it buys removeAdId.
    /// </summary>
    public void PurchaseRemoveAds()
    {
        if (InappPurchases.instance.isTestMode)
        {
            InappPurchases.purchaseItemNo = 1;
            InappPurchases.instance.Purchase(InappPurchases.testId);

        }
        else
        {
            InappPurchases.instance.Purchase(InappPurchases.removeAdId);

        }
    }

    /// <summary>
    /// Writing "true" makes ShowBanner_, show_BannerLarge and Show_QuitAd stop requesting ads, and
    /// makes Start hide the remove-ads button on later loads.
    /// </summary>
    public void RemoveAds_Succeed()
    {

        PlayerPrefs.SetString("Remove_ads", "true");

        if (remove_Ads_obj)
        {
            remove_Ads_obj.SetActive(false);
        }

        HideBanner();
        hide_BannerLarge();
    }

    

    /// <summary>
    /// Switches the settings panel between its control and sound views.
    /// </summary>
    public void EnableController_Image()
    {
        if (!isClickable)
        {
            return;
        }

        controlImage.SetActive(true);
        SoundImage.SetActive(false);
    }
    public void EnableSound_Image()
    {
        if (!isClickable)
        {
            return;
        }

        controlImage.SetActive(false);
        SoundImage.SetActive(true);
    }

    /// <summary>
    /// Walks indices 0 to 2 and activates only the one equal to Current_control_Number. For
    /// example, with 1, entries 0 and 2 go off and entry 1 goes on. With a number outside 0 to 2,
    /// all three are off.
    /// </summary>
    void Enable_Control_Selector()
    {
        for (int i = 0; i < 3; i++)
        {
            if (i == Store_Manager.Current_control_Number)
            {
                control_selectors[Store_Manager.Current_control_Number].SetActive(true);
            }
            else
            {
                control_selectors[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Writes the choice to the static Store_Manager.Current_control_Number, then redraws the
    /// highlights from it.
    /// </summary>
    public void SelectControl_Selector(int number)
    {
        Store_Manager.Current_control_Number = number;
        Enable_Control_Selector();

    }

    #endregion
}
