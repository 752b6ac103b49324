/*
 * Runs one driving level in Unity: it spawns the chosen vehicle, tunes it for the current scene,
 * and drives a small state machine over GameStatus that Update checks every frame. When
 * current_Status becomes Game_Complete or Game_Failed, Update turns it into Halt once, shows the
 * end dialogue, slows time to 0.2 and starts freeze_time, which brings time to 0. Pause, restart,
 * menu and reload handlers restore Time.timeScale and the static flags. Respawn and reposition
 * allowances are counted in reset_chance and repositionChance. The rewarded-video and purchase
 * paths come back through grant_Reward_InGamePlay and the PurchasedSuccess handlers, and cash and
 * settings are kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the state for one level. Static fields such as isPause, next_level and score keep their
/// values across scene loads, so Start, reset_all and onReloadLevel reset them by hand.
/// </summary>
public class Game_Manager : MonoBehaviour
{

    /// <summary>
    /// Halt works as a latch. Update moves Game_Complete and Game_Failed to Halt in the same frame,
    /// so their end-of-level work runs once. Halt and Game_Revive also stop Escape from toggling
    /// pause.
    /// </summary>
    public enum GameStatus
    {
        Game_Play,  Game_Pause, Game_Failed, Game_Complete, Game_Revive, Halt
    }


    /// <summary>
    /// Assigned in OnEnable, so it refers to the Game_Manager that was enabled most recently.
    /// </summary>
    public static Game_Manager instance;

    /// <summary>
    /// Toggled by Escape and by onPauseClick. Because it is static, Start, reset_all and
    /// onReloadLevel clear it so a paused state is not carried into the next play.
    /// </summary>
    public static bool isPause;



    public GameStatus current_Status;


    public string menuLevelName = "menu";
    public static bool isLevelShow;
    public static bool isLoadingADShow;

    public GameObject gamePlayDialogue;
    public GameObject pauseDialogue;
    public GameObject completeDialogue;
    public GameObject failedDialogue;
    public GameObject respawnDialogue;

    public GameObject respawn_Button;
    public GameObject watchVideo_Button;

    public Text watch_video_text;


    public GameObject button_bg_image;
    public Image control_switch_Button;
    public Sprite[] control_switch_sprites;
    public GameObject loading_panel;

    /// <summary>
    /// Cleared on start, restart, menu and reload. onNextClick leaves it unchanged.
    /// </summary>
    public static string next_level = "";

    /// <summary>
    /// Loaded from the "scores" key in Start when that key exists. countScore writes it back.
    /// </summary>
    public static int score;

    /// <summary>
    /// Copy of Store_Manager.Current_control_Number, taken on each switch_control call.
    /// </summary>
    private int vehicle_control_number = 1;

    [HideInInspector]
    public GameObject current_car;
    public GameObject[] all_vehicles;

    /// <summary>
    /// Respawn allowance read by respawn_vehicle. A value of 1 offers a free respawn, 0 offers only
    /// a video revive, and any other value fails the level. Revive_chance lowers it to 0 and
    /// reset_all sets it back to 1.
    /// </summary>
    [HideInInspector]
    public int reset_chance = 1;
    [HideInInspector]
    public bool isRespawn = true;

    /// <summary>
    /// Decremented before each reposition. Starting from 3, the first two calls reposition the car
    /// and the third opens repositionDialogue. granted_reposition adds one back.
    /// </summary>
    private int repositionChance = 3;

    public GameObject repositionDialogue;


    public GameObject coins_icon;

    /// <summary>
    /// When set, remove_comp copies the Timer's starting minutes and seconds into start_min and
    /// start_Sec. reset_time and Reward_TimeBonus use those values later.
    /// </summary>
    [HideInInspector]
    public bool isTimeBased;
    /// <summary>
    /// Cleared whenever play stops (pause, end of level, respawn prompt). Set again on resume, on
    /// timer reset and in remove_comp.
    /// </summary>
    [HideInInspector]
    public bool isCount_Down;

    /// <summary>
    /// Captured by remove_comp about 2.5 s after Start. They stay 0 until then.
    /// </summary>
    private float start_min;
    private float start_Sec;

    public Text loading_text;
    public Text time_BonusText;
    public Text TimeOver_Text;

    public Text loading_text_repo;
    /// <summary>
    /// The label that loadingVideo_text writes to. It is pointed at loading_text for a revive and
    /// at loading_text_repo for a reposition before the coroutine starts.
    /// </summary>
    private Text video_loading_text;

    /// <summary>
    /// Decides which reward grant_Reward_InGamePlay gives after a rewarded video. It is true after
    /// watch_videoTo_Revice and false after watch_videoTo_Reposition and on enable.
    /// </summary>
    private bool isRespawnCheckPoint = false;

    public Transform startPoint;




    // Use this for initialization
    void OnEnable()
    {

        instance = this;
        // Keeps the device screen from dimming or sleeping while the level runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        isRespawnCheckPoint = false;


    }

    void Awake()
    {

        // The car is spawned in Awake, so current_car exists before Start schedules
        // find_player_car against it.
        enable_car();
        current_Status = GameStatus.Game_Play;

    }

    void Start()
    {
        Store_Manager.isStoreVideo = false;

        // Time.timeScale is not reset by a scene load, so a level entered from a frozen end screen
        // would otherwise stay stopped.
        Time.timeScale = 1f;
        isPause = false;
        isLevelShow = false;
        isLoadingADShow = false;
        next_level = "";

        gamePlayDialogue.SetActive(true);
        pauseDialogue.SetActive(false);
        completeDialogue.SetActive(false);
        failedDialogue.SetActive(false);

        // If the key is missing, score keeps whatever value the static held from an earlier scene.
        if (PlayerPrefs.HasKey("scores"))
        {
            score = PlayerPrefs.GetInt("scores");
        }



        // Deferred by 0.1 s. find_player_car then schedules remove_comp 2.4 s later and
        // switch_control 3 s later, so the timer start values are captured about 2.5 s after
        // Start.
        Invoke("find_player_car", 0.1f);
        show_TimeOver_Text("");

        quality_Setting();
        hide_allAds();
        Hide_Interstitial();

    }



    public void quality_Setting()
    {
        // A missing key reads as 0, which applies quality level 0. Stored values outside 0 to 5
        // match no case and leave the current quality level untouched.
        switch (PlayerPrefs.GetInt("quality_value"))
        {
            case 0:
                QualitySettings.SetQualityLevel(0);
                break;
            case 1:
                QualitySettings.SetQualityLevel(1);
                break;
            case 2:
                QualitySettings.SetQualityLevel(2);
                break;
            case 3:
                QualitySettings.SetQualityLevel(3);
                break;
            case 4:
                QualitySettings.SetQualityLevel(4);
                break;
            case 5:
                QualitySettings.SetQualityLevel(5);
                break;
        }
    }

    void hide_allAds()
    {
        hide_LargeBanner();
        Hide_smallBanner();
    }



    /// <summary>
    /// Restarts the level in place without reloading the scene. It restores time scale and statics,
    /// refills both allowances, shows only the gameplay dialogue, returns the car to the start,
    /// re-enables respawn after a delay and resets the timer.
    /// </summary>
    void reset_all()
    {

        Time.timeScale = 1f;
        isPause = false;
        isLevelShow = false;
        isLoadingADShow = false;
        next_level = "";


        repositionChance = 3;
        reset_chance = 1;


        gamePlayDialogue.SetActive(true);
        pauseDialogue.SetActive(false);
        completeDialogue.SetActive(false);
        failedDialogue.SetActive(false);
        respawnDialogue.SetActive(false);

        if (repositionDialogue)
        {
            repositionDialogue.SetActive(false);
        }

        // Needs a scene object named StartCheckPoint. The spawn point must be set before
        // resetCar_at_CheckPoint so that the reset uses the start position.
        current_car.GetComponent<RCCCarControllerV2>().spawn_point = GameObject.Find("StartCheckPoint").transform;
        current_car.GetComponent<RCCCarControllerV2>().resetCar_at_CheckPoint();

        // isRespawnDelay sets isRespawn back to true after about 40 frames.
        StartCoroutine(isRespawnDelay());

        reset_time();
        current_Status = GameStatus.Game_Play;

        hide_allAds();

    }




    /// <summary>
    /// Applies only to timed levels. It puts the Timer back to the values captured in remove_comp
    /// and resumes counting. If remove_comp has not run yet, both values are 0.
    /// </summary>
    void reset_time()
    {
        if (isTimeBased)
        {
            Timer.timer_instance.minutes = start_min;
            Timer.timer_instance.seconds = start_Sec;
            isCount_Down = true;

        }
    }

    /// <summary>
    /// Instantiates the prefab at index Store_Manager.current_vehicle_no at startPoint, then
    /// applies the control mode and the vehicle specs. An empty slot in all_vehicles falls back to
    /// the scene object tagged Player, which then gets neither the control mode nor the specs here.
    /// </summary>
    void enable_car()
    {
        if (all_vehicles[Store_Manager.current_vehicle_no])
        {
            current_car = Instantiate(all_vehicles[Store_Manager.current_vehicle_no], startPoint.position, startPoint.rotation);

            switch_control();
            SetVehicleSpecs();
        }
        else
        {
            current_car = GameObject.FindGameObjectWithTag("Player");
        }

    }




    /// <summary>
    /// Runs 0.1 s after Start. remove_comp and switch_control are scheduled with Invoke, which
    /// counts scaled time, so a pause before they fire delays them.
    /// </summary>
    void find_player_car()
    {
        current_car.SetActive(true);
        Invoke("remove_comp", 2.4f);
        current_car.GetComponent<RCCCarControllerV2>().spawn_point = GameObject.Find("StartCheckPoint").transform;
        Invoke("switch_control", 3f);

    }

    /// <summary>
    /// Chooses engine torque, top speed, RPM range and brake from the vehicle index and the current
    /// scene. Levels 12 and 13 also set Rigidbody mass. Vehicle indexes above 7 match no case and
    /// keep the prefab's own values.
    /// </summary>
    void SetVehicleSpecs()
    {
        RCCCarControllerV2 bike_rcc = current_car.GetComponent<RCCCarControllerV2>();

        // The scene name is used as the pattern and each literal as the input. A test therefore
        // passes when the scene name occurs inside the literal. For example, a scene named
        // "Level1" matches "Level1" and would also match "Level12", but the chains test Level1
        // first.
        Regex level_regex = new Regex(Application.loadedLevelName);

        // Example: vehicle 0 in scene Level12 fails the Level1, Level2 and Level3 tests and
        // matches "Level12". It gets setSpecs(600, 40, 1000, 4000, 1000) and mass 600.
        switch (Store_Manager.current_vehicle_no)
        {
            case 0:
                {
                    if (level_regex.IsMatch("Level1")
                        || level_regex.IsMatch("Level2"))
                    {
                        setSpecs(bike_rcc, 2500, 110, 1000, 8000, 3000);
                    }
                    else if (level_regex.IsMatch("Level3"))
                    {
                        setSpecs(bike_rcc, 1000, 70, 1000, 6000, 2000);
                    }
                    else if (level_regex.IsMatch("Level12")
                        || level_regex.IsMatch("Level13"))
                    {
                        setSpecs(bike_rcc, 600, 40, 1000, 4000, 1000);
                        SetVehicleMass(600);
                    }
                    else
                    {
                        setSpecs(bike_rcc, 600, 40, 1000, 6000, 1000);
                    }

                    break;
                }
            case 1:
                {
                    if (level_regex.IsMatch("Level1")
                        || level_regex.IsMatch("Level2")
                        || level_regex.IsMatch("Level3"))
                    {
                        setSpecs(bike_rcc, 2500, 115, 1000, 8000, 4000);
                    }
                    else if (level_regex.IsMatch("Level4"))
                    {
                        setSpecs(bike_rcc, 1200, 80, 1000, 6000, 2000);
                    }
                    else if (level_regex.IsMatch("Level5"))
                    {
                        setSpecs(bike_rcc, 700, 40, 1000, 6000, 2000);
                    }
                    else if (level_regex.IsMatch("Level12")
                        || level_regex.IsMatch("Level13"))
                    {
                        setSpecs(bike_rcc, 600, 40, 1000, 5000, 1000);
                        SetVehicleMass(650);
                    }
                    else
                    {
                        setSpecs(bike_rcc, 600, 40, 1000, 6000, 1000);
                    }

                    break;
                }
            case 2:
                {
                    if (level_regex.IsMatch("Level1")
                        || level_regex.IsMatch("Level2")
                        || level_regex.IsMatch("Level3"))
                    {
                        setSpecs(bike_rcc, 2500, 120, 1000, 8000, 4000);
                    }
                    else if (level_regex.IsMatch("Level4"))
                    {
                        setSpecs(bike_rcc, 2500, 120, 1000, 8000, 4000);
                    }
                    else if (level_regex.IsMatch("Level5"))
                    {
                        setSpecs(bike_rcc, 1800, 90, 1000, 8000, 4000);
                    }
                    else if (level_regex.IsMatch("Level6"))
                    {
                        setSpecs(bike_rcc, 700, 70, 1000, 7000, 2000);
                    }
                    else if (level_regex.IsMatch("Level12")
                        || level_regex.IsMatch("Level13"))
                    {
                        setSpecs(bike_rcc, 600, 40, 1000, 5500, 1000);
                        SetVehicleMass(700);
                    }
                    else
                    {
                        setSpecs(bike_rcc, 600, 40, 1000, 6000, 1000);
                    }


                    break;
                }
            case 3:
                {
                    if (level_regex.IsMatch("Level1")
                        || level_regex.IsMatch("Level2")
                        || level_regex.IsMatch("Level3")
                        || level_regex.IsMatch("Level4")
                        || level_regex.IsMatch("Level5"))
                    {
                        setSpecs(bike_rcc, 2500, 125, 1000, 8000, 5000);
                    }
                    else if (level_regex.IsMatch("Level6"))
                    {
                        setSpecs(bike_rcc, 1600, 100, 1200, 7500, 4500);
                    }
                    else if (level_regex.IsMatch("Level7"))
                    {
                        setSpecs(bike_rcc, 1000, 80, 1200, 7000, 2000);
                    }
                    else if (level_regex.IsMatch("Level12") || level_regex.IsMatch("Level13"))
                    {
                        setSpecs(bike_rcc, 700, 50, 1000, 6000, 1000);
                        SetVehicleMass(750);
                    }
                    else
                    {
                        setSpecs(bike_rcc, 800, 60, 1000, 6000, 1000);
                    }


                    break;
                }
            case 4:
                {
                    if (level_regex.IsMatch("Level1")
                        || level_regex.IsMatch("Level2")
                        || level_regex.IsMatch("Level3")
                        || level_regex.IsMatch("Level4")
                        || level_regex.IsMatch("Level5")
                        || level_regex.IsMatch("Level6")
                        || level_regex.IsMatch("Level7"))
                    {
                        setSpecs(bike_rcc, 2500, 180, 1000, 8000, 5000);
                    }
                    else if (level_regex.IsMatch("Level8"))
                    {
                        setSpecs(bike_rcc, 2500, 170, 1000, 8000, 4000);
                    }
                    else if (level_regex.IsMatch("Level9"))
                    {
                        setSpecs(bike_rcc, 2500, 160, 1000, 7000, 3000);
                    }
                    else if (level_regex.IsMatch("Level12") || level_regex.IsMatch("Level13"))
                    {
                        setSpecs(bike_rcc, 1000, 90, 1000, 5500, 1500);
                        SetVehicleMass(800);
                    }
                    else
                    {
                        setSpecs(bike_rcc, 2500, 160, 1000, 7000, 3000);
                    }


                    break;
                }
            case 5:
                {
                    if (level_regex.IsMatch("Level1")
                        || level_regex.IsMatch("Level2")
                        || level_regex.IsMatch("Level3")
                        || level_regex.IsMatch("Level4")
                        || level_regex.IsMatch("Level5")
                        || level_regex.IsMatch("Level6")
                        || level_regex.IsMatch("Level7"))
                    {
                        setSpecs(bike_rcc, 2600, 180, 1200, 8000, 5000);
                    }
                    else if (level_regex.IsMatch("Level8"))
                    {
                        setSpecs(bike_rcc, 2600, 180, 1200, 8000, 5000);
                    }
                    else if (level_regex.IsMatch("Level9"))
                    {
                        setSpecs(bike_rcc, 2600, 180, 1200, 8000, 5000);
                    }
                    else if (level_regex.IsMatch("Level10"))
                    {
                        setSpecs(bike_rcc, 2600, 180, 1200, 8000, 5000);
                    }
                    else if (level_regex.IsMatch("Level11"))
                    {
                        setSpecs(bike_rcc, 2600, 170, 1200, 8000, 4000);
                    }
                    else if (level_regex.IsMatch("Level12") || level_regex.IsMatch("Level13"))
                    {
                        setSpecs(bike_rcc, 1600, 110, 1200, 6000, 3000);
                        SetVehicleMass(900);
                    }
                    else
                    {
                        setSpecs(bike_rcc, 2600, 170, 1200, 8000, 3000);
                    }


                    break;
                }
            case 6:
                {
                    if (level_regex.IsMatch("Level12") || level_regex.IsMatch("Level13"))
                    {
                        setSpecs(bike_rcc, 1800, 130, 1300, 7500, 4500);
                        SetVehicleMass(1000);
                    }
                    else
                    {
                        setSpecs(bike_rcc, 2700, 200, 1300, 8000, 8000);
                    }

                    break;
                }
            case 7:
                {
                    if (level_regex.IsMatch("Level12") || level_regex.IsMatch("Level13"))
                    {
                        setSpecs(bike_rcc, 1800, 150, 1400, 8000, 5000);
                        SetVehicleMass(1000);
                    }
                    else
                    {
                        setSpecs(bike_rcc, 2800, 220, 1400, 8000, 8000);
                    }

                    break;
                }

        }
    }



    /// <summary>
    /// The arguments map in order to engineTorque, maxspeed, minEngineRPM, maxEngineRPM and brake.
    /// For example, (2500, 110, 1000, 8000, 3000) gives torque 2500, top speed 110, an RPM range of
    /// 1000 to 8000 and brake 3000.
    /// </summary>
    void setSpecs(RCCCarControllerV2 rcc, float engineTorque, float maxspeed, float minERpm, float maxErpm, float brake)
    {

        rcc.engineTorque = engineTorque;
        rcc.maxspeed = maxspeed;
        rcc.minEngineRPM = minERpm;
        rcc.maxEngineRPM = maxErpm;
        rcc.brake = brake;
    }

    /// <summary>
    /// Only runs when a car exists, and it expects a Rigidbody on that car.
    /// </summary>
    void SetVehicleMass(float _mass)
    {
        if (current_car)
        {
            current_car.GetComponent<Rigidbody>().mass = _mass;
        }
    }


    /// <summary>
    /// Reapplies the control mode, saves the Timer's current values as the level's starting time
    /// for timed levels, and removes the car's Animator component.
    /// </summary>
    void remove_comp()
    {

        switch_control();

        // remove animation comp.
        if (isTimeBased)
        {
            start_min = Timer.timer_instance.minutes;
            start_Sec = Timer.timer_instance.seconds;
            isCount_Down = true;
        }
        Destroy(current_car.GetComponent<Animator>());

    }

    /// <summary>
    /// Interstitials and banners appear only when the Remove_ads preference is exactly "false". Any
    /// other stored value, or no key at all, suppresses them. The hide calls below run without that
    /// check.
    /// </summary>
    void popUpAd_pause()
    {
        if (PlayerPrefs.GetString("Remove_ads").Equals("false"))
        {
           AdsManager.Instance.showHeyzapUnity();
        }
    }

    void popUpAd_failed()
    {
        if (PlayerPrefs.GetString("Remove_ads").Equals("false"))
        {
            AdsManager.Instance.showHeyzapUnity();
        }
    }

    void popUpAd_complete()
    {
        if (PlayerPrefs.GetString("Remove_ads").Equals("false"))
        {
            AdsManager.Instance.showUnityAdmob();
        }

    }



    void show_smallBanner()
    {
        if (PlayerPrefs.GetString("Remove_ads").Equals("false"))
        {
            AdsManager.Instance.showBanner();
        }

    }

    void Hide_smallBanner()
    {
        AdsManager.Instance.hideBanner();
    }

    void show_LargeBanner()
    {
        if (PlayerPrefs.GetString("Remove_ads").Equals("false"))
        {
            AdsManager.Instance.showBannerLarge();
        }
    }

    void hide_LargeBanner()
    {
        AdsManager.Instance.hideBannerLarge();
    }

    void Hide_Interstitial()
    {
        AdsManager.Instance.HideAdmobInterstitial();
    }






    /// <summary>
    /// Each frame, Escape handling runs first and the end-state checks after it.
    /// </summary>
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // Escape toggles pause only while playing or paused. In any other state it only closes
            // an open respawn dialogue.
            if (current_Status == GameStatus.Game_Play || current_Status == GameStatus.Game_Pause)
            {
                isPause = !isPause;

                if (isPause)
                {


                    isCount_Down = false;
                    current_Status = GameStatus.Game_Pause;
                    // A time scale of 0 stops physics and any pending Invoke calls while paused.
                    Time.timeScale = 0f;
                    pauseDialogue.SetActive(true);
                    gamePlayDialogue.SetActive(false);
                    completeDialogue.SetActive(false);
                    failedDialogue.SetActive(false);
                    popUpAd_pause();
                    show_smallBanner();
                    show_LargeBanner();
                    Time.timeScale = 0f;


                    PlaySound.instance.PlayButtonSound();


                }
                else
                {

                    isCount_Down = true;
                    current_Status = GameStatus.Game_Play;
                    Time.timeScale = 1f;
                    pauseDialogue.SetActive(false);
                    gamePlayDialogue.SetActive(true);
                    completeDialogue.SetActive(false);
                    failedDialogue.SetActive(false);
                    Hide_smallBanner();
                    hide_LargeBanner();
                    PlaySound.instance.PlayButtonSound();
                }
            }
            else if (respawnDialogue.activeInHierarchy)
            {
                // Declining the respawn sets Game_Failed. The check below picks that up in this
                // same Update call and turns it into the failure screen.
                respawnDialogue.SetActive(false);
                current_Status = GameStatus.Game_Failed;
                PlaySound.instance.PlayButtonSound();

            }
        }





        if (current_Status == GameStatus.Game_Complete)
        {
            // Moving to Halt before the other steps makes this branch run only once per
            // completion.
            current_Status = GameStatus.Halt;
            isCount_Down = false;
            // The game runs at 0.2 speed so the crash or finish plays in slow motion until the
            // freeze_time coroutine sets 0.
            Time.timeScale = .2f;
            // Unlocks the next level and pays the level reward and time bonus while the game still
            // runs in slow motion.
            level_completed();
            level_reward();
            StartCoroutine(freeze_time());

            popUpAd_complete();
            show_smallBanner();
            show_LargeBanner();



        }

        else if (current_Status == GameStatus.Game_Failed)
        {
            // Same one-shot pattern as completion, but without unlocking or rewards.
            current_Status = GameStatus.Halt;
            isCount_Down = false;
            Time.timeScale = .2f;
            gamePlayDialogue.SetActive(false);
            failedDialogue.SetActive(true);
            StartCoroutine(freeze_time());

            show_smallBanner();
            popUpAd_failed();
            show_LargeBanner();

        }

        boost_counter();

        if (Input.GetKeyDown(KeyCode.R))
        {
            // Reloads the stored control mode. It does not cycle to another mode.
            switch_control();
        }

    }

    public void show_TimeOver_Text(string str)
    {
        // Does nothing when no label is assigned.
        if (TimeOver_Text)
        {
            TimeOver_Text.text = str;
        }


    }



    /// <summary>
    /// Waits 0.5 s of scaled time before saving, so it stalls while the time scale is 0.
    /// </summary>
    IEnumerator countScore()
    {
        yield return new WaitForSeconds(0.5f);
        PlayerPrefs.SetInt("scores", score);
    }

    /// <summary>
    /// WaitForSeconds(0) resumes on a later frame. The loop of 50 steps (0 to 20 in steps of 0.4)
    /// therefore waits about 50 frames at the slowed speed before stopping time. StopAllCoroutines
    /// in the menu, next, restart and respawn handlers cancels it before it fires.
    /// </summary>
    IEnumerator freeze_time()
    {
        for (float i = 0; i < 20f; i += 0.4f)
        {
            yield return new WaitForSeconds(0);
        }

        Time.timeScale = 0f;
    }

    /// <summary>
    /// Uses the same frame count as freeze_time, then sets the time scale back to 1.
    /// </summary>
    IEnumerator restore_time()
    {
        for (float i = 0; i < 20f; i += 0.4f)
        {
            yield return new WaitForSeconds(0);
        }

        Time.timeScale = 1f;
    }


    void level_completed()
    {
        // The next level is unlocked by scene name only when data_utility has an instance.
        isLoadingADShow = true;

        if (data_utility.instance != null)
        {
            data_utility.instance.Unlock_Nextlevel(Application.loadedLevelName);
        }
        gamePlayDialogue.SetActive(false);
        completeDialogue.SetActive(true);

    }

    void level_reward()
    {
        // Adds a fixed cash amount chosen by scene name. For example, Level4 adds 12000 to
        // total_cash. Other scene names add nothing, but the save and the time bonus below still
        // run.
        switch (Application.loadedLevelName)
        {
            case "Level1":
                PlayerPrefs.SetInt("total_cash", (PlayerPrefs.GetInt("total_cash") + 5000));
                break;
            case "Level2":
                PlayerPrefs.SetInt("total_cash", (PlayerPrefs.GetInt("total_cash") + 7000));
                break;
            case "Level3":
                PlayerPrefs.SetInt("total_cash", (PlayerPrefs.GetInt("total_cash") + 9000));
                break;
            case "Level4":
                PlayerPrefs.SetInt("total_cash", (PlayerPrefs.GetInt("total_cash") + 12000));
                break;
            case "Level5":
                PlayerPrefs.SetInt("total_cash", (PlayerPrefs.GetInt("total_cash") + 13000));
                break;
            case "Level6":
                PlayerPrefs.SetInt("total_cash", (PlayerPrefs.GetInt("total_cash") + 15000));
                break;
            case "Level7":
                PlayerPrefs.SetInt("total_cash", (PlayerPrefs.GetInt("total_cash") + 16000));
                break;
            case "Level8":
                PlayerPrefs.SetInt("total_cash", (PlayerPrefs.GetInt("total_cash") + 18000));
                break;
            case "Level9":
                PlayerPrefs.SetInt("total_cash", (PlayerPrefs.GetInt("total_cash") + 20000));
                break;
            case "Level10":
                PlayerPrefs.SetInt("total_cash", (PlayerPrefs.GetInt("total_cash") + 22000));
                break;
            case "Level11":
                PlayerPrefs.SetInt("total_cash", (PlayerPrefs.GetInt("total_cash") + 25000));
                break;
            case "Level12":
                PlayerPrefs.SetInt("total_cash", (PlayerPrefs.GetInt("total_cash") + 36000));
                break;
            case "Level13":
                PlayerPrefs.SetInt("total_cash", (PlayerPrefs.GetInt("total_cash") + 45000));
                break;

        }

        PlayerPrefs.Save();
        Reward_TimeBonus();

    }

    /// <summary>
    /// The time bonus is also added to total_cash and shown in the bonus label and coins icon when
    /// those are assigned.
    /// </summary>
    void Reward_TimeBonus()
    {
        float cur_Sec = (Timer.timer_instance.minutes * 60) + Timer.timer_instance.seconds;

        float start = (start_min * 60) + start_Sec;

        // cal is the remaining time as a percentage of the starting time. For example, a start of
        // 2:00 is 120 s, and 30 s left gives 25, which is in the second band and pays 1000. When
        // the start is 0 (an untimed level, or remove_comp has not run) the division gives
        // infinity or NaN, both fail the first two tests, and 3000 is paid.
        float cal = (cur_Sec / start) * 100;

        if (cal <= 15f)
        {
            PlayerPrefs.SetInt("total_cash", (PlayerPrefs.GetInt("total_cash") + 500));
            show_timeBonus(500);
        }
        else if (cal <= 30f)
        {
            PlayerPrefs.SetInt("total_cash", (PlayerPrefs.GetInt("total_cash") + 1000));
            show_timeBonus(1000);
        }
        else
        {
            PlayerPrefs.SetInt("total_cash", (PlayerPrefs.GetInt("total_cash") + 3000));
            show_timeBonus(3000);
        }

        if (coins_icon)
        {
            coins_icon.SetActive(true);
        }

        PlayerPrefs.Save();
    }

    void show_timeBonus(int val)
    {
        if (time_BonusText)
        {
            time_BonusText.text = "Time Bonus : " + val;
        }
    }

    /// <summary>
    /// Unlike Escape, this always sets Game_Pause and stops the countdown. If isPause toggles to
    /// false, it only plays the sound and leaves the pause screen and time scale as they were.
    /// </summary>
    public void onPauseClick()
    {
        current_Status = GameStatus.Game_Pause;
        isCount_Down = false;
        isPause = !isPause;
        if (isPause)
        {

            pauseDialogue.SetActive(true);
            gamePlayDialogue.SetActive(false);
            completeDialogue.SetActive(false);
            failedDialogue.SetActive(false);
            popUpAd_pause();
            show_smallBanner();
            show_LargeBanner();
            Time.timeScale = 0f;


        }
        PlaySound.instance.PlayButtonSound();

    }

    public void onResumeClick()
    {
        isCount_Down = true;
        current_Status = GameStatus.Game_Play;
        Time.timeScale = 1f;
        // isPause is set to false directly instead of toggled, so the next Escape or onPauseClick
        // pauses again.
        isPause = false;
        pauseDialogue.SetActive(false);
        gamePlayDialogue.SetActive(true);
        completeDialogue.SetActive(false);
        failedDialogue.SetActive(false);
        Hide_smallBanner();
        hide_LargeBanner();
        PlaySound.instance.PlayButtonSound();
    }

    /// <summary>
    /// timeScale must be 1 before the Invoke, because Invoke counts in scaled time and would never
    /// fire while the game is frozen. StopAllCoroutines first cancels any pending freeze from
    /// freeze_time().
    /// </summary>
    public void onMenuClick()
    {
        StopAllCoroutines();

        Time.timeScale = 1f;
        isLevelShow = true;

        next_level = "";

        if (loading_panel)
        {
            loading_panel.SetActive(true);
        }

        Invoke("start_loading", 3f);

        Hide_smallBanner();
        hide_LargeBanner();
        PlaySound.instance.PlayButtonSound();
        StartCoroutine(restore_time());


    }

    /// <summary>
    /// Invoked 3 s after onMenuClick or onNextClick, and loads menuLevelName in both cases.
    /// </summary>
    void start_loading()
    {
        Application.LoadLevel(menuLevelName);
    }

    /// <summary>
    /// Same flow as onMenuClick, except next_level is left unchanged.
    /// </summary>
    public void onNextClick()
    {
        StopAllCoroutines();

        Time.timeScale = 1f;
        isLevelShow = true;


        if (loading_panel)
        {
            loading_panel.SetActive(true);

        }

        Invoke("start_loading", 3f);

        Hide_smallBanner();
        hide_LargeBanner();
        PlaySound.instance.PlayButtonSound();
        StartCoroutine(restore_time());
    }

    public void onRestartClick()
    {
        // Cancels freeze_time and any other coroutine, then restarts in place through reset_all.
        // restore_time sets the time scale to 1 again about 50 frames later.
        StopAllCoroutines();

        Time.timeScale = 1f;

        reset_all();
        PlaySound.instance.PlayButtonSound();
        StartCoroutine(restore_time());


    }
    /// <summary>
    /// Onreload level click.
    /// </summary>
    public void onReloadLevel()
    {

        // Statics survive the reload, so they are reset here before the current scene index is
        // loaded again.
        Time.timeScale = 1f;
        isPause = false;
        isLevelShow = false;
        isLoadingADShow = false;
        next_level = "";
        hide_allAds();
        StartCoroutine(restore_time());

        Application.LoadLevel(Application.loadedLevel);
    }

    public void fbShare()
    {
        // Opens the URL held in GameConstant.
        Application.OpenURL(GameConstant.facebookLink);
    }


    /// <summary>
    /// isRespawn blocks repeat calls until isRespawnDelay sets it back to true. That coroutine is
    /// started by reset_all, watch_videoTo_Revice and Revive_chance, and Respawn_dialogue's
    /// StopAllCoroutines can cancel it.
    /// </summary>
    public void respawn_vehicle()
    {
        if (isRespawn)
        {
            isRespawn = false;
            isCount_Down = false;
            current_Status = GameStatus.Halt;

            // A purchased permanent respawn forces the free option on every call.
            if (PlayerPrefs.GetString("isRespawnAllTime").Equals("true"))
            {
                reset_chance = 1;
            }

            switch (reset_chance)
            {
                // With the free respawn used up, only the video revive button is offered.
                case 0:
                    Respawn_dialogue(true);
                    respawn_Button.SetActive(false);
                    watchVideo_Button.SetActive(true);
                    if (watch_video_text)
                    {
                        watch_video_text.text = "Watch Video To Revive";
                    }

                    break;
                case 1:
                    Respawn_dialogue(true);
                    respawn_Button.SetActive(true);
                    watchVideo_Button.SetActive(false);
                    if (watch_video_text)
                    {
                        watch_video_text.text = "Respawn";
                    }
                    break;


                default:
                    Respawn_dialogue(false);
                    break;

            }


        }

    }

    /// <summary>
    /// Example starting from 3: the first call gives 2 and the second gives 1, and both reposition
    /// the car at full speed. The third call gives 0, opens the dialogue and slows time. A fourth
    /// call gives -1 and fails the level.
    /// </summary>
    public void Reposition_Vehicle()
    {
        repositionChance--;

        // With the purchase, the count is fixed at 2 after the decrement, so every call lands in
        // case 2.
        if (PlayerPrefs.GetString("isRepositionAllTime").Equals("true"))
        {
            repositionChance = 2;
        }

        switch (repositionChance)
        {
            case 0:
                if (repositionDialogue)
                {
                    repositionDialogue.SetActive(true);
                }
                gamePlayDialogue.SetActive(false);
                current_Status = GameStatus.Halt;
                Time.timeScale = .2f;
                break;
            case 1:
                current_car.GetComponent<RCCCarControllerV2>().resetCarPosition();
                Time.timeScale = 1f;
                break;
            case 2:
                current_car.GetComponent<RCCCarControllerV2>().resetCarPosition();
                Time.timeScale = 1f;
                break;


            default:
                Respawn_dialogue(false);
                break;

        }
    }

    public bool isReposition_dialogue()
    {
        return repositionDialogue.activeInHierarchy;
    }

    /// <summary>
    /// Declining the reposition restores full speed and sets Game_Failed. Update then runs the
    /// failure branch with its slow motion and freeze. StopAllCoroutines ends any loading text
    /// animation still running.
    /// </summary>
    public void hide_RepositionDialogue()
    {
        Time.timeScale = 1f;
        if (repositionDialogue)
        {
            repositionDialogue.SetActive(false);
        }
        current_Status = GameStatus.Game_Failed;

        StopAllCoroutines();
    }



    /// <summary>
    /// Runs 40 steps (0 to 20 in steps of 0.5), one frame each, then allows respawn_vehicle again.
    /// If StopAllCoroutines cancels it first, isRespawn stays false until the coroutine is started
    /// again.
    /// </summary>
    IEnumerator isRespawnDelay()
    {
        for (float i = 0; i < 20f; i += .5f)
        {
            yield return new WaitForSeconds(0);
        }

        isRespawn = true;
    }

    /// <summary>
    /// Mode 0 turns off both accelerometer and steering-wheel steering and shows the button
    /// background. Mode 1 uses the accelerometer and mode 2 the steering wheel, and both hide that
    /// background. The sprite index always equals the mode.
    /// </summary>
    public void switch_control()
    {
        vehicle_control_number = Store_Manager.Current_control_Number;

        // Values other than 0, 1 and 2 leave the steering settings and the button sprite
        // unchanged. control_switch_sprites needs at least three entries.
        switch (vehicle_control_number)
        {
            case 0:
                {
                    current_car.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
                    current_car.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
                    control_switch_Button.sprite = control_switch_sprites[0];
                    button_bg_image.SetActive(true);


                    break;
                }
            case 1:
                {
                    // steer vehicle
                    current_car.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
                    current_car.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
                    control_switch_Button.sprite = control_switch_sprites[1];
                    button_bg_image.SetActive(false);


                    break;
                }
            case 2:
                {
                    // steering wheel
                    current_car.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
                    current_car.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
                    control_switch_Button.sprite = control_switch_sprites[2];
                    button_bg_image.SetActive(false);

                    break;
                }
        }

    }

    public void switch_Camera()
    {
        // Needs an RCCCarCameraConfig component on the current car.
        current_car.GetComponent<RCCCarCameraConfig>().switch_current_camera();
    }

    /// <summary>
    /// true shows the respawn choice and sets Game_Revive, which Update leaves alone. false hides
    /// it and sets Game_Failed, which Update turns into the failure screen. StopAllCoroutines first
    /// cancels freeze_time, restore_time, isRespawnDelay and the loading text.
    /// </summary>
    public void Respawn_dialogue(bool status)
    {
        StopAllCoroutines();
        if (status)
        {
            current_Status = GameStatus.Game_Revive;
            gamePlayDialogue.SetActive(false);
        }
        else
        {
            current_Status = GameStatus.Game_Failed;
            StopAllCoroutines();
            set_loading_text(loading_text, "");
        }


        respawnDialogue.SetActive(status);
    }


    public void watch_videoTo_Revice()
    {
        StopAllCoroutines();
        set_loading_text(loading_text, "");
        video_loading_text = loading_text;
        // Started by name so that watch_videoTo_Reposition can stop it by name.
        StartCoroutine("loadingVideo_text");
        StartCoroutine(isRespawnDelay());
        // Sends the coming video reward to grant_revive_reward.
        isRespawnCheckPoint = true;


        AdsManager.Instance.Show_Rewarded_Unity_Else_Admob();
    }
    public void watch_videoTo_Reposition()
    {
        isRespawnCheckPoint = false;

        // video_loading_text must be pointed at the reposition label before the coroutine starts,
        // since the coroutine writes through that field.
        StopCoroutine("loadingVideo_text");
        set_loading_text(loading_text_repo, "");

        video_loading_text = loading_text_repo;


        set_loading_text(loading_text, "");

        StartCoroutine("loadingVideo_text");


        AdsManager.Instance.Show_Rewarded_Unity_Else_Admob();


    }

    /// <summary>
    /// A single reward callback for both video paths. isRespawnCheckPoint, set by whichever watch
    /// method ran last, picks the branch.
    /// </summary>
    public void grant_Reward_InGamePlay()
    {
        if (isRespawnCheckPoint)
        {
            grant_revive_reward();
        }
        else
        {
            granted_reposition();
        }
    }

    public void grant_revive_reward()
    {
        // Returns the car to its checkpoint, clears the loading label, brings back the gameplay
        // dialogue and restores the timer.
        current_car.GetComponent<RCCCarControllerV2>().resetCar_at_CheckPoint();
        if (video_loading_text)
        {
            video_loading_text.text = "";

        }
        respawnDialogue.SetActive(false);
        gamePlayDialogue.SetActive(true);
        reset_time();
    }


    public void granted_reposition()
    {
        Time.timeScale = 1f;
        // Gives back the chance that brought the count to 0, making it 1. The next
        // Reposition_Vehicle call lowers it to 0 again and reopens the dialogue.
        repositionChance++;

        current_car.GetComponent<RCCCarControllerV2>().resetCarPosition();
        repositionDialogue.SetActive(false);
        gamePlayDialogue.SetActive(true);
        if (video_loading_text)
        {
            video_loading_text.text = "";

        }
        reset_time();

    }

    public void Revive_chance()
    {

        // Uses up the free respawn, so the next death offers only the video revive, unless the
        // permanent respawn flag is stored.
        reset_chance = 0;
        StartCoroutine(isRespawnDelay());
        current_car.GetComponent<RCCCarControllerV2>().resetCar_at_CheckPoint();
        respawnDialogue.SetActive(false);
        gamePlayDialogue.SetActive(true);
        reset_time();
    }

    void boost_counter()
    {

    }

    void boost_fill_amount()
    {

    }


    IEnumerator loadingVideo_text()
    {
        // Steps i from 0.5 to 111.5 in steps of 0.5, one frame per step, for 223 frames. Halves
        // are exact in binary floating point, so the equality tests hit. The text cycles through
        // the Loading dots, shows "Video Not Found!" at 92 and clears at 110.
        for (float i = .5f; i <= 111.5f; i += .5f)
        {
            if (i == 1)
            {
                set_loading_text(video_loading_text, "Loading");
            }
            else if (i == 8)
            {
                set_loading_text(video_loading_text, "Loading.");
            }
            else if (i == 15)
            {
                set_loading_text(video_loading_text, "Loading..");
            }
            else if (i == 21)
            {
                set_loading_text(video_loading_text, "Loading...");
            }
            else if (i == 28)
            {
                set_loading_text(video_loading_text, "Loading");
            }
            else if (i == 35)
            {
                set_loading_text(video_loading_text, "Loading.");
            }
            else if (i == 42)
            {
                set_loading_text(video_loading_text, "Loading..");
            }
            else if (i == 49)
            {
                set_loading_text(video_loading_text, "Loading...");
            }
            else if (i == 55)
            {
                set_loading_text(video_loading_text, "Loading");
            }
            else if (i == 62)
            {
                set_loading_text(video_loading_text, "Loading.");
            }
            else if (i == 69)
            {
                set_loading_text(video_loading_text, "Loading..");
            }
            else if (i == 77)
            {
                set_loading_text(video_loading_text, "Loading...");
            }
            else if (i == 92)
            {
                set_loading_text(video_loading_text, "Video Not Found!");
            }
            else if (i == 110)
            {
                set_loading_text(video_loading_text, "");
            }

            yield return new WaitForSeconds(0);
        }
        // Ends by stopping every coroutine on this component that is still running.
        StopAllCoroutines();
    }

    private void set_loading_text(Text tex, string st)
    {
        // Writes only while the label is active in the hierarchy, so a hidden dialogue keeps its
        // old text.
        if (tex.gameObject.activeInHierarchy)
        {
            tex.text = st;
        }
    }

    public void Purchase_RespawnAllTime()
    {


        // In test mode, item number 3 is stored and the shared test id is bought. Otherwise the
        // respawn product id is bought.
        if (InappPurchases.instance.isTestMode)
        {
            InappPurchases.purchaseItemNo = 3;
            InappPurchases.instance.Purchase(InappPurchases.testId);
        }
        else
        {
            InappPurchases.instance.Purchase(InappPurchases.purchaseRespawnAllTimeId);
        }


    }

    public void PurchasedSuccess_RespawnAllTime()
    {
        // Stores the permanent flag, then revives. From then on, respawn_vehicle reads the flag
        // and sets reset_chance to 1 on every death.
        PlayerPrefs.SetString("isRespawnAllTime", "true");
        Revive_chance();
    }




    public void Purchase_RepositionAllTime()
    {


        // In test mode, item number 4 is stored and the shared test id is bought. Otherwise the
        // reposition product id is bought.
        if (InappPurchases.instance.isTestMode)
        {
            InappPurchases.purchaseItemNo = 4;
            InappPurchases.instance.Purchase(InappPurchases.testId);
        }
        else
        {
            InappPurchases.instance.Purchase(InappPurchases.purchaseRepositionAllTimeId);
        }

    }

    public void PurchasedSuccess_RepositionnAllTime()
    {

        Time.timeScale = 1f;
        // Stores the flag that fixes repositionChance at 2, then repositions the car at once at
        // full speed and closes the reposition dialogue.
        PlayerPrefs.SetString("isRepositionAllTime", "true");

        current_car.GetComponent<RCCCarControllerV2>().resetCarPosition();

        if (repositionDialogue)
        {
            repositionDialogue.SetActive(false);
        }

        if (gamePlayDialogue)
        {
            gamePlayDialogue.SetActive(true);

        }

    }







}
