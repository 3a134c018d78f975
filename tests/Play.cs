using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new game on the example's scenes, driven by the example's commands.
/// </summary>
public class Play
{
    private readonly Host host;

    public Play(bool playerWon = false, int seed = 1)
    {
        UnityEngine.Random.InitState(seed);
        TurnManager.playerWon = playerWon;
        host = new Host(TextWriter.Null);
    }

    public static string Message
    {
        get { return Get<Text>("Dialogue/Message").text; }
    }

    public static GameObject Find(string name)
    {
        return Host.Find(name);
    }

    public static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    public Play Run(params string[] lines)
    {
        foreach (string line in lines)
            host.Run(line);
        return this;
    }

    /// <summary>
    /// Runs frames until the condition holds; fails after the given seconds.
    /// </summary>
    public Play Until(Func<bool> condition, float seconds = 30)
    {
        for (float waited = 0; !condition(); waited += 0.02f)
        {
            Assert.True(waited < seconds, "still waiting after " + seconds + " s");
            host.Run("wait 0.02");
        }
        return this;
    }

    /// <summary>
    /// In the room after a won fight: the cat dialogue is over, then the wool is taken.
    /// </summary>
    public static Play WithWool()
    {
        return new Play(playerWon: true).Run("wait 10", "point Wool", "click Wool/HotSpot/Marker/Take").Until(() => Find("Inventory_Wool") != null);
    }

    public static Play Fight(int seed = 1)
    {
        Play play = new Play(seed: seed);
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
        return play.Run("wait 0.1");
    }
}
