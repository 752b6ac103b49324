using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Drives the host as the program does: a reset engine, a scene, typed commands.</summary>
static class Play
{
    public static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests.prefs");

    static Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", PrefsFile);
    }

    /// <summary>Resets the engine and PlayerPrefs, lets the test seed prefs, then loads the scene and runs a frame.</summary>
    public static void Open(string scene, Action seed = null)
    {
        Engine.Reset();
        seed?.Invoke();
        Host.Start(scene);
        Engine.Frame();
    }

    /// <summary>The menu as a fresh launch opens it (statics as a new process has them), past its 1 s click lock.</summary>
    public static void Menu(Action seed = null)
    {
        Game_Manager.isLevelShow = false;
        Game_Manager.isLoadingADShow = false;
        Game_Manager.next_level = "";
        Open("Menu", seed);
        Do("wait 1.1");
    }

    /// <summary>A level scene past its intro: the car is out, its Animator gone and the timer counting.</summary>
    public static void Level(string scene = "Level1")
    {
        Open(scene);
        Do("wait 3.1");
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands) Host.Do(command);
    }

    /// <summary>Runs a command while the billing stand-in answers paid, which only a test may ask.</summary>
    public static void Paid(string command)
    {
        InappPurchases.AnswerPaid = true;
        try { Host.Do(command); }
        finally { InappPurchases.AnswerPaid = false; }
    }

    public static GameObject Obj(string name) { return Host.Find(name); }
    public static bool On(string name) { return Obj(name).activeInHierarchy; }
    public static string Text(string name) { return Obj(name).GetComponent<Text>().text; }
    public static Vector3 At(string name) { return Obj(name).transform.position; }
    public static bool Said(string text) { return Engine.Output.Any(line => line.Contains(text)); }
}
