using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The start: plays Unity's part. It builds scene 0, runs frames, takes a player's commands on
/// stdin and prints what a player would see.
/// </summary>
public static class Program
{
    public const string Commands = "commands: click NAME, stick X Y, wait SECONDS, look, quit";

    public static void Main()
    {
        Start();
        Console.WriteLine(Commands);
        Console.WriteLine(Status());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            switch (words[0])
            {
                case "click" when words.Length == 2: Click(words[1]); break;
                case "stick" when words.Length == 3: Stick(Number(words[1]), Number(words[2])); break;
                case "wait" when words.Length == 2: Engine.Run(Number(words[1])); break;
                case "look": Look(); break;
                case "quit": return;
                default: Console.WriteLine(Commands); break;
            }
            Console.WriteLine(Status());
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>Registers and loads scene 0, then runs its first frame.</summary>
    public static void Start()
    {
        Engine.quit = false;
        Time.timeScale = 1;
        Stick(0, 0);
        Engine.Register(0, Scene.Build);
        Engine.Load(0);
        Engine.Frame();
    }

    /// <summary>Taps the active button of that name, which takes one frame.</summary>
    public static void Click(string name) => Engine.Frame(() =>
    {
        Button button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == name && b.enabled);
        if (button == null)
            Console.WriteLine("there is no button " + name + " to click");
        else
            button.onClick.Invoke();
    });

    /// <summary>Sets the on-screen stick.</summary>
    public static void Stick(float x, float y)
    {
        CrossPlatformInputManager.SetAxis("X", x);
        CrossPlatformInputManager.SetAxis("Y", y);
    }

    /// <summary>One line: the game's state, score, coins, the combo shown, active canvases and enemies.</summary>
    public static string Status()
    {
        GameSystem game = UnityEngine.Object.FindObjectOfType<GameSystem>();
        string combo = GameObject.Find("Combo")?.GetComponent<Text>().text ?? "-";
        string canvases = string.Join(",", UnityEngine.Object.FindObjectsOfType<Canvas>().Select(c => c.gameObject.name));
        return $"state {game.state} | score {game.Score} | coins {game.Coins} | combo {combo} | canvases {canvases} | enemies {GameObject.FindGameObjectsWithTag("Enemy").Length}";
    }

    /// <summary>Prints every active object with its position and text, and the music that plays.</summary>
    public static void Look()
    {
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            string text = t.GetComponent<Text>()?.text ?? t.GetComponent<TextMeshProUGUI>()?.text;
            Console.WriteLine($"  {t.gameObject.name} {t.position}" + (text == null ? "" : $" \"{text}\""));
        }
        foreach (AudioSource s in UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(s => s.isPlaying && s.loop))
            Console.WriteLine($"  playing {s.clip.name} (volume {s.volume:0.##}, pitch {s.pitch:0.##})");
    }
}
