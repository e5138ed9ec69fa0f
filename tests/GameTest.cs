using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new launch and plays the example's commands.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        Scenes.Register();
        UIControl.HasCamAuthor = false;
        UIControl.CurrentVideoPath = null;
    }

    /// <summary>Runs the commands and returns what the game printed.</summary>
    protected static string Play(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (string command in commands) Commands.Run(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static GameManager Manager { get { return GameManager._instance; } }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static int Lives { get { return PlayerPrefs.GetInt("HeartNum", -1); } }
}
