using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its scene in static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as its host program does, on saved values of the test's own, and runs typed
/// commands, returning what they printed.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected void Start(params string[] prefs) {
        string file = Path.GetTempFileName();
        File.WriteAllLines(file, prefs);
        PlayerPrefs.path = file;
        Console.SetOut(output);
        Host.Start();
        Run("wait 3");
    }

    protected string Run(params string[] commands) {
        output.GetStringBuilder().Clear();
        foreach (string command in commands) {
            Host.Do(command);
        }
        return output.ToString();
    }

    protected static int Pref(string key) {
        return PlayerPrefs.GetInt(key, -1);
    }

    protected static T Find<T>(string name) {
        return GameObject.Find(name).GetComponent<T>();
    }
}
