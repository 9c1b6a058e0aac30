using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game fresh, as a new install would, through example/'s scenes and commands, and
/// keeps what the engine prints.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "chessboard-tests-prefs.json"));
        Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
        PlayerPrefs.DeleteAll();
        UnityPurchasing.PayForTest(false);
        Console.SetOut(output);
        Commands.Start();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
    }

    // Runs the commands and returns what they printed.
    protected string Run(params string[] lines)
    {
        output.GetStringBuilder().Clear();
        foreach (string line in lines)
            Commands.Run(line);
        return output.ToString();
    }

    protected static GameObject Find(string name) => Engine.sceneObjects.First(o => o.name == name);

    protected static string Label(string name) => Find(name).GetComponent<Text>().text;

    protected static T Script<T>(string name) => Find(name).GetComponent<T>();

    // The pieces on the board as "E4 piyada_ag", ordered by square.
    protected static string[] Pieces() => GameObject.FindGameObjectsWithTag("fiqur")
        .Select(p => p.GetComponent<OnFiqurClick>().cellID + " " + p.name).OrderBy(p => p).ToArray();

    protected static GameObject PieceAt(string square) => GameObject.FindGameObjectsWithTag("fiqur").FirstOrDefault(p => p.GetComponent<OnFiqurClick>().cellID == square);

    protected static string PieceOn(string square) => PieceAt(square)?.name;

    protected static string[] HistoryLines(string text = null) => (text ?? Label("MovesList")).Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).Skip(1).ToArray();

    protected static int SceneIndex => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;

    protected static void AssertNear(float expected, float actual) => Assert.InRange(actual, expected - 0.001f, expected + 0.001f);
}
