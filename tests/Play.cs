using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, from its own PlayerPrefs file (with the saved
/// lines given), on a freshly built scene 0, and plays it as a player would.
/// </summary>
public abstract class Play
{
    protected Play(params string[] saved)
    {
        string prefs = Path.Combine(Path.GetTempPath(), "playerprefs-" + Guid.NewGuid() + ".txt");
        File.WriteAllLines(prefs, saved);
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        UnityEngine.Random.InitState(7);
        Program.Start();
    }

    protected static GameSystem Game => UnityEngine.Object.FindObjectOfType<GameSystem>();
    protected static Combo Combo => UnityEngine.Object.FindObjectOfType<Combo>();
    protected static Camera Camera => GameObject.Find("MainCamera").GetComponent<Camera>();
    protected static OriginalHammerControl Hammer => GameObject.FindWithTag("Hammer").GetComponent<OriginalHammerControl>();
    protected static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    protected static void Click(string name) => Program.Click(name);
    protected static void Wait(float seconds) => Engine.Run(seconds);

    protected static Sound Sound(string name) => Array.Find(UnityEngine.Object.FindObjectOfType<AudioManager>().sounds, s => s.name == name);

    /// <summary>Charge time that gives a level with Speed 1: each level is 0.2 s of charge.</summary>
    protected static float Charge(int level) => 0.2f * level - 0.1f;

    protected static void Swing(float x, float y, float charge)
    {
        Program.Stick(x, y);
        Click("Load");
        Wait(charge);
        Click("Fire");
    }

    /// <summary>Starts a round past the tutorial with the spawner held, so the test places its own enemies.</summary>
    protected static void Round()
    {
        Click("Play");
        UnityEngine.Object.FindObjectOfType<EnemySpowner>().enabled = false;
        Click("Play");
    }

    /// <summary>An enemy at a spawn place (0 +x, 1 -x, 2 +z, 3 -z), shielded by the given chance in 100.</summary>
    protected static EnemyScript Spawn(int place, int armedPer = 0)
    {
        EnemySpowner spawner = UnityEngine.Object.FindObjectOfType<EnemySpowner>();
        Transform at = spawner.Place[place].transform;
        EnemyScript enemy = UnityEngine.Object.Instantiate(spawner.Enemy, at.position, at.rotation).GetComponent<EnemyScript>();
        enemy.ArmedPer = armedPer;
        Engine.Frame();
        return enemy;
    }
}
