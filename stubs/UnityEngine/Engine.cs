// Stand-in for Unity written for this project, not Unity's code: time, settings, saving, and the
// host that keeps the scene and runs its frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float time;
        public static int frameCount;
        /// <summary>
        /// Each frame advances a fixed 0.02 s of game time, scaled by timeScale. In Unity,
        /// deltaTime is the measured time since the last frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f * timeScale; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    // Kept in memory.
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { return ints.ContainsKey(key) ? ints[key] : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteKey(string key) { ints.Remove(key); }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "unity3d");
        internal static bool quit;

        // The host may point it elsewhere.
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; }
        }

        // Ends the host's frame loop.
        public static void Quit() { quit = true; }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }

        public static T FromJson<T>(string json)
        {
            try { return JsonSerializer.Deserialize<T>(json, options); }
            catch (JsonException e) { throw new ArgumentException(e.Message); }
        }
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path) { return assets.ContainsKey(path) ? assets[path] : null; }
    }

    public static class QualitySettings
    {
        internal static int level;

        public static int GetQualityLevel() { return level; }
        /// <summary>
        /// The second argument is ignored here; Unity uses it to decide whether to apply costly
        /// changes such as anti-aliasing.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }

    public static class RenderSettings
    {
        public static bool fog;
    }

    // The host's side: what the engine does around the scripts. Used by the example and the tests.
    public static class Host
    {
        internal class Pending { public float time; public Component target; public string method; }

        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Pending> invokes = new List<Pending>();
        static HashSet<Component> started = new HashSet<Component>();

        // Takes the object and its children out of the scene; a resource path also registers it.
        public static GameObject Prefab(GameObject go, string resourcePath = null)
        {
            Remove(go);
            if (resourcePath != null) Resources.assets[resourcePath] = go;
            return go;
        }

        internal static void Remove(GameObject go)
        {
            scene.Remove(go);
            foreach (Transform child in go.transform.children) Remove(child.gameObject);
        }

        // Each frame: Start, FixedUpdate (not while time stands), Update, due Invokes, then time moves on.
        public static void Frame(int count = 1)
        {
            for (int n = 0; n < count && !Application.quit; n++)
            {
                Time.frameCount++;
                foreach (MonoBehaviour b in Live())
                {
                    if (started.Add(b)) Call(b, "Start", null);
                }
                if (Time.timeScale != 0f)
                {
                    // Exactly one FixedUpdate runs per frame here, while Unity runs it zero or
                    // more times per frame to keep a fixed physics step.
                    foreach (MonoBehaviour b in Live()) Call(b, "FixedUpdate", null);
                }
                foreach (MonoBehaviour b in Live()) Call(b, "Update", null);
                foreach (Pending p in invokes.FindAll(p => p.time <= Time.time))
                {
                    invokes.Remove(p);
                    if (scene.Contains(p.target.gameObject)) Call(p.target, p.method, null);
                }
                Time.time += Time.deltaTime;
            }
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in scene.ToArray())
            {
                foreach (Component c in go.components)
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b != null && b.enabled && go.activeInHierarchy && scene.Contains(go)) live.Add(b);
                }
            }
            return live;
        }

        internal static void Call(Component target, string method, object value)
        {
            foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (m.Name != method || m.DeclaringType == typeof(MonoBehaviour)) continue;
                int count = m.GetParameters().Length;
                if (count == 0) m.Invoke(target, null);
                else if (count == 1) m.Invoke(target, new object[] { value });
                return;
            }
        }

        // A press does nothing while the button is not interactable or not active.
        public static void Press(Button button)
        {
            if (button.interactable && button.gameObject.activeInHierarchy) button.onClick.Invoke();
        }

        // A fresh scene and engine state.
        public static void Reset()
        {
            scene.Clear();
            invokes.Clear();
            started.Clear();
            Resources.assets.Clear();
            PlayerPrefs.ints.Clear();
            Time.timeScale = 1f;
            Time.time = 0f;
            Time.frameCount = 0;
            QualitySettings.level = 0;
            RenderSettings.fog = false;
            Application.quit = false;
            Advertisement.answer = ShowResult.Failed;
            CrossPlatformInputManager.axes.Clear();
        }
    }
}
