// Plain stand-in of the Unity engine for this project: time, input, screen, saved preferences, resources,
// downloads and the platform. The host sets the input, the screen and the platform.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Seconds of this frame, scaled by timeScale.
        /// </summary>
        public static float deltaTime;
        public static float timeScale = 1;
        internal static float time;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public enum TouchPhase
    {
        Began,
        Moved
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
        public float deltaTime;
    }

    /// <summary>
    /// What the host feeds in; all but the mouse position lasts one frame.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        public static List<KeyCode> keys = new List<KeyCode>();
        public static List<string> buttons = new List<string>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];

        public static bool GetKey(KeyCode key) => keys.Contains(key);

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

        internal static void EndFrame()
        {
            touches = new Touch[0];
            keys.Clear();
            buttons.Clear();
            axes.Clear();
        }
    }

    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
    }

    /// <summary>
    /// Kept in PlayerPrefs.txt beside the program, a line a key, so the values outlive it.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;

        public static string GetString(string key) => Values.TryGetValue(key, out string value) ? value : string.Empty;

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(file, Values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    /// <summary>
    /// Loads PNG textures from the Resources folder beside the program; anything else is not found.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (systemTypeInstance != typeof(Texture2D) || !File.Exists(file)) return null;
            Texture2D texture = new Texture2D(0, 0) { name = path };
            texture.LoadImage(File.ReadAllBytes(file));
            return texture;
        }
    }

    /// <summary>
    /// Downloads a file:// or http:// address in the background; a coroutine that yields it waits until it is done.
    /// </summary>
    public class WWW
    {
        static readonly HttpClient http = new HttpClient();
        readonly string url;
        readonly Task<byte[]> load;

        public WWW(string url)
        {
            this.url = url;
            load = url.StartsWith("file://") ? Task.Run(() => File.ReadAllBytes(new Uri(url).LocalPath)) : http.GetByteArrayAsync(url);
        }

        public bool isDone => load.IsCompleted;

        public string error => load.IsFaulted ? load.Exception.InnerException.Message : null;

        public Texture2D texture
        {
            get
            {
                Texture2D image = new Texture2D(0, 0) { name = url };
                if (load.IsCompletedSuccessfully) image.LoadImage(load.Result);
                return image;
            }
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform;

        public static void OpenURL(string url)
        {
            Console.WriteLine("opens " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("quits");
            Engine.quit = true;
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.MachineName;
        public static string deviceModel => RuntimeInformation.OSArchitecture.ToString();
        public static string deviceName => Environment.MachineName;
        public static string deviceType => "Desktop";
        public static string operatingSystem => RuntimeInformation.OSDescription;
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
    }

    /// <summary>
    /// Logs to standard error, so standard output stays what the screen shows.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }
}
