using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the scenes that host/Scenes.cs builds, on the host's own commands.
static class Game
{
    public static readonly StringWriter output = new StringWriter();

    static Game()
    {
        Scenes.Register();
        System.Console.SetOut(output);
    }

    // Loads a scene on a fresh save and plays its first frame, after the commands given.
    public static void Load(string scene, int playerLevel = 0, int freeFlight = 0, int newMission = 0, params string[] first)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Player Level", playerLevel);
        PlayerPrefs.SetInt("Free Flight", freeFlight);
        PlayerPrefs.SetInt("New Mission", newMission);
        Input.acceleration = new Vector3(0, 0, -1);
        Input.axes.Clear();
        Application.quitting = false;
        Engine.errors.Clear();
        output.GetStringBuilder().Clear();
        Engine.Load(scene);
        Run(first);
        Run("step");
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
        Assert.Empty(Engine.errors);
    }

    public static void Level(int playerLevel = 0, int freeFlight = 0, int newMission = 0, params string[] first)
    {
        Load("Level 0", playerLevel, freeFlight, newMission, first);
    }

    public static GameObject Get(string name) { return Scenes.Find(name); }
    public static T Get<T>(string name) where T : Component { return Get(name).GetComponent<T>(); }
    public static bool Active(string name) { return Get(name).activeSelf; }
    public static string Printed { get { return output.ToString(); } }

    // Scores n points as the game does: the wing passes through n tokens.
    static int tokens;
    public static void Score(int n)
    {
        for (int i = 0; i < n; i++, tokens++) Run("add Token token" + tokens, "touch Airplane-Wing token" + tokens);
    }

    public static void Near(Vector3 expected, Vector3 actual) { Assert.InRange((expected - actual).magnitude, 0, 0.05f); }
}
