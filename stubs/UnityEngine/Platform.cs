// Stand-in of the engine's platform side: Time, Application, PlayerPrefs, Input, Screen, SystemInfo and Debug (to stdout).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Real clock, which the host may move ahead (Engine.AdvanceClock); time and deltaTime are scaled by timeScale. No scene loads and no FixedUpdate run here, so
    /// timeSinceLevelLoad and fixedTime follow time.</summary>
    public static class Time
    {
        static readonly Stopwatch s_clock = Stopwatch.StartNew();
        static double s_lastFrame;
        internal static double s_advanced;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeSinceLevelLoad { get { return time; } }
        public static float fixedTime { get { return time; } }
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static int captureFramerate { get; set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup { get { return (float)(s_clock.Elapsed.TotalSeconds + s_advanced); } }

        internal static void NextFrame()
        {
            double now = s_clock.Elapsed.TotalSeconds + s_advanced;
            unscaledDeltaTime = (float)(now - s_lastFrame);
            deltaTime = unscaledDeltaTime * timeScale;
            s_lastFrame = now;
            time += deltaTime;
            frameCount++;
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    /// <summary>dataPath and persistentDataPath come from the host (UnityEngine.StandIn.Engine.SetPaths).</summary>
    public static class Application
    {
        internal static bool s_quitRequested;

        public static string dataPath { get; internal set; } = string.Empty;
        public static string persistentDataPath { get; internal set; } = string.Empty;
        public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>Kept only: the player runs its own 30 frames a second, in the background too.</summary>
        public static int targetFrameRate { get; set; }
        public static bool runInBackground { get; set; }

        public static void Quit() { s_quitRequested = true; }

        public static void OpenURL(string url) { Console.WriteLine("[app] OpenURL " + url); }

        /// <summary>Writes a blank PNG of the screen's size (nothing is drawn here); a relative name goes under persistentDataPath.</summary>
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Texture2D.Png(Screen.width, Screen.height));
        }
    }

    /// <summary>Kept in PlayerPrefs.json under persistentDataPath, written at each change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_values == null)
                {
                    s_values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                }
                return s_values;
            }
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    public enum TouchPhase { Began }

    public struct Touch
    {
        public TouchPhase phase;
    }

    /// <summary>Keys and touches the host injects hold for the next frame only.</summary>
    public static class Input
    {
        internal static readonly List<KeyCode> s_pendingKeys = new List<KeyCode>();
        internal static readonly List<Touch> s_pendingTouches = new List<Touch>();
        static readonly List<KeyCode> s_keys = new List<KeyCode>();
        static readonly List<Touch> s_touches = new List<Touch>();

        public static bool GetKeyDown(KeyCode key) { return s_keys.Contains(key); }
        public static int touchCount { get { return s_touches.Count; } }
        public static Touch GetTouch(int index) { return s_touches[index]; }

        internal static void NextFrame()
        {
            s_keys.Clear();
            s_keys.AddRange(s_pendingKeys);
            s_pendingKeys.Clear();
            s_touches.Clear();
            s_touches.AddRange(s_pendingTouches);
            s_pendingTouches.Clear();
        }
    }

    /// <summary>A landscape phone screen of fixed size.</summary>
    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        /// <summary>Kept only: this host's screen never sleeps.</summary>
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>This host's own values.</summary>
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }

        public static string deviceModel { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        public static string processorType { get { return RuntimeInformation.ProcessArchitecture + " x" + Environment.ProcessorCount; } }
        /// <summary>In MB.</summary>
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
        /// <summary>No graphics device: the stand-in renderer draws nothing.</summary>
        public static string graphicsDeviceName { get { return "none"; } }
    }

    /// <summary>Debug's log switch: while logEnabled is off, Debug writes nothing.</summary>
    public class Logger
    {
        public bool logEnabled = true;
    }

    /// <summary>Writes to stdout; warnings, errors and exceptions carry a [warning], [error] or [exception] prefix.
    /// Nothing is drawn and no debugger or console is attached, so lines, rays and breaks do nothing.</summary>
    public static class Debug
    {
        public static readonly Logger logger = new Logger();
        public static bool developerConsoleVisible { get; set; }
        public static bool isDebugBuild { get { return true; } }
        public static void Break() { }
        public static void DebugBreak() { }
        public static void ClearDeveloperConsole() { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0f, bool depthTest = true) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0f, bool depthTest = true) { }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void Log(object message) { Write(string.Empty, message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Write("[warning] ", message); }
        public static void LogError(object message) { Write("[error] ", message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception exception) { Write("[exception] ", exception); }

        static void Write(string prefix, object message) { if (logger.logEnabled) Console.WriteLine(prefix + (message == null ? "Null" : message.ToString())); }
    }
}
