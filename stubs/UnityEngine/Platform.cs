// Stand-in for the device the engine runs on: quitting, opening an address (printed) and PlayerPrefs,
// kept as key=value lines in a plain text file so that they outlive the run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// The host ends the program when the game asks to quit.
        /// </summary>
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }
    }

    public static class PlayerPrefs
    {
        static string file = "playerprefs.txt";
        static Dictionary<string, int> values;

        /// <summary>
        /// The file that keeps the values, set by the host; the program's folder unless it says
        /// otherwise.
        /// </summary>
        public static string path
        {
            get => file;
            set
            {
                file = value;
                values = null;
            }
        }

        static Dictionary<string, int> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save() => File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
    }
}
