// Stand-in for the rest of the Unity engine that the game's scripts use: Debug, PlayerPrefs,
// Resources, Camera, Canvas, Texture2D, GUISkin, UnityEvent and the UI Button. Not Unity.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
    }

    /// <summary>The device's storage, kept in PlayerPrefs.txt in the working folder.</summary>
    public static class PlayerPrefs
    {
        const string StorageFile = "PlayerPrefs.txt";

        static Dictionary<string, int> prefs;

        // Read from the file once, on first use.
        static Dictionary<string, int> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, int>();
                    if (File.Exists(StorageFile))
                        foreach (string line in File.ReadAllLines(StorageFile))
                        {
                            int eq = line.LastIndexOf('=');
                            prefs[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                        }
                }
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in prefs)
                lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(StorageFile, lines);
        }
    }

    /// <summary>Answers the prefabs that the host placed; Unity's asset files are not written.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Keeps a host-built object as the asset at path, out of the scene.</summary>
        public static void Add(string path, GameObject prefab)
        {
            GameObject.scene.Remove(prefab);
            foreach (Transform child in prefab.transform)
                Add(null, child.gameObject);
            if (path != null)
                assets[path] = prefab;
        }

        public static T Load<T>(string path) where T : Object => assets.TryGetValue(path, out Object asset) ? asset as T : null;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }

    public class Canvas : Behaviour
    {
    }

    public class Texture2D : Object
    {
    }

    public class GUISkin : Object
    {
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveListener(UnityAction call) => listeners.Remove(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}
