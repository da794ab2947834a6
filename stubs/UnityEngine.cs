// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members that the game and its
// example call, with Unity's behaviour where the game relies on it. Nothing is rendered: GUI calls are recorded,
// textures and audio clips are blank placeholders with a name. Player plays the Unity player's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class HideInInspectorAttribute : Attribute { }

    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
        static bool Gone(Object o) => o is null || o.destroyed;

        // Clones a GameObject with its components and children; fields that pointed into the original point into the clone.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            var clone = ((GameObject)original).Copy(null, copies);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var component in copies.Values.OfType<Component>())
                for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(component);
                        if (value is Object o && copies.TryGetValue(o, out var copy))
                            field.SetValue(component, copy);
                        else if (value is Object[] array)
                        {
                            array = (Object[])array.Clone();
                            for (var i = 0; i < array.Length; i++)
                                if (array[i] is Object item && copies.TryGetValue(item, out copy))
                                    array[i] = copy;
                            field.SetValue(component, array);
                        }
                    }
            var objects = copies.Values.OfType<GameObject>().ToList();
            Player.objects.AddRange(objects);
            foreach (var o in objects)
                o.live = true;
            foreach (var behaviour in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
                Player.Send(behaviour, "Awake");
            return clone;
        }

        public static void Destroy(Object obj) => Destroy(obj, 0);

        public static void Destroy(Object obj, float t)
        {
            if (obj != null)
                Player.doomed.Add((obj, Player.now + t));
        }
    }

    public class GameObject : Object
    {
        public string tag;
        internal bool live;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            if (this.live = live)
                Player.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public Renderer renderer => GetComponent<Renderer>();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (live && component is MonoBehaviour behaviour)
                Player.Send(behaviour, "Awake");
            return component;
        }

        public static GameObject Find(string name) => Player.objects.FirstOrDefault(o => o.name == name);
        /// <summary>
        /// An unknown tag gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Player.objects.Where(o => o.tag == tag).ToArray();

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name, false) { tag = tag };
            copies[this] = copy;
            copies[transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.local = transform.local;
            copy.transform.rotation = transform.rotation;
            foreach (var component in components.Skip(1))
            {
                var clone = component.Clone(copy);
                copy.components.Add(clone);
                copies[component] = clone;
            }
            foreach (var child in transform.children)
                child.gameObject.Copy(copy.transform, copies);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public AudioSource audio => GetComponent<AudioSource>();
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component Clone(GameObject owner)
        {
            var clone = (Component)MemberwiseClone();
            clone.gameObject = owner;
            if (clone is Behaviour behaviour)
                behaviour.started = false;
            return clone;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        internal Vector3 local;
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // Only the parents' offsets add up here: unlike Unity, a parent's rotation and scale
            // neither move nor turn its children, and each rotation is kept on its own.
            get => up is null ? local : up.position + local;
            set => local = up is null ? value : value - up.position;
        }

        // A child keeps its place in the world when it is given a parent, then follows it.
        public Transform parent
        {
            get => up;
            set
            {
                var world = position;
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
                position = world;
            }
        }

        /// <summary>
        /// Adds to the stored Euler angles, whereas Unity's Rotate turns about the object's own
        /// axes by default.
        /// </summary>
        public void Rotate(float x, float y, float z) => rotation = Quaternion.Euler(rotation.x + x, rotation.y + y, rotation.z + z);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioClip : Object { }
    public class Texture2D : Object { }
    public class GUIStyle { }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public class ParticleAnimator : Component
    {
        public bool autodestruct;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    // Held as Euler angles: the game only sets, turns and eases rotations, and nothing is drawn in 3D.
    public struct Quaternion
    {
        internal float x, y, z;
        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { x = x, y = y, z = z };
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => Euler(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }

    public struct Matrix4x4
    {
        /// <summary>
        /// An all-zero matrix here, not Unity's identity with ones on the diagonal; nothing in this
        /// stub reads GUI.matrix.
        /// </summary>
        public static Matrix4x4 identity => new Matrix4x4();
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
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public static float Round(float f) => (float)Math.Round(f);
        public static float Ceil(float f) => (float)Math.Ceiling(f);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
    }

    public static class Random
    {
        internal static System.Random random = new System.Random();
        public static float value => (float)random.NextDouble();
    }

    public static class Time
    {
        /// <summary>
        /// A fixed step from targetFrameRate, or 30 a second when none is set, rather than Unity's
        /// measured frame time: at 60, each frame is 1/60 s.
        /// </summary>
        public static float deltaTime => 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
        /// <summary>
        /// Always 1 and read-only here, where Unity's can be set.
        /// </summary>
        public static float timeScale => 1;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 480 by 800 screen, where Unity reports the device's size.
        /// </summary>
        public static int width => 480;
        public static int height => 800;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static bool click;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(string name) => down.Contains(name);
        public static bool GetKeyUp(string name) => up.Contains(name);
        /// <summary>
        /// Only the left button can be pressed here, while Unity reports the others too.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && click;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static void LoadLevel(string name) => Player.pending = name;
        public static void Quit() => Player.quit = true;
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public static string GetString(string key) => values.TryGetValue(key, out var value) ? value : "";
        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class GUI
    {
        public static int depth;
        public static Color color;
        public static Matrix4x4 matrix;
        public static void DrawTexture(Rect position, Texture2D image) => Player.drawn.Add(image?.name);
        public static void Label(Rect position, string text, GUIStyle style) => Player.drawn.Add(text);
    }

    public static class GUIUtility
    {
        /// <summary>
        /// Does nothing here, unlike Unity, which scales GUI.matrix about the pivot.
        /// </summary>
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot) { }
    }

    // The Unity player's part: registers the scenes, loads the first, gives each frame its input and runs it.
    public static class Player
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static double now;
        internal static string pending;

        public static IReadOnlyList<GameObject> live => objects;
        public static string scene { get; private set; }
        public static bool quit { get; internal set; }
        // The names of the textures and the label texts that the last frame drew, in order.
        public static readonly List<string> drawn = new List<string>();

        public static void Register(string name, Action build) => scenes[name] = build;

        // A prefab: a template to instantiate, never found, updated or drawn itself.
        public static GameObject Prefab(string name) => new GameObject(name, false);

        // Starts the player afresh, as a new run of the game with Random seeded, on the given scene.
        public static void Boot(string first, int seed)
        {
            Random.random = new System.Random(seed);
            quit = false;
            now = 0;
            Application.targetFrameRate = -1;
            PlayerPrefs.values.Clear();
            AdMobUnityPlugin.Reset();
            GPGSUnityPlugin.Reset();
            Load(first);
        }

        public static void KeyDown(string key) => Input.down.Add(key);
        public static void KeyUp(string key) => Input.up.Add(key);
        public static void Click() => Input.click = true;

        // A finger at screen point x, y, counted from the top left as the game's buttons are.
        public static void Touch(float x, float y, TouchPhase phase) =>
            Input.touches.Add(new Touch { position = new Vector2(x, Screen.height - y), phase = phase });

        // One frame: Update of every live, enabled behaviour (Main and Start before its first), OnGUI of each,
        // then the frame's Destroy calls, then a pending LoadLevel. The input given since the last frame is used up.
        public static void Frame()
        {
            var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => b.enabled))
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Main");
                    Send(behaviour, "Start");
                }
                Send(behaviour, "Update");
            }
            drawn.Clear();
            foreach (var behaviour in behaviours.Where(b => b.enabled && b.started))
                Send(behaviour, "OnGUI");
            var due = doomed.FindAll(d => d.at <= now);
            doomed.RemoveAll(d => d.at <= now);
            due.ForEach(d => Kill(d.obj));
            now += Time.deltaTime;
            if (pending != null)
                Load(pending);
            Input.down.Clear();
            Input.up.Clear();
            Input.touches.Clear();
            Input.click = false;
        }

        static void Load(string name)
        {
            objects.ToList().ForEach(Kill);
            doomed.Clear();
            pending = null;
            scene = name;
            Console.WriteLine("loaded " + name);
            scenes[name]();
        }

        /// <summary>
        /// No OnDisable or OnDestroy is called here, unlike Unity.
        /// </summary>
        static void Kill(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject o)
            {
                objects.Remove(o);
                o.transform.parent = null;
                foreach (var component in o.components)
                    component.destroyed = true;
                o.transform.children.ToList().ForEach(child => Kill(child.gameObject));
            }
        }

        // Calls a message as Unity does: by name, on the most-derived type that has it; an error is shown, not thrown.
        internal static void Send(MonoBehaviour behaviour, string message)
        {
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                for (var type = key.Item1; method == null && type != null; type = type.BaseType)
                    method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[key] = method;
            }
            try
            {
                method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }
    }
}
