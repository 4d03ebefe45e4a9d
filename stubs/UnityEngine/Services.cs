// Stand-in of the Unity engine (not the engine): settings file, application, screen, log, game service and GUI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Kept in a plain file in the working directory, a "key TAB value" line each.</summary>
    public static class PlayerPrefs
    {
        const string Path = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(Path))
                    {
                        foreach (string line in File.ReadAllLines(Path))
                        {
                            string[] kv = line.Split('\t');
                            if (kv.Length == 2) values[kv[0]] = kv[1];
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        }

        /// <summary>
        /// Unity writes saved values to disk on quit or on Save; this stub rewrites the whole file
        /// on every SetInt and DeleteAll.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString();
            Save();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(Path, Values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public static class Application
    {
        public static string loadedLevelName
        {
            get { return SceneManagement.SceneManager.current; }
        }

        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }

        public static void OpenURL(string url)
        {
            // Unity opens the link; this stub only prints it.
            Console.WriteLine("would open " + url);
        }

        public static void Quit()
        {
            // Unity ends the application; here only a flag is set.
            Engine.quit = true;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed here, while Unity reports the real window size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>The game service is not rebuilt: its screens are named, not shown.</summary>
    public static class Social
    {
        public static void ShowAchievementsUI()
        {
            Console.WriteLine("would open the game service's achievements screen");
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("would open the game service's leaderboard screen");
        }
    }

    public enum TextAnchor
    {
        MiddleCenter
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public bool wordWrap;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
    }

    /// <summary>No renderer: what is drawn this frame is kept for the player's show.</summary>
    public static class GUI
    {
        public static void Box(Rect position, string text, GUIStyle style)
        {
            Engine.gui.Add(text + " " + style.normal.textColor);
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }
}
