using System;
using System.IO;
using BayatGames.SaveGameFree;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A test starts the host's scenes in a save folder of its own, drives them with the host's commands
/// and reads what the program printed.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter log = new StringWriter();
    protected readonly string saves = Directory.CreateTempSubdirectory().FullName;

    protected GameTest()
    {
        Application.persistentDataPath = saves;
        AudioListener.volume = 1;
        Console.SetOut(log);
        Scenes.Register();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(saves, true);
    }

    /// <summary>Builds the scene and plays its first frame, in which every Start runs.</summary>
    protected void Start(int scene = 1)
    {
        Engine.Start(scene);
        Engine.Frame();
    }

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands) Program.Run(command);
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static string Shown(string name) => Find<Text>(name).text;
    protected static GameManager Manager => Find<GameManager>("EventSystem");
    protected static PlayerManager Player => Find<PlayerManager>("Base");
    protected static GameObject[] Enemies => GameObject.FindGameObjectsWithTag("Enemy");
}
