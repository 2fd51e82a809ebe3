using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the start's own scene on a reset engine, with a PlayerPrefs file of its own, and
/// reads what the game prints.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter output = new StringWriter();
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
    readonly HashSet<GameObject> played = new HashSet<GameObject>();

    protected GameTest()
    {
        Console.SetOut(output);
        Load();
    }

    public void Dispose()
    {
        File.Delete(prefs);
    }

    /// <summary>
    /// Loads the scene again, as a new run of the game does.
    /// </summary>
    protected void Load()
    {
        PlayerPrefs.path = prefs;
        Engine.Reset();
        GameScene.Build();
        Engine.Frame();
    }

    protected static GameObject Find(string name) => Engine.objects.First(o => o.name == name);
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
    protected static string TextOf(string name) => Get<Text>(name).text;
    protected static bool Alive(GameObject gameObject) => Engine.objects.Contains(gameObject);
    protected static bool IsShape(GameObject o) => o.name.StartsWith("Obstacle") && o.activeInHierarchy;

    /// <summary>
    /// Waits for the box to send a shape that has not been played yet.
    /// </summary>
    protected GameObject NextShape()
    {
        for (int frame = 0; frame < 1000; frame++)
        {
            GameObject shape = Engine.objects.FirstOrDefault(o => IsShape(o) && !played.Contains(o));
            if (shape != null)
            {
                played.Add(shape);
                return shape;
            }
            Engine.Frame();
        }
        throw new Exception("no shape came");
    }

    /// <summary>
    /// Picks the hand that beats the next shape, or the hand of its own kind, and lets them meet.
    /// </summary>
    protected GameObject Play(bool win) => Hit(NextShape(), win);

    protected static GameObject Hit(GameObject shape, bool win)
    {
        string kind = shape.tag.Substring("Obstacle".Length);
        Dictionary<string, string> beaten = new Dictionary<string, string> { ["Stone"] = "paperBtn", ["Paper"] = "scissorBtn", ["Scissor"] = "rockBtn" };
        Program.Do("tap " + (win ? beaten[kind] : kind.Replace("Stone", "Rock").ToLowerInvariant() + "Btn"));
        Program.Do("wait 2");
        return shape;
    }

    /// <summary>
    /// A copy of a shape, under the given tag, set flying at the hand from close by.
    /// </summary>
    protected static GameObject Shoot(string tag)
    {
        GameObject shape = UnityEngine.Object.Instantiate(Get<Spawn>("Box").obstacles[0], new Vector3(-400, 0, 0), Quaternion.identity);
        shape.tag = tag;
        return shape;
    }
}
