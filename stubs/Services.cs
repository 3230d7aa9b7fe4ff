// Stand-in for Unity's time, input, logging, application, JSON, leaderboard and scene services
// (UnityEngine, UnityEngine.SceneManagement).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return World.deltaTime; } }
        public static float unscaledDeltaTime { get { return World.unscaledDeltaTime; } }
        public static float realtimeSinceStartup { get { return (float)World.realtime; } }
        public static float timeScale { get { return World.timeScale; } set { World.timeScale = value; } }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static int touchCount { get { return World.touches.Length; } }
        public static Touch[] touches { get { return World.touches; } }

        public static bool GetKeyDown(string name) { return World.keys.Contains(name); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine("log: " + message); }
    }

    public enum SystemLanguage { Chinese, English, Korean, ChineseSimplified, ChineseTraditional }

    public static class Application
    {
        // The environment may point the save folder elsewhere (tests use a temporary one).
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-player");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Read from the LANG variable: "ko" gives Korean, "zh" gives plain Chinese (never
        /// Simplified or Traditional), and anything else gives English, where Unity asks the
        /// operating system.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                if (lang.StartsWith("ko")) return SystemLanguage.Korean;
                if (lang.StartsWith("zh")) return SystemLanguage.Chinese;
                return SystemLanguage.English;
            }
        }

        /// <summary>
        /// Prints the address instead of opening it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("open: " + url); }

        public static void Quit() { World.Quit(); }
    }

    public static class JsonUtility
    {
        static IEnumerable<FieldInfo> Fields(object obj)
        {
            return obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
                .Where(f => f.DeclaringType.Assembly != typeof(Object).Assembly);
        }

        /// <summary>
        /// Only public fields are written, so private [SerializeField] fields that Unity's
        /// JsonUtility includes are left out.
        /// </summary>
        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(Fields(obj).ToDictionary(f => f.Name, f => f.GetValue(obj)));
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                foreach (FieldInfo f in Fields(objectToOverwrite))
                {
                    if (document.RootElement.TryGetProperty(f.Name, out JsonElement value))
                    {
                        f.SetValue(objectToOverwrite, value.Deserialize(f.FieldType));
                    }
                }
            }
        }
    }

    /// <summary>A plain leaderboard: prints what it is given and reports success.</summary>
    public static class Social
    {
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine("leaderboard: score " + score + " to " + board);
            callback(true);
        }

        public static void ShowLeaderboardUI() { Console.WriteLine("leaderboard: shown"); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = World.activeScene }; }

        public static void LoadScene(string sceneName) { World.sceneToLoad = sceneName; }

        /// <summary>
        /// Returns nothing, where Unity's returns an AsyncOperation, and loads just as LoadScene
        /// does.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) { World.sceneToLoad = sceneName; }
    }
}
