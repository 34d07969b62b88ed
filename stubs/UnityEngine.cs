// Stand-in for the game engine (UnityEngine), which is not rebuilt here and no registry serves:
// only the types and members the scripts call, with the engine behaviour they rest on. The host
// program (example/) lays out the scene and drives it through Engine: frames, touches, pause.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine.SceneManagement { }

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        static bool Dead(Object o) { return o is null || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return (Dead(a) && Dead(b)) || (ReferenceEquals(a, b) && !Dead(a)); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && Dead(this); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Casts the original to GameObject, so passing a component throws InvalidCastException
            // here; Unity clones the component's whole object and returns the copy's matching
            // component.
            GameObject copy = ((GameObject)(Object)original).CloneTree(null);
            copy.name = original.name + "(Clone)";
            Engine.Activate(copy);
            return (T)(Object)copy;
        }

        /// <summary>Destroys at once (the engine waits for the frame's end; no script here tells).</summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject is destroyed here; any other Object, a component included, is left
            // as it is, where Unity would remove that component from its object.
            if (obj is GameObject go && !go.destroyed)
            {
                go.transform.parent = null;
                Engine.DestroyTree(go);
            }
        }

        /// <summary>There is one scene and no scene loads, so nothing is left to keep.</summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.Components().FirstOrDefault(c => type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy);
        }

        internal Object CloneObject() { return (Object)MemberwiseClone(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name) : this(name, new Type[0]) { }

        /// <summary>A RectTransform among the types takes the place of the plain Transform.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Transform t = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            t.gameObject = this;
            components.Add(t);
            Engine.objects.Add(this);
            foreach (Type type in types.Where(x => !typeof(Transform).IsAssignableFrom(x)))
            {
                AddComponent(type);
            }
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// Deactivating calls no OnDisable here, unlike Unity. On reactivation, Engine.Activate
        /// calls OnEnable again on every component, and Awake only on the ones not yet awake.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Engine.Activate(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>Calls the named method, private ones too, on every script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour c in components.OfType<MonoBehaviour>().ToList())
            {
                received |= Engine.Call(c, methodName, value);
            }
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>An active object by name, or by a "Parent/Child" path.</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject go in Engine.objects.ToList())
            {
                if (!go.activeInHierarchy) continue;
                Transform t = go.transform;
                int i = path.Length - 1;
                while (t != null && i >= 0 && t.name == path[i]) { t = t.parent; i--; }
                if (i < 0) return go;
            }
            return null;
        }

        internal GameObject CloneTree(Transform parent)
        {
            GameObject copy = new GameObject(name, transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.active = active;
            transform.CopyTo(copy.transform);
            copy.transform.parent = parent;
            foreach (Component c in components.Skip(1))
            {
                Component clone = (Component)c.CloneObject();
                clone.gameObject = copy;
                clone.Cloned();
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.CloneTree(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal bool awake;
        internal bool started;
        internal virtual void Cloned() { awake = false; started = false; }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here, so switching it calls neither OnDisable nor OnEnable as Unity's
        /// property does; only Engine.Runs and Physics2D read it.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new KeyValuePair<float, Action>(Time.time + time, new Invoked { owner = this, methodName = methodName }.Run));
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.Value.Target is Invoked v && v.owner == this && v.methodName == methodName);
        }

        sealed class Invoked
        {
            internal MonoBehaviour owner;
            internal string methodName;
            internal void Run() { Engine.Call(owner, methodName, null); }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(this, routine);
            c.Step();
            if (!c.done) Engine.coroutines.Add(c);
            return c;
        }
    }

    /// <summary>A routine run a step a frame; a yielded IEnumerator runs nested to its end first.</summary>
    public sealed class Coroutine
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        internal void Step()
        {
            while (stack.Count > 0)
            {
                if (!owner || !owner.gameObject.activeInHierarchy) break;
                IEnumerator top = stack.Peek();
                if (!Engine.Run(() => top.MoveNext())) { stack.Pop(); continue; }
                if (top.Current is IEnumerator nested) { stack.Push(nested); continue; }
                return;
            }
            done = true;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Keeps localPosition, so the world position moves with the new parent; Unity's
                // parent setter keeps the world position and changes the local one. Example: a
                // child at local (1, 0) under a parent at (5, 0) with scale 2 ends at (7, 0).
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }
        public Vector3 position { get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); } }

        /// <summary>A child by its path, inactive children too.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        internal virtual void CopyTo(Transform t) { t.localPosition = localPosition; t.localScale = localScale; }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;

        internal override void CopyTo(Transform t)
        {
            base.CopyTo(t);
            ((RectTransform)t).sizeDelta = sizeDelta;
            ((RectTransform)t).anchoredPosition = anchoredPosition;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up { get { return new Vector2(0, 1); } }
        public static Vector2 operator -(Vector2 v) { return new Vector2(-v.x, -v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public static class Mathf
    {
        public static bool Approximately(float a, float b) { return Math.Abs(a - b) < Math.Max(1E-06f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>max is exclusive.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    /// <summary>Printed; a message repeated frame after frame shows once, as the console's Collapse.</summary>
    public static class Debug
    {
        static string last;

        public static void Log(object message)
        {
            string text = Convert.ToString(message);
            if (text != last) Console.WriteLine(text);
            last = text;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Always 1/30 s here, and realtimeSinceStartup is the same game clock. Unity measures both
        /// from the real frame, and its real time runs on while the game is paused or slowed.
        /// </summary>
        public static float deltaTime { get { return Engine.FrameTime; } }
        public static float realtimeSinceStartup { get { return time; } }
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Application
    {
        /// <summary>
        /// A fixed word, not the engine version number that Unity reports.
        /// </summary>
        public static string unityVersion { get { return "stand-in"; } }
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The computer's name; Unity gives an identifier for the device.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>Touches are what the host set for this frame; a phone has no mouse.</summary>
    public static class Input
    {
        internal static Touch[] touches = new Touch[0];
        public static bool multiTouchEnabled;
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        /// <summary>
        /// Always zero, and the three button checks below are always false. On a phone, Unity by
        /// default also reports the first touch as the mouse, so mouse-based input gets no touches
        /// here.
        /// </summary>
        public static Vector3 mousePosition { get { return new Vector3(0, 0, 0); } }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
    }

    /// <summary>An orthographic camera looking down its z axis.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            // The result takes the camera's own z and ignores p.z; Unity's orthographic camera
            // adds p.z as a distance in front of it. Example: with size 5 on 1080×1920, HalfWidth
            // is 5·1080/1920 = 2.8125, so screen x = 0 maps to 2.8125 left of the camera.
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * HalfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            // z is always 0 here; Unity gives the point's distance in front of the camera.
            return new Vector3(((p.x - c.x) / HalfWidth + 1) / 2 * Screen.width, ((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, 0);
        }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal void Bounds(out float xMin, out float yMin, out float xMax, out float yMax)
        {
            Vector3 s = transform.lossyScale;
            Vector3 c = transform.position;
            float cx = c.x + offset.x * s.x, cy = c.y + offset.y * s.y;
            float hx = Math.Abs(size.x * s.x) / 2, hy = Math.Abs(size.y * s.y) / 2;
            xMin = cx - hx; xMax = cx + hx; yMin = cy - hy; yMax = cy + hy;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    /// <summary>Hits among the active, enabled box colliders.</summary>
    public static class Physics2D
    {
        static IEnumerable<BoxCollider2D> Colliders()
        {
            return Engine.Components().OfType<BoxCollider2D>().Where(c => c.enabled && c.gameObject.activeInHierarchy);
        }

        public static Collider2D OverlapPoint(Vector2 point)
        {
            foreach (BoxCollider2D c in Colliders())
            {
                c.Bounds(out float xMin, out float yMin, out float xMax, out float yMax);
                if (point.x >= xMin && point.x <= xMax && point.y >= yMin && point.y <= yMax) return c;
            }
            return null;
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (BoxCollider2D c in Colliders())
            {
                c.Bounds(out float xMin, out float yMin, out float xMax, out float yMax);
                float near = 0, far = float.MaxValue;
                if (Slab(origin.x, direction.x, xMin, xMax, ref near, ref far) && Slab(origin.y, direction.y, yMin, yMax, ref near, ref far) && near < nearest)
                {
                    nearest = near;
                    hit.collider = c;
                }
            }
            return hit;
        }

        static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
        {
            if (d == 0) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }

    /// <summary>Kept in a JSON file that the host names; written on Save.</summary>
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, string> values = new Dictionary<string, string>();

        public static void Open(string file)
        {
            path = file;
            values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
        }

        static string Get(string key) { return values.TryGetValue(key, out string v) ? v : null; }
        /// <summary>
        /// Parses whatever text the key holds. A key written by SetFloat, such as 1.5, makes GetInt
        /// throw FormatException, and GetString returns the number's text; Unity gives the default
        /// when the key holds another type.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) { string v = Get(key); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static float GetFloat(string key, float defaultValue = 0) { string v = Get(key); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
        public static string GetString(string key, string defaultValue = "") { return Get(key) ?? defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { values[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void SetString(string key, string value) { values[key] = value; }
        /// <summary>
        /// Open must come first, as it sets the path. This is the only write to disk: Engine.Quit
        /// does not call it, while Unity also saves PlayerPrefs when the application quits.
        /// </summary>
        public static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(values)); }
    }

    /// <summary>A real GET: http(s) through HttpClient, file: from the disk. Asking isDone waits
    /// up to one frame for the answer, as the frame would have taken that long.</summary>
    public sealed class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<string> request;

        public WWW(string url)
        {
            Uri uri = new Uri(url);
            request = uri.IsFile ? File.ReadAllTextAsync(uri.LocalPath) : client.GetStringAsync(uri);
        }

        public bool isDone { get { try { request.Wait(TimeSpan.FromSeconds(Time.deltaTime)); } catch (AggregateException) { } return request.IsCompleted; } }
        public float progress { get { return isDone ? 1 : 0; } }
        public string text { get { return request.IsCompletedSuccessfully ? request.Result : string.Empty; } }
        public string error { get { return request.IsCompleted ? request.Exception?.InnerException.Message : null; } }
    }

    /// <summary>The art is missing: every asset loads as a blank placeholder named by its path.</summary>
    public static class Resources
    {
        /// <summary>
        /// Never null here; Unity's Load returns null for a path with no asset.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }
        public static void UnloadAsset(Object assetToUnload) { }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    /// <summary>Holds the clip last played.</summary>
    public class Animation : Behaviour
    {
        public string playingClip;
        /// <summary>
        /// Returns true even for a clip the component lacks; Unity returns false there and plays
        /// nothing.
        /// </summary>
        public bool Play(string animation) { playingClip = animation; return true; }
        public void Stop() { playingClip = null; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying becomes true when a clip is set and never turns back, as no clip ends and
        /// there is no Stop. In Unity it turns false when a clip that does not loop ends.
        /// PlayOneShot plays nothing here.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void PlayOneShot(AudioClip clip) { }
    }

    /// <summary>The host's side of the engine: the scene's objects, the frame loop, pause.</summary>
    public static class Engine
    {
        public const float FrameTime = 1 / 30f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        /// <summary>What the scripts threw; the engine logs it and goes on with the frame.</summary>
        public static readonly List<Exception> exceptions = new List<Exception>();

        /// <summary>A new start: the old scene's objects are gone (as at an app's end, with no
        /// OnDestroy), and the clock is set back.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear(); invokes.Clear(); coroutines.Clear(); exceptions.Clear();
            Input.touches = new Touch[0];
            Time.time = 0;
        }

        public static IEnumerable<GameObject> Objects() { return objects.Where(o => !o.destroyed).ToList(); }
        internal static IEnumerable<Component> Components() { return objects.ToList().SelectMany(o => o.components.ToList()).Where(c => !c.gameObject.destroyed); }

        /// <summary>One frame: the touches given, Start for new scripts, Update, Invoke, coroutines.</summary>
        public static void Frame(params Touch[] touches)
        {
            // No FixedUpdate, LateUpdate or OnGUI is ever called here, unlike in Unity.
            Input.touches = touches;
            List<MonoBehaviour> live = Components().OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour m in live.Where(m => !m.started && Runs(m)))
            {
                m.started = true;
                Call(m, "Start", null);
            }
            foreach (MonoBehaviour m in live.Where(m => m.started && Runs(m)))
            {
                Call(m, "Update", null);
            }
            foreach (KeyValuePair<float, Action> due in invokes.Where(i => i.Key <= Time.time).ToList())
            {
                invokes.Remove(due);
                due.Value();
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                c.Step();
                if (c.done) coroutines.Remove(c);
            }
            Time.time += FrameTime;
        }

        public static void Pause(bool paused)
        {
            Send("OnApplicationPause", paused);
        }

        /// <summary>The app closes: the scripts are told, then every object is destroyed.</summary>
        public static void Quit()
        {
            Send("OnApplicationQuit", null);
            foreach (GameObject go in Objects().Where(o => o.transform.parent == null)) Object.Destroy(go);
        }

        /// <summary>The message to every running script.</summary>
        static void Send(string methodName, object value)
        {
            foreach (MonoBehaviour m in Components().OfType<MonoBehaviour>().Where(Runs).ToList()) Call(m, methodName, value);
        }

        static bool Runs(MonoBehaviour m) { return m.enabled && m.gameObject.activeInHierarchy && !m.gameObject.destroyed; }

        internal static void Wake(Component c)
        {
            if (!c.awake)
            {
                c.awake = true;
                Call(c, "Awake", null);
            }
            Call(c, "OnEnable", null);
        }

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList()) Wake(c);
            foreach (Transform child in go.transform.children.ToList()) Activate(child.gameObject);
        }

        internal static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList()) DestroyTree(child.gameObject);
            foreach (Component c in go.components.Where(c => c.awake)) Call(c, "OnDestroy", null);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
        }

        /// <summary>Calls a script's method by name, private ones too, with no argument or the one given.</summary>
        internal static bool Call(object target, string methodName, object value)
        {
            for (Type t = target.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
                if (m == null) continue;
                object[] args = m.GetParameters().Length == 0 ? new object[0] : new[] { value };
                Run(() => m.Invoke(target, args));
                return true;
            }
            return false;
        }

        internal static bool Run(Func<bool> step)
        {
            try { return step(); }
            catch (Exception e) { Log(e); return false; }
        }

        static void Run(Action step)
        {
            try { step(); }
            catch (Exception e) { Log(e); }
        }

        static void Log(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            exceptions.Add(e);
            Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }
    }
}
