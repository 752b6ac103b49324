/*
 * Counts a level's time down while Game_Manager.instance.isCount_Down is set and shows it as "MM :
 * SS". centiseconds drains by 100 per second of game time; each time it runs out, one second is
 * taken off, or one minute when seconds are already at zero. When all three reach zero, the game
 * is marked failed, "Time Over!" is shown and the camera audio pitch is reset. DisplayTime redraws
 * the text every 0.1 s while isTimeBased stays true.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public static Timer timer_instance;

    [HideInInspector]
    public Text timer_text;
    public float minutes = 5f;
    public float seconds;
    private float centiseconds;
    private bool isCoroutineStarted = true;

    private AudioSource main_camera_audio;

    void OnEnable()
    {

        StartCoroutine(DisplayTime());
    }

    private void Start()
    {
        timer_instance = this;
        Game_Manager.instance.isTimeBased = true;
        // Throws if no object named "timer_text", or none tagged MainCamera, is in the scene.
        timer_text = GameObject.Find("timer_text").GetComponent<Text>();
        main_camera_audio = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>();
        StartCoroutine(DisplayTime());
        isCoroutineStarted = true;
    }

    void Update()
    {
        if (Game_Manager.instance.isCount_Down)
        {
            if (centiseconds <= 0)
            {
                if (seconds <= 0)
                {
                    if (minutes <= 0)
                    {

                        Game_Manager.instance.isCount_Down = false;
                        Game_Manager.instance.current_Status = Game_Manager.GameStatus.Game_Failed;
                        Game_Manager.instance.show_TimeOver_Text("Time Over!");
                        if (main_camera_audio)
                        {
                            main_camera_audio.pitch = 1f;
                        }
                        return;

                    }

                    // Example: 1:00 with centiseconds spent becomes 0:59, and centiseconds then
                    // refills to 100.
                    minutes--;
                    seconds = 59f;
                }
                else if (seconds >= 0)
                {
                    seconds--;
                    if (main_camera_audio)
                    {
                        // Pitch rises to 1.3 for the last 40 seconds.
                        if (minutes <= 0 && seconds <= 40)
                        {
                            main_camera_audio.pitch = 1.3f;
                        }
                    }
                }
                centiseconds = 100;
            }
            centiseconds -= Time.deltaTime * 100f;
        }
    }

    IEnumerator DisplayTime()
    {
        while (Game_Manager.instance.isTimeBased)
        {
            if (timer_text)
            {
                // "00" pads each value to two digits, so minutes 5 and seconds 0 show "05 : 00".
                timer_text.text = string.Format("{0:00} : {1:00}", minutes, seconds);
            }

            yield return new WaitForSeconds(0.1f);
        }
    }

}
