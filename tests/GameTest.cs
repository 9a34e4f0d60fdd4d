using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The scripts keep static state (CardN.flag, BGMusic.muted, Time.timeScale), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh through the example and plays typed lines, as the player would.
/// </summary>
public abstract class GameTest
{
    /// <summary>
    /// Clears what an earlier test left: static flags, the kept music and the saved highscores.
    /// </summary>
    protected GameTest()
    {
        BGMusic.muted = false;
        Time.timeScale = 1f;
        Advertisement.ready = false;
        PlayerPrefs.SetString("highscores", "");
        GameObject music = GameObject.FindGameObjectWithTag("GameController");
        if (music)
            UnityEngine.Object.Destroy(music);
        Program.Start();
    }

    /// <summary>
    /// Plays the lines and returns what the game wrote meanwhile.
    /// </summary>
    protected static string Play(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string line in lines)
                Program.Run(line);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static T Get<T>(string path)
    {
        return Program.Find(path).GetComponent<T>();
    }

    protected static bool Shown(string path)
    {
        return Program.Find(path).activeInHierarchy;
    }
}
