// Stand-in for Unity's runtime services: Time, Application, Debug, Resources, RemoteSettings, Input, Cursor, Screen, SystemInfo.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxEditor = 16, WebGLPlayer = 17,
        WSAPlayerX86 = 18, WSAPlayerX64 = 19, WSAPlayerARM = 20
    }
    public enum SystemLanguage
    {
        English = 10, Russian = 30
    }
    public enum CursorLockMode { None, Locked, Confined }
    public enum KeyCode
    {
        None = 0, Mouse0 = 323, Mouse1, Mouse2
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; private set; }
        internal static void Advance(float dt)
        {
            frameCount++; deltaTime = dt * timeScale;
            time += deltaTime;
        }
        internal static void Reset() { time = deltaTime = 0; timeScale = 1; frameCount = 0; }
    }

    public static class Application
    {
        public static RuntimePlatform platform => EngineHost.Platform;
        public static bool isPlaying => true;
        public static bool isEditor => platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.LinuxEditor;
        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
        public static string persistentDataPath => EngineHost.PersistentDataPath;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
    }

    public static class Debug
    {
        /// <summary>
        /// Always true here, whereas Unity gives true only in the editor or a development build.
        /// </summary>
        public static bool isDebugBuild => true;
        static string Str(object o) => o == null ? "Null" : o is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : o.ToString();
        static string Fmt(string format, object[] args) => string.Format(CultureInfo.InvariantCulture, format, args);
        public static void Log(object message) => EngineHost.Write(Str(message));
        public static void Log(object message, Object context) => Log(message);
        public static void LogFormat(Object context, string format, params object[] args) => Log(Fmt(format, args));
        public static void LogWarningFormat(Object context, string format, params object[] args) => LogWarning(Fmt(format, args));
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogErrorFormat(Object context, string format, params object[] args) => LogError(Fmt(format, args));
        public static void LogFormat(string format, params object[] args) => Log(Fmt(format, args));
        public static void LogWarning(object message) => EngineHost.Write("Warning: " + Str(message));
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(Fmt(format, args));
        public static void LogError(object message) => EngineHost.Write("Error: " + Str(message));
        public static void LogErrorFormat(string format, params object[] args) => LogError(Fmt(format, args));
        public static void LogException(Exception exception) => EngineHost.Write("Exception: " + exception);
        /// <summary>
        /// Draws nothing, while Unity draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public class TextAsset : Object
    {
        internal TextAsset(byte[] data) { text = System.Text.Encoding.UTF8.GetString(data); }
        public string text { get; }
    }

    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        internal static void Reset() => cache.Clear();
        internal static T Loaded<T>(string path) where T : Object => cache.TryGetValue((path, typeof(T)), out var o) && o ? (T)o : null;
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        // Text assets come from files; other assets (art, prefabs) are blank placeholders named by their path; a component
        // comes only from the prefab (GameObject) loaded at that path.
        public static Object Load(string path, Type type)
        {
            if (path == null) return null;
            if (cache.TryGetValue((path, type), out var o) && o) return o;
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                var file = new[] { ".json", ".txt", ".bytes", "" }.Select(e => Path.Combine(EngineHost.ResourcesPath, path + e)).FirstOrDefault(File.Exists);
                if (file == null) return null;
                o = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            }
            else if (typeof(Component).IsAssignableFrom(type) && !typeof(Transform).IsAssignableFrom(type))
                // A prefab's component: only a prefab made at that path (Load<GameObject>) carries one.
                return cache.TryGetValue((path, typeof(GameObject)), out o) && o ? ((GameObject)o).GetComponent(type) : null;
            else if (type == typeof(GameObject) || typeof(Transform).IsAssignableFrom(type))
            {
                var go = new GameObject(Path.GetFileName(path)) { asset = true };
                o = type == typeof(GameObject) ? go : typeof(Transform).IsAssignableFrom(type) ? (Object)go.transform : go.AddComponent(type);
            }
            else if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract)
            {
                o = (Object)Activator.CreateInstance(type, true);
                o.name = path;
            }
            else return null;
            return cache[(path, type)] = o;
        }
    }

    // Remote config values read from the JSON object in the file EngineHost.RemoteSettingsPath names; the
    // engine fetches them again (Updated) when the application resumes.
    public static class RemoteSettings
    {
        public delegate void UpdatedEventHandler();
        public static event UpdatedEventHandler Updated;
        static Dictionary<string, JsonElement> values;
        static Dictionary<string, JsonElement> Values => values ?? (values = Read());
        static Dictionary<string, JsonElement> Read()
        {
            var path = EngineHost.RemoteSettingsPath;
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return new Dictionary<string, JsonElement>();
            return JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path));
        }
        internal static void Reset() { values = null; Updated = null; }
        internal static void Fetch() { values = Read(); Updated?.Invoke(); }
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var e) && (e.ValueKind == JsonValueKind.Number ? e.TryGetDouble(out var d) : double.TryParse(e.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) ? (int)d : defaultValue;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static Vector3 mouseDelta;
        public static Vector3 mousePosition { get; private set; }
        public static Vector2 mouseScrollDelta { get; private set; }
        // Virtual buttons named in the input settings: pressed or released this frame.
        static readonly HashSet<string> buttonsDown = new HashSet<string>(), buttonsUp = new HashSet<string>();
        /// <summary>
        /// A button name that was never set gives false here, whereas Unity throws for a name not
        /// defined in the input settings.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => buttonsUp.Contains(buttonName);
        internal static void SetButton(string buttonName, bool isDown) => (isDown ? buttonsDown : buttonsUp).Add(buttonName);
        public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
        /// <summary>
        /// Names are matched after swapping underscores for spaces and ignoring case: any name
        /// containing "scroll" gives the scroll delta, "mouse x" gives a tenth of the pixel
        /// movement, and every other axis, "Mouse Y" included, gives 0. Unity instead reads the
        /// axes defined in the input settings and throws for an undefined name.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            var n = axisName.Replace("_", " ").ToLowerInvariant();
            if (n.Contains("scroll")) return mouseScrollDelta.y;
            if (n == "mouse x") return mouseDelta.x * 0.1f;
            return 0;
        }
        internal static void SetKey(KeyCode key, bool isDown)
        {
            if (isDown) held.Add(key); else held.Remove(key);
        }
        internal static void SetMouse(Vector3 position, int button)
        {
            mouseDelta += position - mousePosition;
            mousePosition = position;
            for (int b = 0; b < 3; b++) SetKey(KeyCode.Mouse0 + b, b == button);
        }
        internal static void SetScroll(float value) => mouseScrollDelta = new Vector2(0, value);
        internal static void EndFrame() { mouseDelta = Vector3.zero; mouseScrollDelta = Vector2.zero; buttonsDown.Clear(); buttonsUp.Clear(); }
        internal static void Reset() { held.Clear(); EndFrame(); mousePosition = Vector3.zero; }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed portrait size that code may set, unlike Unity, whose read-only width and height
        /// report the real window.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = "device-" + Environment.MachineName.Aggregate(2166136261u, (h, c) => (h ^ c) * 16777619u).ToString("x8");
        // The host's processor model (Linux), else its architecture.
        public static string processorType => File.Exists("/proc/cpuinfo") && File.ReadLines("/proc/cpuinfo").FirstOrDefault(l => l.StartsWith("model name")) is string l
            ? l.Split(':')[1].Trim() : System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString();
        // MHz of the host's first core (Linux), 0 when unknown.
        public static int processorFrequency => File.Exists("/proc/cpuinfo") && File.ReadLines("/proc/cpuinfo").FirstOrDefault(l => l.StartsWith("cpu MHz")) is string l
            && double.TryParse(l.Split(':')[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var mhz) ? (int)mhz : 0;
        public static int processorCount => Environment.ProcessorCount;
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
        /// <summary>
        /// Fixed values here, while Unity reports the host's actual graphics device.
        /// </summary>
        public static int graphicsMemorySize => 1024;
        public static string graphicsDeviceName => "Stand-in GPU";
    }
}
