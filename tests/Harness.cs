using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The game keeps static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a clean engine with the host's scenes and an empty save folder, and fails a
/// test whose scripts logged an error or threw.
/// </summary>
public abstract class Harness : IDisposable
{
    protected readonly List<string> errors = new List<string>();
    protected readonly List<string> logs = new List<string>();

    protected Harness()
    {
        Engine.Reset();
        Application.logMessageReceived += Record;
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "wolf-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Application.persistentDataPath);
        GameManager.isPaused = false;
        APC.saltamosTodos = false;
        PowerBar.alliesVivos = 0;
        Advertisement.nextResult = ShowResult.Finished;
        Scenes.Register();
    }

    void Record(string message, string stack, LogType type)
    {
        logs.Add(message);
        if (type == LogType.Error || type == LogType.Exception) errors.Add(message + "\n" + stack);
    }

    public void Dispose()
    {
        Application.logMessageReceived -= Record;
        Directory.Delete(Application.persistentDataPath, true);
        Assert.True(errors.Count == 0, string.Join("\n", errors));
    }

    protected static void Menu()
    {
        Engine.LoadScene("MainMenu");
        Engine.Frames(2);
    }

    /// <summary>The menu, then Play, as a player starts a run; before Play, the test may change the game data.</summary>
    protected static GameManager Run(Action<GameData> before = null)
    {
        Menu();
        if (before != null) before(GameData.Data);
        MenuManager.instance.Play();
        Engine.Frame();
        return GameManager.Instance;
    }

    protected static void Load(string scene)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    protected static GameObject Player { get { return GameObject.Find("Player"); } }
    protected static APC Apc { get { return Player.GetComponent<APC>(); } }

    /// <summary>An object with a collider, as the physics engine would hand to OnTriggerEnter.</summary>
    protected static GameObject Thing(string name, string tag = "Untagged")
    {
        GameObject go = new GameObject(name, typeof(Collider));
        go.tag = tag;
        return go;
    }

    protected static void Touch(GameObject who, GameObject what)
    {
        who.SendMessage("OnTriggerEnter", what.GetComponent<Collider>());
    }

    /// <summary>Plays the intro so that the player runs.</summary>
    protected static void PastIntro() { Engine.RunSeconds(3.5f); }
}
