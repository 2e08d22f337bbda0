// Stand-in for the Unity engine (UnityEngine): only the types and members that src/, example/ and
// tests/ use, plus Engine, the host's frame loop. No physics, rendering or input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only null gives false here; Unity also gives false for a destroyed object.
        /// </summary>
        public static implicit operator bool(Object o) { return (object)o != null; }

        /// <summary>Copies a GameObject with its components and children.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Component fields are copied shallowly, so references still point at the original's
            // objects, while Unity re-points references inside the copied hierarchy; an original
            // that is not a GameObject throws here.
            GameObject copy = ((GameObject)original).Clone(original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        /// <summary>The loaded scene's objects, children included.</summary>
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent ? transform.parent.gameObject.activeInHierarchy : scene.Contains(this)); } }
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component
        {
            // No Awake or OnEnable is sent here; Unity sends them as the component is added.
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public static GameObject Find(string name) { return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

        internal GameObject Clone(string copyName)
        {
            GameObject copy = new GameObject(copyName) { tag = tag, active = active };
            foreach (Component component in components.Where(c => !(c is Transform)))
                copy.components.Add(component.CopyTo(copy));
            foreach (Transform child in transform.children)
                child.gameObject.Clone(child.gameObject.name).transform.SetParent(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        /// <summary>
        /// A plain field, not derived from rotation as in Unity.
        /// </summary>
        public Vector3 localEulerAngles;
        public Transform parent { get; private set; }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent)
        {
            // Position is left as it is and children do not follow their parent, whereas Unity
            // keeps world positions and moves children with the parent.
            if (parent) parent.children.Remove(this);
            parent = newParent;
            newParent.children.Add(this);
        }

        /// <summary>World point into this transform's space (position and rotation; no scale).</summary>
        public Vector3 InverseTransformPoint(Vector3 point) { return Quaternion.Inverse(rotation) * (point - position); }
    }

    public class RectTransform : Transform { }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;

        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

        public void Invoke(string methodName, float time) { Engine.invokes.Add(Tuple.Create(this, methodName, Time.time + time)); }
    }

    /// <summary>
    /// The engine's part that the host drives: frames, coroutines, Invoke and trigger messages,
    /// sent by reflection as the engine does, since the scripts keep them private.
    /// </summary>
    public static class Engine
    {
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static List<Tuple<MonoBehaviour, IEnumerator>> coroutines = new List<Tuple<MonoBehaviour, IEnumerator>>();
        internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();

        /// <summary>One frame: Start once on each new behaviour, then Update, due Invokes and coroutines.</summary>
        public static void Step(float deltaTime)
        {
            Time.time += deltaTime;
            List<MonoBehaviour> live = GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(Alive).ToList();
            foreach (MonoBehaviour behaviour in live.Where(started.Add).ToList())
                if (Alive(behaviour)) Send(behaviour, "Start");
            foreach (MonoBehaviour behaviour in live)
                if (Alive(behaviour)) Send(behaviour, "Update");
            foreach (var invoke in invokes.Where(i => i.Item3 <= Time.time).ToList())
            {
                invokes.Remove(invoke);
                if (Alive(invoke.Item1)) Send(invoke.Item1, invoke.Item2);
            }
            foreach (var coroutine in coroutines.ToList())
                if (!Alive(coroutine.Item1) || !coroutine.Item2.MoveNext()) coroutines.Remove(coroutine);
        }

        /// <summary>Sends OnTriggerEnter (or OnTriggerExit) to both objects, each with the other's Collider.</summary>
        public static void Trigger(GameObject first, GameObject second, bool enter)
        {
            // Sent at once, with none of Unity's Rigidbody or Collider checks; a side without a
            // Collider passes null to the other.
            string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
            foreach (MonoBehaviour behaviour in first.components.OfType<MonoBehaviour>().ToList())
                Send(behaviour, message, second.GetComponent<Collider>());
            foreach (MonoBehaviour behaviour in second.components.OfType<MonoBehaviour>().ToList())
                Send(behaviour, message, first.GetComponent<Collider>());
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add(Tuple.Create(owner, routine));
        }

        static bool Alive(MonoBehaviour behaviour) { return behaviour.enabled && behaviour.gameObject.activeInHierarchy; }

        static void Send(MonoBehaviour behaviour, string method, params object[] args)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // Exceptions reach the host and stop the frame; Unity logs them and goes on with other
            // scripts.
            if (info != null) info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }
        public static string openedURL;
        public static bool quitted;

        /// <summary>Records the index and drops the old scene's objects; the host builds the new scene.</summary>
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            GameObject.scene.Clear();
        }

        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); openedURL = url; }

        public static void Quit() { Console.WriteLine("Application.Quit"); quitted = true; }
    }

    public static class Resources
    {
        /// <summary>Finds path (any extension) under the Resources folder beside the program; null where there is none.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length == 0)
                return null;
            Object asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        /// <summary>
        /// Values live in memory only, while Unity writes them to disk; a missing key gives 0, as
        /// in Unity.
        /// </summary>
        public static int GetInt(string key) { int value; ints.TryGetValue(key, out value); return value; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Mathf
    {
        public const float Rad2Deg = 57.29578f;

        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }

        public static float PingPong(float t, float length)
        {
            // A negative t can give a result below 0 here; Unity wraps t into 0..length first.
            t %= length * 2;
            return length - Math.Abs(t - length);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double half = angle * Math.PI / 360;
            Vector3 u = axis * (float)(Math.Sin(half) / axis.magnitude);
            return new Quaternion(u.x, u.y, u.z, (float)Math.Cos(half));
        }

        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        /// <summary>Rotates v: v + 2w(u x v) + 2u x (u x v).</summary>
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Cross(u, v) * 2;
            return v + t * q.w + Cross(u, t);
        }

        static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }
    }

    public struct UIVertex
    {
        public Vector3 position;
    }

    public struct RaycastHit { }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class Material { public Color color; }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        /// <summary>The last clip played; nothing is heard.</summary>
        public AudioClip played;

        public void PlayOneShot(AudioClip clip) { played = clip; }
    }

    public static class AudioListener
    {
        public static float volume;
    }

    public class Collider : Component { }

    public class Camera : Component { }

    public class SerializeField : Attribute { }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName, int order) { }
    }
}
