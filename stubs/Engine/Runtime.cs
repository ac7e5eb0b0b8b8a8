// Stand-in for the Unity engine, not Unity itself: time, input, screen, saved preferences, level
// loading, logging, GUI, animation, audio and the other small services the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        None, Escape, Space, Return,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    }

    /// <summary>Keys and mouse as the host feeds them; down and up are seen in one frame each.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static bool mouseHeld, mouseLast, mouseDown, mouseUp;

        public static Vector3 mousePosition { get; private set; }
        public static bool anyKeyDown => down.Count > 0 || mouseDown;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyUp(string name) => up.Contains(Parse(name));
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

        /// <summary>Key names as typed: a digit is its Alpha key, else the KeyCode's name.</summary>
        public static KeyCode Parse(string name) =>
            name.Length == 1 && char.IsDigit(name[0]) ? KeyCode.Alpha0 + (name[0] - '0')
            : Enum.TryParse(name, true, out KeyCode k) ? k : KeyCode.None;

        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed) held.Add(key); else held.Remove(key);
        }

        /// <summary>Puts the mouse at a screen point (origin bottom left) and sets its button.</summary>
        public static void SetMouse(Vector3 position, bool pressed)
        {
            mousePosition = position;
            mouseHeld = pressed;
        }

        internal static void BeginFrame()
        {
            down = new HashSet<KeyCode>(held.Except(last));
            up = new HashSet<KeyCode>(last.Except(held));
            last.Clear();
            last.UnionWith(held);
            mouseDown = mouseHeld && !mouseLast;
            mouseUp = !mouseHeld && mouseLast;
            mouseLast = mouseHeld;
        }

        internal static void Reset()
        {
            held.Clear();
            last.Clear();
            mouseHeld = mouseLast = false;
        }
    }

    public static class Screen
    {
        public static int width => 960;
        public static int height => 640;
        public static bool showCursor;
        public static bool autorotateToPortrait = true, autorotateToPortraitUpsideDown = true, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
    }

    public static class iPhoneKeyboard
    {
        public static bool autorotateToPortrait = true, autorotateToPortraitUpsideDown = true, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
    }

    /// <summary>Typed values by key; kept in the file the host names, else only in memory.</summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
        static string file;

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");

        public static void DeleteKey(string key)
        {
            if (values.Remove(key)) Save();
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            Save();
        }

        /// <summary>Every key with its type and value, one a line, as they are kept in the file.</summary>
        public static IEnumerable<string> Lines() => values.Select(p =>
            p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" +
            (p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : p.Value.ToString()));

        /// <summary>Starts over from the file (or from nothing when it is null) and keeps it up to date.</summary>
        public static void UseFile(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (string[] p in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                values[p[0]] = p[1] == "int" ? int.Parse(p[2], CultureInfo.InvariantCulture)
                    : p[1] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
        }

        static void Save()
        {
            if (file != null) File.WriteAllLines(file, Lines());
        }
    }

    public static class Application
    {
        static string pending;
        public static string loadedLevelName { get; internal set; } = "";

        public static void LoadLevel(string name) => pending = name;

        internal static void LoadPending()
        {
            string name = pending;
            pending = null;
            if (name == null) return;
            if (Host.builders.TryGetValue(name, out Action builder)) Scene.Load(name, builder);
            else Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
        }
    }

    public static class Debug
    {
        /// <summary>Where log lines go; the console unless the host says otherwise.</summary>
        public static Action<string> Output = Console.WriteLine;

        public static void Log(object message) => Output(message?.ToString() ?? "Null");
        public static void LogError(object message) => Output("Error: " + message);
        public static void LogException(Exception e) => Output("Exception: " + e.GetType().Name + ": " + e.Message);
    }

    public static class Resources
    {
        public static void UnloadUnusedAssets() { }
    }

    /// <summary>Editor drawing: nothing is drawn here.</summary>
    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0, 1);
        public static Color green => new Color(0, 1, 0, 1);
    }

    public class GUISkin : Object { }

    /// <summary>Immediate GUI: what OnGUI draws in a frame is recorded; a button is true when the host clicked it.</summary>
    public static class GUI
    {
        static List<string> drawing = new List<string>();
        static string click;
        public static Color color;
        public static GUISkin skin;

        /// <summary>The labels and buttons of the last frame, as "label: TEXT" or "button: TEXT".</summary>
        public static IReadOnlyList<string> Shown { get; private set; } = new List<string>();

        public static void Label(Rect position, string text) => drawing.Add("label: " + text);

        public static bool Button(Rect position, string text)
        {
            drawing.Add("button: " + text);
            if (click != text) return false;
            click = null;
            return true;
        }

        /// <summary>Clicks the button with this caption in the next frame that draws it.</summary>
        public static void Click(string caption) => click = caption;

        internal static void BeginFrame() => drawing = new List<string>();

        internal static void EndFrame() => Shown = drawing;

        internal static void Reset()
        {
            click = null;
            Shown = drawing = new List<string>();
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
        public static float PingPong(float t, float length) => length - Math.Abs(t % (2 * length) - length);
    }

    public enum WrapMode { Once, Loop, PingPong, ClampForever }

    public sealed class AnimationState
    {
        public float length = 1;
        public float speed = 1;
        public float weight = 1;
        public WrapMode wrapMode;
    }

    /// <summary>Clips by name, each with a placeholder length of 1 s unless the scene sets one.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>The clip last played or cross-faded to.</summary>
        public string playing { get; private set; }

        public AnimationState this[string clip] => states.TryGetValue(clip, out AnimationState s) ? s : states[clip] = new AnimationState();

        public bool Play(string clip)
        {
            playing = clip;
            return true;
        }

        public void CrossFade(string clip, float fadeLength = 0.3f) => playing = clip;

        internal override void CopyFrom(Component source)
        {
            foreach (var p in ((Animation)source).states)
                states[p.Key] = new AnimationState { length = p.Value.length, speed = p.Value.speed, weight = p.Value.weight, wrapMode = p.Value.wrapMode };
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>Plays nothing: each sound played is recorded as "OBJECT: CLIP" for the host to read.</summary>
    public class AudioSource : Behaviour
    {
        public static readonly List<string> played = new List<string>();
        public float volume = 1;
        public AudioClip clip;

        public void Play() => played.Add(name + ": " + clip?.name);
        public void PlayOneShot(AudioClip oneShot) => played.Add(name + ": " + oneShot?.name);
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        public Material material;
    }
}
