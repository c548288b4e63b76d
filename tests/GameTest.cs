using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh on the engine stand-in, with the example's scenes, and drives
/// it with the example's commands. No script may raise an error.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Host.Reset();
        Host.Output = null;
        Ads.AdNetworks.NextVideoResult = Ads.VideoResult.Finished;
        Scenes.Register();
    }

    public void Dispose() => Assert.Empty(Host.Errors);

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Commands.Run(command);
    }

    /// <summary>Starts from the splash scene, then opens the given scene as the game would load it.</summary>
    protected static void Open(int scene)
    {
        Host.LoadScene(0);
        Host.Frame();
        if (scene > 0) Host.LoadScene(scene);
        Host.Frame();
    }

    /// <summary>Opens the level scene on the given saved level.</summary>
    protected static void Play(int level)
    {
        PlayerPrefs.SetInt(Constant._CurrentLevel, level);
        Open(5);
    }

    protected static bool Shown(string name) => GameObject.Find(name);
    protected static GameObject Get(string name) => GameObject.Find(name);
    protected static bool Printed(string line) => Host.Lines.Contains(line);
    protected static int Count(string line) => Host.Lines.Count(l => l == line);
    protected static float Cash => PlayerPrefs.GetFloat(Constant._Cash, 520);
    protected static bool Enabled(string button) => Get(button).GetComponent<Button>().interactable;
    protected static float MusicVolume => AudioManager._Instance.adSource[1].volume;
}
