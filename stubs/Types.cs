// Stand-in for the Unity engine (UnityEngine): the plain types, services and attributes that the
// game's scripts call. There is no renderer, physics world or device behind them: the art is blank,
// rays hit nothing, and what a player would see or hear goes to the trace (Engine.Log).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 down { get { return new Vector3(0, -1, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// Always (0,0,1) here, whatever the object faces; in Unity, forward turns with the
        /// rotation.
        /// </summary>
        public Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public Vector3 position
        {
            // Only the parents' offsets add up here, with no rotation or scale; in Unity, a
            // parent's rotation and scale also change the world position.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value + parent.position * -1; }
        }

        /// <summary>The child of that name, or a blank inactive one.</summary>
        public Transform Find(string name)
        {
            // A missing child is created here, inactive, and kept under this transform, so later
            // calls find the same one; Unity's Find returns null instead.
            var child = children.FirstOrDefault(c => c.name == name);
            if (child == null)
            {
                child = new GameObject(name, false).transform;
                child.parent = this;
                children.Add(child);
            }
            return child;
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Behaviour
    {
        Sprite current;
        public Color color = Color.white;

        internal override void Created() { current = new Sprite(name); }

        public Sprite sprite
        {
            get { return current; }
            set
            {
                if (current == value) { return; }
                current = value;
                Engine.Log("sprite " + name + ": " + (value == null ? "none" : value.name));
            }
        }
    }

    public class Collider : Behaviour { }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    /// <summary>No physics world: rays hit nothing.</summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            return false;
        }
    }

    /// <summary>Screen and world share one flat plane here.</summary>
    public class Camera : Behaviour
    {
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
        public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
        public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public int particleCount;

        public void Emit(int count)
        {
            // The count only grows here; in Unity, particleCount is read-only and falls as
            // particles die.
            particleCount += count;
            Engine.Log("effect " + name + ": " + count + " particles");
        }

        public void Play()
        {
            if (!isPlaying) { Engine.Log("effect " + name + " on"); }
            isPlaying = true;
        }

        public void Stop()
        {
            if (isPlaying) { Engine.Log("effect " + name + " off"); }
            isPlaying = false;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class PropertyAttribute : Attribute { }

    public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }

    public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }

    /// <summary>
    /// The bounds are dropped here; Unity's RangeAttribute keeps them as min and max.
    /// </summary>
    public class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }

    public class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute(int min_lines, int max_lines) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    /// <summary>The pointer, set by the host's or a test's Input.Pointer for one frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        static bool down, up;

        public static void Pointer(float x, float y, bool press, bool release)
        {
            mousePosition = new Vector3(x, y, 0);
            down = press;
            up = release;
        }

        /// <summary>
        /// Only button 0 can read as pressed here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        internal static void EndFrame() { down = up = false; }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 1920 here; Unity gives the real screen's height in pixels.
        /// </summary>
        public static int height { get { return 1920; } }
    }

    public static class Mathf
    {
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log("log " + message); }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int default_value = 0) { object v; return prefs.TryGetValue(key, out v) ? (int)v : default_value; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static string GetString(string key, string default_value = "") { object v; return prefs.TryGetValue(key, out v) ? (string)v : default_value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Engine.Log("open " + url); }
    }

    public class WWW
    {
        /// <summary>URL escaping with a space as "+".</summary>
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        /// <summary>
        /// A ScriptableObject from Resources/&lt;path&gt;.json beside the program; a Sprite as a blank
        /// placeholder named after the path.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(Sprite))
            {
                if (!sprites.ContainsKey(path)) { sprites[path] = new Sprite(path); }
                return (T)(Object)sprites[path];
            }
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file)) { return null; }
            var asset = JsonSerializer.Deserialize<T>(File.ReadAllText(file), new JsonSerializerOptions { IncludeFields = true });
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (var call in listeners.ToList()) { call(); } }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene loads at the end of the frame.</summary>
        public static void LoadScene(string name) { Engine.RequestScene(name); }
    }
}

// Placeholders for namespaces that the scripts name in a using and take nothing from.
namespace UnityEngine.UI { internal class Placeholder { } }
namespace UnityEngine.SocialPlatforms { internal class Placeholder { } }
namespace TMPro { internal class Placeholder { } }
