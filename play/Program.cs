using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the game's scene and runs it on the engine stand-in from commands typed one a
/// line, printing the screen before the first and after each.
/// </summary>
public static class Program
{
    static bool quit;

    public static void Main()
    {
        Application.quitting += () => quit = true;
        GameScene.Build();
        Engine.Frame();
        Show();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Do(line);
            if (!quit)
            {
                Show();
            }
        }
    }

    /// <summary>
    /// tap NAME: a touch; click NAME METHOD: a UI button's click; pause: the pause button;
    /// wait SECONDS: the game runs that long.
    /// </summary>
    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        switch (words.FirstOrDefault())
        {
            case "tap" when target != null:
                Engine.Tap(target);
                break;
            case "tap":
            case "click" when target == null:
                Console.WriteLine("nothing to " + words[0] + ": " + words.ElementAtOrDefault(1));
                break;
            case "click" when words.Length > 2:
                foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
                {
                    behaviour.GetType().GetMethod(words[2])?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                }
                Engine.Frame();
                break;
            case "pause":
                Engine.objects.First(o => o.name == "Pause").SetActive(true);
                Engine.Frame();
                break;
            case "wait" when words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                Engine.Run(seconds);
                break;
            default:
                Console.WriteLine("commands: tap NAME, click NAME METHOD, pause, wait SECONDS");
                break;
        }
    }

    /// <summary>
    /// A line for each object shown: its name, its position and the text it shows.
    /// </summary>
    static void Show()
    {
        foreach (GameObject gameObject in Engine.objects.Where(o => o.activeInHierarchy))
        {
            Text text = gameObject.GetComponent<Text>();
            Vector3 position = gameObject.transform.position;
            string shown = text != null && text.enabled && text.text != "" ? " \"" + text.text + "\"" : "";
            Console.WriteLine(gameObject.name + " (" + Math.Round(position.x) + ", " + Math.Round(position.y) + ")" + shown);
        }
        Console.WriteLine();
    }
}
