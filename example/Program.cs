using System;
using UnityEngine;

/// <summary>Starts the game at Loading and runs one command a line until end of input or quit.</summary>
public static class Program
{
    public static void Main()
    {
        Host.Start("Loading");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Host.Do(line);
        }
        PlayerPrefs.Save();
    }
}
