/*
 * Plays level scenes through Play's typed commands. It checks how Game_Manager, Timer and the
 * vehicle controller behave across spawn, pause, finish, falls, repositions and restart. Every
 * test begins with Open or Level, which reset the engine and prefs, so only static fields carry
 * over, and a few tests set those directly. Waits and frame steps come before assertions so that
 * timed or next-frame effects have already happened when the state is read.
 */
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
    /// <summary>
    /// Reads the singleton on every access, so after a scene reload it returns the new manager; the
    /// NotSame check in the restart test relies on this.
    /// </summary>
    static Game_Manager Game { get { return Game_Manager.instance; } }
    /// <summary>
    /// Looks up the object named player afresh on each access, so it follows whichever vehicle
    /// clone the current scene spawned.
    /// </summary>
    static RCCCarControllerV2 Car { get { return Obj("player").GetComponent<RCCCarControllerV2>(); } }

    [Fact]
    public void J21_TheSavedVehicleSpawnsWithItsSpecsControlsAndTimerAfterTheIntro()
    {
        // The vehicle index is seeded while the Store scene loads, and the level opened next must
        // still spawn index 2. It appears as the all_vehicles3 clone because the clone names count
        // from 1.
        Open("Store", () => PlayerPrefs.SetInt("current_vehicle", 2));
        Do("tap Store_Manager.SelectControl_Selector 2");
        Open("Level12");
        Do("wait 0.2");
        Assert.Equal("all_vehicles3(Clone)", Obj("player").name);
        Assert.Equal(At("startPoint"), At("player"));
        Assert.Equal(5500f, Car.maxEngineRPM);
        Assert.Equal(700f, Obj("player").GetComponent<Rigidbody>().mass);
        Assert.True(Car.steeringWheelControl);
        Assert.Equal("control_switch_sprites3", Obj("control_switch_Button").GetComponent<UnityEngine.UI.Image>().sprite.name);
        // During the intro the spawned car still carries its Animator and the countdown is off. By
        // 2.5 s after opening, the Animator has been removed and the countdown runs.
        Assert.NotNull(Obj("player").GetComponent<Animator>());
        Assert.False(Game.isCount_Down);
        Do("wait 2.3");
        Assert.Null(Obj("player").GetComponent<Animator>());
        Assert.True(Game.isCount_Down);

        Open("Level3");
        var car = Obj("all_vehicles3(Clone)");
        Assert.Equal(2500f, car.GetComponent<RCCCarControllerV2>().engineTorque);
        Assert.Equal(120f, car.GetComponent<RCCCarControllerV2>().maxspeed);
        Assert.Equal(1000f, car.GetComponent<Rigidbody>().mass);
    }

    [Fact]
    public void J22_TheTimerCountsDownPitchesUpAndRunsOutIntoFailure()
    {
        Open("Level1");
        Timer.timer_instance.minutes = 1;
        Timer.timer_instance.seconds = 0;
        Do("wait 3.2");
        // Only one second is gone after 3.2 s because the countdown waits for the intro to end.
        Assert.Equal("00 : 59", Text("timer_text"));
        Assert.Equal(1f, Obj("Main Camera").GetComponent<AudioSource>().pitch);
        Do("wait 20");
        Assert.Equal(1.3f, Obj("Main Camera").GetComponent<AudioSource>().pitch);
        Do("wait 41");
        // At 64.2 s the one minute set above plus the intro has passed, so the timer has run out,
        // and the camera pitch is back to 1 on failure.
        Assert.Equal("Time Over!", Text("TimeOver_Text"));
        Assert.True(On("failedDialogue"));
        Assert.False(On("gamePlayDialogue"));
        Assert.Equal(1f, Obj("Main Camera").GetComponent<AudioSource>().pitch);
    }

    [Fact]
    public void J23_EscapeAndThePauseButtonsPauseAndResume()
    {
        Level();
        Do("key Escape");
        Assert.True(On("pauseDialogue"));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Game.isCount_Down);
        Assert.True(AdsManager.Instance.bannerLarge);
        Do("key Escape");
        Assert.False(On("pauseDialogue"));
        Assert.True(On("gamePlayDialogue"));
        Assert.Equal(1f, Time.timeScale);
        Do("tap Game_Manager.onPauseClick");
        Assert.True(On("pauseDialogue"));
        Assert.Equal(0f, Time.timeScale);
        Do("tap Game_Manager.onResumeClick");
        Assert.False(On("pauseDialogue"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AdsManager.Instance.banner);
    }

    [Fact]
    public void J24_ReachingTheFinishCompletesTheLevelWithRewardAndTimeBonus()
    {
        Level("Level2");
        Do("enter Finish", "frames 60");
        Assert.True(On("completeDialogue"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level3"));
        Assert.Equal("Level3", Game_Manager.next_level);
        // Prefs were reset by Level, so 10000 is this level's reward plus the 3000 time bonus
        // shown below, which an early finish on the default timer earns.
        Assert.Equal(10000, PlayerPrefs.GetInt("total_cash"));
        Assert.Equal("Time Bonus : 3000", Text("time_BonusText"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void J25_FallingOffersAFreeRespawnThenAVideoThenFailsWhenLeftAlone()
    {
        Level();
        Obj("player").transform.position = new Vector3(5f, -50f, 80f);
        Do("enter fall_zone");
        Assert.True(On("respawn_Button"));
        Assert.False(On("watchVideo_Button"));
        Assert.Equal("Respawn", Text("watch_video_text"));
        // Spending the free revive puts the car back at StartCheckPoint, because no checkpoint was
        // entered in this run.
        Do("tap Game_Manager.Revive_chance");
        Assert.Equal(At("StartCheckPoint"), At("player"));
        Assert.False(On("respawnDialogue"));
        Assert.True(On("gamePlayDialogue"));

        Do("wait 1", "enter fall_zone");
        Assert.False(On("respawn_Button"));
        Assert.True(On("watchVideo_Button"));
        Assert.Equal("Watch Video To Revive", Text("watch_video_text"));
        Do("tap Game_Manager.watch_videoTo_Revice");
        Assert.False(On("respawnDialogue"));
        Assert.True(On("gamePlayDialogue"));

        // Left alone on the third fall, the respawn dialog is still open at 5.5 s and has turned
        // into the failed dialog by 5.7 s.
        Do("wait 1", "enter fall_zone", "wait 5.5");
        Assert.True(On("respawnDialogue"));
        Do("wait 0.2");
        Assert.False(On("respawnDialogue"));
        Assert.True(On("failedDialogue"));
    }

    [Fact]
    public void J26_TwoFreeRepositionsThenTheDialogAVideoGivesOneBackLeftAloneItFails()
    {
        Level();
        // A roll of 170 degrees at yaw 90 stands for an overturned car. Repositioning keeps the
        // yaw and zeroes the roll, and the rotations are compared as strings rather than as
        // quaternions.
        Obj("player").transform.rotation = Quaternion.Euler(0f, 90f, 170f);
        Do("tap Game_Manager.Reposition_Vehicle");
        Assert.Equal(Quaternion.Euler(0f, 90f, 0f).ToString(), Obj("player").transform.rotation.ToString());
        Do("tap Game_Manager.Reposition_Vehicle");
        Assert.False(On("repositionDialogue"));
        Do("tap Game_Manager.Reposition_Vehicle");
        Assert.True(On("repositionDialogue"));
        Assert.False(On("gamePlayDialogue"));
        // The video closes the dialog and returns to play, but the very next reposition tap opens
        // the dialog again, so the video grants no chance that carries over.
        Do("tap Game_Manager.watch_videoTo_Reposition");
        Assert.False(On("repositionDialogue"));
        Assert.True(On("gamePlayDialogue"));
        Do("tap Game_Manager.Reposition_Vehicle");
        Assert.True(On("repositionDialogue"));
        Do("wait 5.7");
        Assert.False(On("repositionDialogue"));
        Assert.True(On("failedDialogue"));
    }

    [Fact]
    public void J27_RespawnAndRepositionForAllTimeAreStoredOnlyWhenPaid()
    {
        Level();
        // Without Paid the purchase request answers unpaid, so the flag stays false and the
        // respawn dialog stays up.
        Do("enter fall_zone", "tap Game_Manager.Purchase_RespawnAllTime");
        Assert.Equal("false", PlayerPrefs.GetString("isRespawnAllTime"));
        Assert.True(On("respawnDialogue"));
        Paid("tap Game_Manager.Purchase_RespawnAllTime");
        Assert.Equal("true", PlayerPrefs.GetString("isRespawnAllTime"));
        Assert.False(On("respawnDialogue"));
        Assert.True(On("gamePlayDialogue"));

        // Three taps use up the two free repositions and open the dialog before the purchase is
        // tried.
        Do("tap Game_Manager.Reposition_Vehicle", "tap Game_Manager.Reposition_Vehicle", "tap Game_Manager.Reposition_Vehicle",
            "tap Game_Manager.Purchase_RepositionAllTime");
        Assert.Equal("false", PlayerPrefs.GetString("isRepositionAllTime"));
        Assert.True(On("repositionDialogue"));
        Paid("tap Game_Manager.Purchase_RepositionAllTime");
        Assert.Equal("true", PlayerPrefs.GetString("isRepositionAllTime"));
        Assert.False(On("repositionDialogue"));
        Assert.True(On("gamePlayDialogue"));
        Assert.Equal(1f, Time.timeScale);
        // Six seconds is longer than an open dialog takes to fail the level, and one more tap
        // opens no dialog, so the purchase lifts the limit.
        Do("wait 6", "tap Game_Manager.Reposition_Vehicle");
        Assert.False(On("failedDialogue"));
        Assert.False(On("repositionDialogue"));
    }

    [Fact]
    public void J28_RestartRefillsTheLevelAndMenuOrNextOpenTheLevelList()
    {
        Level();
        Obj("player").transform.position = new Vector3(5f, 2f, 90f);
        Do("wait 2", "enter fall_zone", "tap Game_Manager.Revive_chance", "tap Game_Manager.onRestartClick");
        Assert.Equal(At("StartCheckPoint"), At("player"));
        Assert.Equal(1, Game.reset_chance);
        Assert.Equal(5f, Timer.timer_instance.minutes);
        Assert.Equal(0f, Timer.timer_instance.seconds);

        var before = Game;
        // Reloading builds the scene again, so one frame later a different Game_Manager instance
        // exists.
        Do("tap Game_Manager.onReloadLevel", "frames 1");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.NotSame(before, Game);

        Do("wait 3", "enter Finish", "frames 60", "tap Game_Manager.onNextClick");
        Assert.True(On("loading_panel"));
        Do("wait 3.1");
        Assert.Equal("Menu", Application.loadedLevelName);
        Do("wait 0.2");
        Assert.True(On("levelsDialogue"));
        // The menu opens straight onto the level list with the next level's details, and 00:02:00
        // matches what the map shows for Level2.
        Assert.Equal("00:02:00", Text("time_val"));

        Level();
        Do("tap Game_Manager.onMenuClick", "wait 3.1", "wait 0.2");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.True(On("levelsDialogue"));
    }

    [Fact]
    public void J29_SwitchControlCameraAndShare()
    {
        Level();
        // The result of the control switch depends on this static value set just before it. With
        // 1, the R key turns on tilt steering and hides button_bg_image.
        Store_Manager.Current_control_Number = 1;
        Do("key R");
        Assert.True(Car.useAccelerometerForSteer);
        Assert.False(On("button_bg_image"));
        Store_Manager.Current_control_Number = 0;
        Do("tap Game_Manager.switch_control");
        Assert.False(Car.useAccelerometerForSteer);
        Assert.True(On("button_bg_image"));
        Do("tap Game_Manager.switch_Camera", "tap Game_Manager.fbShare");
        Assert.True(Said("camera view cockpit"));
        Assert.True(Said("[url] https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/developer?id=Sample+Studio"));
    }
}
