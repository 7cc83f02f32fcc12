// Stand-in for the Unity engine's assets, renderers, input, saved data, resources, console and the
// Android bridge: state only, nothing is drawn or played. The Android activity answers a video at
// once and completes no purchase.
using System;
using System.Collections.Generic;
using System.Linq;
using StbImageSharp;

namespace UnityEngine
{
    /// <summary>
    /// State-only versions of Unity's sprites, renderers, input, saved ints, resources, logging,
    /// yield instructions and Android bridge. Nothing is drawn or played, and an image is decoded
    /// only for its size.
    /// </summary>
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : Vector2.zero;
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public int width { get; private set; }
        public int height { get; private set; }

        public bool LoadImage(byte[] data)
        {
            try
            {
                var image = ImageResult.FromMemory(data);
                width = image.Width;
                height = image.Height;
                return true;
            }
            catch (Exception) { return false; }
        }
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];
        public float startWidth, endWidth;
        public Material material = new Material();
        public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
        public void SetPositions(Vector3[] values) => Array.Copy(values, positions, Math.Min(values.Length, positions.Length));
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    /// <summary>Its clip counts as playing until Stop.</summary>
    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; } = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioSource : Behaviour { }

    public class AudioClip : Object { }

    public class CharacterController : Component { }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        // The screen is in world units.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Input
    {
        internal static bool mouseUp;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount { get; internal set; }
        /// <summary>
        /// Only the left button (0) can report a release here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        internal static void Clear() { mouseUp = false; touchCount = 0; keys.Clear(); }
    }

    /// <summary>Kept in PlayerPrefs.txt in the working folder, one key=value a line.</summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= System.IO.File.Exists(File)
            ? System.IO.File.ReadAllLines(File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static void SetInt(string key, int value) => Values[key] = value;
        public static int GetInt(string key) => Values.TryGetValue(key, out var v) ? v : 0;
        public static void Save() => System.IO.File.WriteAllLines(File, Values.Select(p => $"{p.Key}={p.Value}"));
        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
            System.IO.File.Delete(File);
        }
    }

    public static class Resources
    {
        /// <summary>What the host added for the path, else a blank placeholder named after its last part.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            // Unity returns null for a path it cannot find. Here the placeholder is also cached
            // under the path, so later loads get the same object.
            if (!Engine.resources.TryGetValue(path, out var asset))
            {
                string name = path.Split('/').Last();
                asset = systemTypeInstance == typeof(GameObject) ? Engine.Prefab(name) : (Object)Activator.CreateInstance(systemTypeInstance);
                asset.name = name;
                Engine.resources[path] = asset;
            }
            return asset;
        }
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit()
        {
            // Quit only prints and raises quitting, and the process goes on, unlike a Unity
            // player, which exits.
            Console.WriteLine("Application.Quit");
            quitting?.Invoke();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public class YieldInstruction { }

    public class Coroutine : YieldInstruction { }

    public class WaitForEndOfFrame : YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The game's Android activity: each call prints itself; ShowVideoAD reports the video watched at once.</summary>
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine($"Android: {methodName}({string.Join(", ", args)})");
            if (methodName == "ShowVideoAD") GameObject.Find("Android_Unity_Ads")?.SendMessage("VideoHandleAds", args[0].ToString());
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
        /// <summary>
        /// The class name and field name are ignored: each GetStatic gives a new object, and no
        /// Java call is made.
        /// </summary>
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();
    }
}
