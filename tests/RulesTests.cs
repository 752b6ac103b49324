/*
 * Covers whole-program start and quit, the time bonus tiers, the last level, per-level vehicle
 * specs, and Escape in dialogs and during loading.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

public class RulesTests
{
    [Fact]
    public void TheProgramStartsAtLoadingAndSavesPlayerPrefsWhenTheGameQuits()
    {
        // Deleting the prefs file first means the line checked afterwards can only come from the
        // save this run makes when it quits.
        File.Delete(PrefsFile);
        Engine.Reset();
        // Standard input feeds Program.Main one command per line. After the yes tap the program
        // stops, so the last line is never echoed.
        Console.SetIn(new StringReader("wait 3\nkey Escape\nwait 0.3\ntap Menu_Manager.yesButton\ntap Menu_Manager.noButton\n"));
        Program.Main();
        // Saved prefs are written one per line, as name, type and value separated by tabs.
        Assert.Contains("Level1\tint\t1", File.ReadAllLines(PrefsFile));
        Assert.True(Said("> tap Menu_Manager.yesButton"));
        Assert.False(Said("> tap Menu_Manager.noButton"));
    }

    [Fact]
    public void FinishingLateEarnsTheSmallerTimeBonusTiers()
    {
        Open("Level1");
        // With only 20 s on the clock, finishing after 17.5 s earns the 1000 tier and finishing
        // after 20 s the 500 tier. Both are below the 3000 that an early finish gets.
        Timer.timer_instance.seconds = 20;
        Timer.timer_instance.minutes = 0;
        Do("wait 17.5", "enter Finish");
        Assert.Equal("Time Bonus : 1000", Text("time_BonusText"));
        Open("Level1");
        Timer.timer_instance.seconds = 20;
        Timer.timer_instance.minutes = 0;
        Do("wait 20", "enter Finish");
        Assert.Equal("Time Bonus : 500", Text("time_BonusText"));
    }

    [Fact]
    public void FinishingLevel14UnlocksNothingAndPaysOnlyTheTimeBonus()
    {
        Level("Level14");
        Do("enter Finish");
        Assert.Equal(0, PlayerPrefs.GetInt("Level15"));
        Assert.Equal("", Game_Manager.next_level);
        Assert.Equal(3000, PlayerPrefs.GetInt("total_cash"));
    }

    [Fact]
    public void Level10UsesTheGeneralSpecsNotLevel1s()
    {
        // The Store is opened first so that vehicle 0 is chosen, and Level10 then applies the
        // general specs instead of Level1's own.
        Open("Store", () => PlayerPrefs.SetInt("current_vehicle", 0));
        Open("Level10");
        var car = Obj("all_vehicles1(Clone)").GetComponent<RCCCarControllerV2>();
        Assert.Equal(600f, car.engineTorque);
        Assert.Equal(6000f, car.maxEngineRPM);
    }

    [Fact]
    public void EscapeOnTheRespawnDialogClosesItAsAFailure()
    {
        Level();
        Do("enter fall_zone", "key Escape");
        Assert.False(On("respawnDialogue"));
        Do("frames 1");
        Assert.True(On("failedDialogue"));
    }

    [Fact]
    public void EscapeClosesSettingsFirstAndIsIgnoredWhileLoading()
    {
        Menu();
        Do("tap Menu_Manager.setting", "wait 0.2", "key Escape");
        Assert.False(On("settingDialogue"));
        Assert.True(On("menu"));
        Do("wait 0.2", "tap Level_Screen.Load_level Level1", "tap Level_Screen.Load_Level", "key Escape");
        Assert.False(On("quitDialogue"));

        Store_Manager.selected_level = "Level2";
        Open("Store", () => PlayerPrefs.SetInt("ControlOnce", 2));
        // Once a control has been chosen, Start goes straight to loading. Escape during loading
        // does nothing, and Level2 loads after 3 s.
        Do("tap Store_Manager.Start_level", "key Escape", "frames 1");
        Assert.Equal("Store", Application.loadedLevelName);
        Do("wait 3");
        Assert.Equal("Level2", Application.loadedLevelName);
    }
}
