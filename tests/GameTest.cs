using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the host's scenes afresh: an empty data folder and PlayerPrefs, StaticParams
/// and the sound setting as at a new start, and the printed lines captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();
    protected readonly string Root = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Scenes.Register();
        StaticParams.CurrentLevelType = LevelType.BuildInLevel;
        StaticParams.CurrentLevelListType = LevelListType.BuildInLevels;
        StaticParams.LevelForDelete = 0;
        StaticParams.SelectedPack = 1;
        StaticParams.LevelNumber = 2;
        StaticParams.LastSelectedLevelNumber = 1;
        Restart();
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        if (Directory.Exists(Root)) Directory.Delete(Root, true);
    }

    /// <summary>As a new start of the program: the saved data stays, the engine and the sound setting are read anew.</summary>
    protected void Restart()
    {
        Engine.Reset(Root);
        typeof(Sound).GetField("State", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Sound.SoundState.Undefine);
    }

    /// <summary>Loads the scene as the host does and runs its first frame.</summary>
    protected void Open(string scene)
    {
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    protected void Run(params string[] commands)
    {
        foreach (string command in commands) Program.Execute(command);
    }

    /// <summary>The lines printed since the last call.</summary>
    protected string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    /// <summary>A touch that begins at one point, moves to another and ends there.</summary>
    protected void Drag(float fromX, float fromY, float toX, float toY)
    {
        Run(FormattableString.Invariant($"touch began {fromX} {fromY}"), FormattableString.Invariant($"touch moved {toX} {toY}"),
            FormattableString.Invariant($"touch ended {toX} {toY}"));
    }

    protected static GameObject Find(string path)
    {
        return Program.Find(path);
    }

    protected static string TextAt(string path)
    {
        return Find(path).GetComponent<Text>().text;
    }

    protected string SavedLevel(string name)
    {
        return Path.Combine(Application.persistentDataPath, name);
    }
}
