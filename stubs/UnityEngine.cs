// Stand-in for the Unity engine (namespace UnityEngine), the host that runs the game's scripts.
// It is not Unity: a small runtime written from what the scripts call, running them the way Unity
// does. Objects, components and their messages (Awake, OnEnable, Start, Update, LateUpdate,
// OnDisable, OnDestroy), coroutines and Invoke, time, scene loading and Resources. The host
// (example, tests) builds objects inactive, wires their fields, activates them and calls
// Host.Step to play frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Newtonsoft.Json;

namespace UnityEngine
{
    public class Object
    {
        string nameR;
        internal bool destroyed;

        public virtual string name { get { return nameR; } set { nameR = value; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Host.objects.ToList())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T found) return found;
            return null;
        }

        /// <summary>
        /// A copy of a GameObject with its children and components, or of an asset. As in Unity,
        /// public and [SerializeField] fields are copied and references inside the copied
        /// hierarchy point at the copies.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject go)
            {
                var map = new Dictionary<Object, Object>();
                GameObject copy = CopyTree(go, null, map);
                foreach (var pair in map)
                    if (pair.Key is Component c && !(c is Transform))
                        CopyFields(c, pair.Value, map);
                copy.transform.localPosition = go.transform.localPosition;
                copy.transform.localEulerAngles = go.transform.localEulerAngles;
                copy.transform.localScale = go.transform.localScale;
                copy.SetActive(go.activeSelf);
                return copy as T;
            }
            var asset = (Object)Activator.CreateInstance(original.GetType());
            CopyFields(original, asset, new Dictionary<Object, Object>());
            asset.name = original.name + "(Clone)";
            if (asset is ScriptableObject) Host.Send(asset, "OnEnable");
            return (T)asset;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
            copy.activeSelf = false;
            copy.tag = source.tag;
            map[source] = copy;
            if (parent != null) copy.transform.SetParent(parent);
            foreach (Component c in source.components)
            {
                Component cc = c.GetType() == typeof(Transform) ? copy.transform : copy.AddComponent(c.GetType());
                map[c] = cc;
            }
            foreach (Transform child in source.transform)
            {
                GameObject childCopy = CopyTree(child.gameObject, copy.transform, map);
                childCopy.activeSelf = child.gameObject.activeSelf;
                // Children copied here take only their localPosition; their rotation and scale
                // stay at the defaults, while Unity's Instantiate copies each child's full local
                // transform.
                childCopy.transform.localPosition = child.localPosition;
            }
            return copy;
        }

        internal static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        f.SetValue(target, Remap(f.GetValue(source), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            // A field holding a [Serializable] class object falls through to here, so the copy
            // shares that same instance; Unity gives the clone its own copy of such data.
            return value;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            Host.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Host.Refresh(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            if (c is Transform t)
            {
                // A RectTransform takes the place of the plain Transform, as on UI objects.
                Transform old = transform;
                t.gameObject = this;
                t.parentR = old.parentR;
                t.children.AddRange(old.children);
                foreach (Transform child in old.children) child.parentR = t;
                if (old.parent != null) old.parent.children[old.parent.children.IndexOf(old)] = t;
                components[0] = t;
                return t;
            }
            Add(c);
            Host.Refresh(this);
            return c;
        }

        void Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy) return default(T);
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform.children)
            {
                found = child.gameObject.GetComponentInChildren<T>(includeInactive);
                if (found != null) return found;
            }
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            // Components on inactive objects are found too in this stub; Unity's
            // GetComponentInParent without includeInactive skips inactive objects.
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // Any tag string is accepted, and one that no object carries gives null; Unity throws
            // for a tag that is not defined in the project.
            return Host.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        bool enabledR = true;
        internal bool awoken, onEnableCalled, started;

        public bool enabled
        {
            get { return enabledR; }
            set
            {
                if (enabledR == value) return;
                enabledR = value;
                Host.Refresh(gameObject);
            }
        }

        internal bool isActiveAndEnabled { get { return enabledR && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// On an inactive object this returns null silently; Unity also logs an error that the
        /// coroutine couldn't be started.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // As in Unity, an inactive object starts no coroutine.
            if (!gameObject.activeInHierarchy) return null;
            var co = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(co);
            co.Advance();
            return co;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in Host.coroutines.Where(c => c.owner == this)) co.done = true;
        }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var asset = Activator.CreateInstance<T>();
            Host.Send(asset, "Awake");
            Host.Send(asset, "OnEnable");
            return asset;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentR;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localEulerAnglesR;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentR; } }

        public void SetParent(Transform newParent)
        {
            if (parentR != null) parentR.children.Remove(this);
            parentR = newParent;
            if (newParent != null) newParent.children.Add(this);
            Host.Refresh(gameObject);
        }

        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public Vector3 position
        {
            // Only the parents' positions are summed; parent rotation and scale, which Unity
            // applies, have no effect on position here.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>Angles read back in 0 to 360, as Unity gives them.</summary>
        public Vector3 localEulerAngles
        {
            get { return localEulerAnglesR; }
            set { localEulerAnglesR = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        public Vector3 eulerAngles
        {
            // Angles are added per axis instead of composing rotations, and the sum is not
            // wrapped, so eulerAngles can read above 360 here, unlike Unity.
            get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
            set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
        }

        public Quaternion localRotation
        {
            get { return Quaternion.Euler(localEulerAngles); }
            set { localEulerAngles = value.eulerAngles; }
        }

        public void Rotate(Vector3 eulers) { localEulerAngles = localEulerAngles + eulers; }

        static float Wrap(float angle)
        {
            angle %= 360f;
            return angle < 0 ? angle + 360f : angle;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    /// <summary>
    /// The host's part: plays frames and unloads scenes, as the Unity player does.
    /// </summary>
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public float rate;
        }

        /// <summary>
        /// One frame of the given length: a pending scene load, Start, Update, coroutines,
        /// Invoke, LateUpdate, then coroutines waiting for the end of the frame.
        /// </summary>
        public static void Step(float seconds = 0.1f)
        {
            SceneManagement.SceneManager.LoadPending();
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;

            foreach (MonoBehaviour b in Running())
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in Running())
                if (b.started && b.isActiveAndEnabled) Send(b, "Update");

            // A routine that yields anything besides null, WaitForSeconds or WaitForEndOfFrame,
            // such as a Coroutine or a number, never resumes here; Unity waits for a yielded
            // Coroutine to finish and treats other values as a one-frame wait.
            foreach (Coroutine co in coroutines.ToList())
                if (!co.done && co.frame < Time.frameCount && (co.wait == null || co.wait is WaitForSeconds && Time.time >= co.resumeAt))
                    co.Advance();

            foreach (Invocation inv in invokes.ToList())
            {
                while (inv.due <= Time.time && !inv.owner.destroyed && invokes.Contains(inv))
                {
                    if (inv.rate > 0) inv.due += inv.rate; else invokes.Remove(inv);
                    Send(inv.owner, inv.method);
                }
            }

            foreach (MonoBehaviour b in Running())
                if (b.started && b.isActiveAndEnabled) Send(b, "LateUpdate");

            foreach (Coroutine co in coroutines.ToList())
                if (!co.done && co.wait is WaitForEndOfFrame) co.Advance();
            coroutines.RemoveAll(c => c.done);
        }

        public static void Steps(int frames, float seconds = 0.1f)
        {
            for (int i = 0; i < frames; i++) Step(seconds);
        }

        /// <summary>
        /// Unloads every object (OnDisable, OnDestroy) and starts time over, as a fresh launch of
        /// the player. Loaded assets stay.
        /// </summary>
        public static void Reset()
        {
            DestroyAll();
            Time.time = 0;
            Time.timeScale = 1;
            SceneManagement.SceneManager.pending = null;
        }

        internal static void DestroyAll()
        {
            List<GameObject> all = objects.ToList();
            foreach (GameObject go in all) go.activeSelf = false;
            foreach (GameObject go in all) Sync(go);
            foreach (GameObject go in all)
                foreach (Component c in go.components)
                {
                    if (c is Behaviour b && b.awoken) Send(c, "OnDestroy");
                    c.destroyed = true;
                }
            foreach (GameObject go in all) go.destroyed = true;
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
        }

        static List<MonoBehaviour> Running()
        {
            return objects.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>
        /// Brings an object and its children in line with their active and enabled states:
        /// Awake and OnEnable when they become active, OnDisable (and the end of their
        /// coroutines) when they stop.
        /// </summary>
        internal static void Refresh(GameObject root)
        {
            Sync(root);
            foreach (Transform child in root.transform.children.ToList()) Refresh(child.gameObject);
        }

        static void Sync(GameObject go)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
            {
                if (go.activeInHierarchy)
                {
                    if (!b.awoken)
                    {
                        b.awoken = true;
                        Send(b, "Awake");
                    }
                    if (b.enabled && !b.onEnableCalled && go.activeInHierarchy)
                    {
                        b.onEnableCalled = true;
                        Send(b, "OnEnable");
                    }
                }
                if (b.onEnableCalled && (!b.enabled || !go.activeInHierarchy))
                {
                    b.onEnableCalled = false;
                    if (!go.activeInHierarchy)
                        foreach (Coroutine co in coroutines.Where(c => c.owner == b)) co.done = true;
                    Send(b, "OnDisable");
                }
            }
        }

        /// <summary>Calls a message method by name, public or not, as Unity does.</summary>
        internal static void Send(object target, string message)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, message)] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                // The exception leaves Send and Step and cuts the frame short; Unity logs an
                // exception thrown from a message and goes on with the frame.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal float resumeAt;
        internal int frame;
        internal bool done;

        internal void Advance()
        {
            frame = Time.frameCount;
            if (done || !routine.MoveNext())
            {
                done = true;
                return;
            }
            wait = routine.Current;
            if (wait is WaitForSeconds w) resumeAt = Time.time + w.seconds;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        internal static int frameCount { get; set; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        /// <summary>Set by the host: the folder of the saved game.</summary>
        public static string persistentDataPath { get; set; }
        public static bool runInBackground { get; set; }

        /// <summary>Read from this machine's network interfaces.</summary>
        public static NetworkReachability internetReachability
        {
            get
            {
                bool up = NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
                return up ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
            }
        }

        internal static void Log(string message, LogType type)
        {
            Console.WriteLine(type == LogType.Log ? message : type + ": " + message);
            if (logMessageReceived != null) logMessageReceived(message, string.Empty, type);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Application.Log(message + "", LogType.Log); }
        public static void LogWarning(object message) { Application.Log(message + "", LogType.Warning); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Mathf
    {
        public static float Log10(float f) { return (float)Math.Log10(f); }
    }

    /// <summary>
    /// Assets under src/Resources, copied beside the build. A ScriptableObject is a JSON file of
    /// its public fields; a reference to another asset is that asset's Resources path. A Sprite
    /// or Texture is an image file. Each asset is loaded once and shared.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings { Converters = { new AssetReference() } };
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type type)
        {
            if (loaded.TryGetValue(path, out Object asset)) return asset;
            bool image = typeof(Sprite).IsAssignableFrom(type) || typeof(Texture).IsAssignableFrom(type);
            string file = Path.Combine(Root, path) + (image ? ".png" : ".json");
            if (!File.Exists(file)) return null;
            // An image asset is an empty Sprite or Texture2D named after its file; the .png is
            // only checked for existence, so no pixels or size are read as Unity would.
            asset = (Object)Activator.CreateInstance(image && type == typeof(Texture) ? typeof(Texture2D) : type);
            asset.name = Path.GetFileName(path);
            loaded[path] = asset;
            if (!image)
            {
                JsonConvert.PopulateObject(File.ReadAllText(file), asset, settings);
                Host.Send(asset, "OnEnable");
            }
            return asset;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new T[0];
            string extension = typeof(Sprite).IsAssignableFrom(typeof(T)) ? ".png" : ".json";
            return Directory.GetFiles(dir, "*" + extension, SearchOption.AllDirectories)
                .OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal)
                .Select(f => Load<T>(Path.ChangeExtension(Path.GetRelativePath(Root, f), null).Replace('\\', '/')))
                .ToArray();
        }

        class AssetReference : JsonConverter
        {
            public override bool CanConvert(Type objectType) { return typeof(Object).IsAssignableFrom(objectType); }
            public override bool CanWrite { get { return false; } }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                return reader.Value == null ? null : Load((string)reader.Value, objectType);
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) { throw new NotSupportedException(); }
        }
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
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 v && v == this; }
        public override int GetHashCode() { return HashCode.Combine(x, y, z); }
    }

    /// <summary>A rotation kept as its Euler angles, which is all the scripts read or write.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }
        public static bool operator ==(Color a, Color b) { return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a; }
        public static bool operator !=(Color a, Color b) { return !(a == b); }
        public override bool Equals(object o) { return o is Color c && c == this; }
        public override int GetHashCode() { return HashCode.Combine(r, g, b, a); }
    }

    public class Sprite : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }
    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material materialR;
        public Material material { get { return materialR ?? (materialR = new Material()); } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool loop;
        public float volume = 1f;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying = true;

        public void Stop(bool withChildren = true)
        {
            isPlaying = false;
            if (withChildren)
                foreach (Transform child in transform)
                    child.GetComponentInChildren<ParticleSystem>(true)?.Stop(true);
        }
    }

    public class Camera : Behaviour { }
    public class Canvas : Behaviour { }
    public class Animator : Behaviour { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
        public int order;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    /// <summary>
    /// This attribute has no effect here: AddComponent never adds the named type, while Unity adds
    /// a required component along with the one that declares it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}
