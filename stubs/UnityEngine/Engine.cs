using System;
using System.Collections.Generic;
using System.IO;

// Stand-ins for Unity's small static services: Mathf, Random, Debug (to standard output),
// Application (scenes and quitting; there is no host to quit, so Quit is only recorded) and
// PlayerPrefs (kept in memory for the process).
namespace UnityEngine
{
    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// A whole number from min up to, not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; }

        /// <summary>
        /// Set once Quit has been called.
        /// </summary>
        public static bool HasQuit { get; private set; }

        /// <summary>
        /// Starts a new blank scene of that name.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Scene.Load();
            loadedLevelName = name;
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            HasQuit = true;
        }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return prefs.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void Save()
        {
        }
    }

    public static class Resources
    {
        /// <summary>
        /// A TextAsset is the file Resources/&lt;path&gt;.txt beside the program (null when there is
        /// none); any other asset is a blank one, as the art is not here.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(TextAsset))
                return Activator.CreateInstance<T>();
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (!File.Exists(file))
                return null;
            return new TextAsset { name = path, text = File.ReadAllText(file) } as T;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays nothing: it only keeps whether it is playing.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    /// <summary>
    /// The Android side is not here: a call is only logged.
    /// </summary>
    public class AndroidJavaClass
    {
        private readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaClass " + className + "." + methodName);
        }
    }
}
