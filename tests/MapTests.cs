/*
 * Drives the Menu scene's level map through Level_Screen and checks which levels are locked, what
 * a chosen level shows and where the map camera goes. Most tests start from Menu, which clears the
 * static Game_Manager flags and waits past the click lock. One test sets those flags itself, to
 * open the map as a return from a finished level would.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MapTests
{
    [Fact]
    public void J8_UnlockedLevelsLoseTheirLockAndTheCameraGoesToTheNextLevel()
    {
        Menu(() => PlayerPrefs.SetInt("Level2", 1));
        Assert.False(On("locked_level1"));
        Assert.False(On("locked_level2"));
        Assert.True(On("locked_level3"));
        // Marks Level2 as just finished, so the move_screen tap that follows centres the map
        // camera on the next level and makes level 3's marker glow.
        data_utility.instance.Unlock_Nextlevel("Level2");
        Do("tap Level_Screen.move_screen");
        Assert.Equal("(187, 122, 48.8)", At("levelScreen_Camera").ToString());
        Assert.True(On("glowing_images3"));
        Assert.False(On("glowing_images1"));
    }

    [Fact]
    public void J9_ChoosingALevelShowsItsDetailsAndPlayOnlyWhenUnlocked()
    {
        Menu();
        Do("tap Level_Screen.Load_level Level5");
        Assert.Equal("Medium", Text("difficulty_status"));
        Assert.Equal("00:5:00", Text("time_val"));
        Assert.Equal("13000", Text("reward_amount"));
        Assert.Equal("level_Images5", Obj("_Image").GetComponent<Image>().sprite.name);
        // After the reset only Level1 is unlocked, so Level5 shows the locked button instead of
        // play.
        Assert.True(On("locked_button"));
        Assert.False(On("play_button"));
        Do("tap Level_Screen.Load_level Level1");
        Assert.Equal("5000", Text("reward_amount"));
        Assert.True(On("play_button"));
        Assert.False(On("locked_button"));
    }

    [Fact]
    public void J10_PlayingAnUnlockedLevelOpensTheStoreAfterFourSeconds()
    {
        Menu();
        Do("tap Level_Screen.Load_level Level1", "tap Level_Screen.Load_Level");
        Assert.True(On("loading_panel"));
        Assert.Equal("Level1", Store_Manager.selected_level);
        // The Store loads between 3.9 s and 4.1 s after Play, and the two waits bracket that
        // delay.
        Do("wait 3.9");
        Assert.Equal("Menu", Application.loadedLevelName);
        Do("wait 0.2");
        Assert.Equal("Store", Application.loadedLevelName);
    }

    [Fact]
    public void J10_LockedLevelsDoNotStartAndLevel14ShowsTheMoreLevelsNote()
    {
        Menu(() => PlayerPrefs.SetInt("Level14", 1));
        Do("tap Level_Screen.Load_level Level3", "tap Level_Screen.Load_Level");
        Assert.False(On("loading_panel"));
        // The seed unlocks Level14, yet it still does not load; it shows a note for about a second
        // instead.
        Do("tap Level_Screen.Load_level Level14", "tap Level_Screen.Load_Level");
        Assert.True(On("more_levels_text"));
        Assert.False(On("loading_panel"));
        Do("wait 1.1");
        Assert.False(On("more_levels_text"));
        Do("tap Level_Screen.Load_level", "tap Level_Screen.Load_Level", "wait 4.1");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void J11_BackFromAFinishedLevelTheMapOpensTheNextLevel()
    {
        Menu();
        data_utility.instance.Unlock_Nextlevel("Level1");
        // These flags are what a return from a finished level leaves set. With them the menu opens
        // straight onto the level list, re-activates the next level's object that is switched off
        // below, and places the camera over it.
        Game_Manager.isLevelShow = true;
        Game_Manager.isLoadingADShow = true;
        Open("Menu");
        Obj("Level2").SetActive(false);
        Do("wait 0.2");
        Assert.True(On("Level2"));
        Assert.True(On("levelsDialogue"));
        Assert.False(On("menu"));
        Assert.True(On("level_bg"));
        Assert.Equal("00:02:00", Text("time_val"));
        Assert.Equal("(163, 147, 48.8)", At("levelScreen_Camera").ToString());
    }

    [Fact]
    public void J12_BuyingAllLevelsUnlocksThemOnlyWhenPaid()
    {
        Menu();
        Do("tap Level_Screen.PurchaseAllLevels");
        Assert.Equal(0, PlayerPrefs.GetInt("Level15"));
        Paid("tap Level_Screen.PurchaseAllLevels");
        Assert.Equal(1, PlayerPrefs.GetInt("Level15"));
        Assert.False(On("locked_level15"));
        Assert.False(On("Unlock_Alllevel_Obj"));
    }

    [Fact]
    public void J13_DraggingTheMousePansTheMapCamera()
    {
        Menu();
        Do("tap Menu_Manager.play", "mouse down 640 360", "mouse drag 960 360");
        float x = At("levelScreen_Camera").x;
        // A 320-pixel drag to the right moves the camera to x 164, checked to three decimals, and
        // releasing the mouse leaves it there.
        Assert.Equal(164f, x, 3);
        Do("mouse up 960 360", "frames 5");
        Assert.Equal(x, At("levelScreen_Camera").x);
        Do("mouse down 640 360", "mouse drag 0 360", "frames 10");
        Assert.Equal(163f, At("levelScreen_Camera").x);
    }
}
