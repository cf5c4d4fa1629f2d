// Stand-in for the Unity engine's object model and player loop: Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, coroutines and scene loading, as shared/ENGINE.md describes.
// Engine is not part of Unity: it is the host's side (registering scene builders, making prefabs,
// running frames), the part of the player that loads scenes and drives the loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object { return Engine.Clone(original); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Engine.Clone(original, root => { root.transform.position = position; root.transform.rotation = rotation; });
        }
        public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component).gameObject;
            go.transform.root.gameObject.dontDestroy = true;
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.SceneObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T t) return t;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool isPrefab, dontDestroy;
        internal bool active = true;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Transform t = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            t.gameObject = this;
            this.components.Add(t);
            Engine.objects.Add(this);
            foreach (Type type in components)
                if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        internal bool inScene { get { return !destroyed && !transform.root.gameObject.isPrefab; } }

        public void SetActive(bool value)
        {
            // Here a first activation only runs Awake; Unity also calls OnEnable on every
            // activation and OnDisable on deactivation, which this stub never calls.
            if (active == value) return;
            active = value;
            if (value) Engine.AwakeHierarchy(this);
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (inScene && activeInHierarchy && !Engine.loading) Engine.Awake(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>() { foreach (Component c in components) if (c is T t) return t; return default(T); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform.children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>Calls the named method on every script of this active object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) received |= Engine.Call(c, methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) { return Engine.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.name == name); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.SceneObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        [NonSerialized] GameObject owner;
        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner != null ? owner.name : base.name; } set { if (owner != null) owner.name = value; else base.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        /// <summary>
        /// Setting enabled only flips the flag in this stub; Unity calls OnEnable or OnDisable on
        /// the script when the value changes.
        /// </summary>
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
        public bool isActiveAndEnabled { get { return isEnabled && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // This stub starts the routine even on an inactive object, where Unity refuses it and
            // logs an error.
            Coroutine co = new Coroutine { owner = this, routine = routine, startFrame = Engine.frameCount };
            Engine.Step(co);
            if (!co.done) Engine.coroutines.Add(co);
            return co;
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int startFrame;
        internal float resumeAt;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public enum Space { World, Self }

    public class Transform : Component
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 position
        {
            get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
            set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
            set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }
        /// <summary>The angles Quaternion.Euler takes to give rotation, in degrees from 0 to 360.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                Quaternion q = rotation;
                double x = Math.Asin(Math.Max(-1.0, Math.Min(1.0, 2.0 * (q.w * q.x - q.y * q.z))));
                double y = Math.Atan2(2.0 * (q.w * q.y + q.x * q.z), 1.0 - 2.0 * (q.x * q.x + q.y * q.y));
                double z = Math.Atan2(2.0 * (q.w * q.z + q.x * q.y), 1.0 - 2.0 * (q.x * q.x + q.z * q.z));
                Func<double, float> degrees = r => (float)((r * 180.0 / Math.PI + 360.0) % 360.0);
                return new Vector3(degrees(x), degrees(y), degrees(z));
            }
        }
        public Vector3 lossyScale { get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, q = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(q.x / s.x, q.y / s.y, q.z / s.z);
        }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        public void Rotate(float xAngle, float yAngle, float zAngle) { localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle); }
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
        }

        /// <summary>Keeps the world position, rotation and scale, as the engine's default does.</summary>
        public void SetParent(Transform p)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            SetParentKeepLocal(p);
            position = pos;
            rotation = rot;
            Vector3 ps = p == null ? Vector3.one : p.lossyScale;
            localScl = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
            Engine.AwakeHierarchy(gameObject);
        }

        internal void SetParentKeepLocal(Transform p)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = p;
            if (p != null) p.children.Add(this);
        }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    /// <summary>
    /// The host's side of the engine: scene builders, prefabs and the frame loop. One frame is 1/30 s
    /// of real time; frames run as fast as the machine goes.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static string pendingScene;
        internal static bool loading;
        internal static string activeScene = "";
        public static int frameCount { get; private set; }

        public static void RegisterScene(string name, Action build) { builders[name] = build; }

        /// <summary>Makes an object outside the scene that Instantiate copies: never found, never updated.</summary>
        public static GameObject Prefab(string name, params Type[] components)
        {
            GameObject go = new GameObject(name, components.Where(t => t == typeof(RectTransform)).ToArray());
            go.isPrefab = true;
            foreach (Type t in components) if (t != typeof(RectTransform)) go.AddComponent(t);
            return go;
        }

        /// <summary>Loads a scene at once, as the player does for its first scene.</summary>
        public static void LoadScene(string name) { pendingScene = name; LoadPending(); }

        internal static void RequestLoad(string name) { pendingScene = name; }

        /// <summary>Forgets every object, saved preference, key and clock value; registered scenes stay.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) MarkDestroyed(go);
            objects.Clear(); coroutines.Clear(); doomed.Clear();
            pendingScene = null; activeScene = ""; frameCount = 0;
            Time.Reset(); Input.Reset(); PlayerPrefs.DeleteAll();
        }

        public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }
        public static void RunSeconds(float seconds) { Frames((int)Math.Round(seconds / FrameTime)); }

        /// <summary>
        /// The loop calls Start, Update, coroutines, Animator ticks and LateUpdate; unlike Unity's
        /// player loop, it never calls FixedUpdate.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            Input.BeginFrame();
            Time.Advance(FrameTime);
            List<MonoBehaviour> scripts = SceneObjects().ToList().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in scripts)
                if (!b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start", null); }
            foreach (MonoBehaviour b in scripts)
                if (b.started && b.isActiveAndEnabled) Call(b, "Update", null);
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) co.done = true;
                else if (co.startFrame < frameCount && Time.time >= co.resumeAt) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Animator a in SceneObjects().SelectMany(g => g.components).OfType<Animator>().ToList())
                if (a.isActiveAndEnabled) a.Tick(Time.deltaTime);
            foreach (MonoBehaviour b in scripts)
                if (b.started && b.isActiveAndEnabled) Call(b, "LateUpdate", null);
            foreach (KeyValuePair<Object, float> d in doomed.ToList())
                if (d.Value <= Time.time) { doomed.Remove(d); DestroyNow(d.Key); }
            LoadPending();
        }

        internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => g.inScene); }

        internal static void Awake(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || b.awoken) return;
            b.awoken = true;
            Call(b, "Awake", null);
        }

        internal static void AwakeHierarchy(GameObject go)
        {
            if (loading || !go.inScene || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList()) Awake(c);
            foreach (Transform child in go.transform.children.ToList()) AwakeHierarchy(child.gameObject);
        }

        /// <summary>Calls a script's method by name, as the engine does; an exception is logged, not thrown.</summary>
        internal static bool Call(Component target, string name, object arg)
        {
            string key = target.GetType().FullName + "." + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null) return false;
            try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        internal static void Step(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) { co.done = true; return; }
                WaitForSeconds wait = co.routine.Current as WaitForSeconds;
                // Only WaitForSeconds delays here. Any other yielded value resumes on the next
                // frame, including a nested IEnumerator or Coroutine. Unity instead waits for a
                // nested coroutine to finish and honours WaitForEndOfFrame, WaitForFixedUpdate and
                // WaitUntil.
                co.resumeAt = wait == null ? float.NegativeInfinity : Time.time + wait.seconds;
            }
            catch (Exception e) { co.done = true; Debug.LogException(e); }
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            go.transform.SetParentKeepLocal(null);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            // Destruction here only marks and unlinks objects; Unity first calls OnDisable and
            // OnDestroy on their scripts, which this stub never does.
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        static void LoadPending()
        {
            string name = pendingScene;
            pendingScene = null;
            if (name == null) return;
            Action build;
            if (!builders.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject go in SceneObjects().Where(g => g.transform.parent == null && !g.dontDestroy).ToList()) DestroyNow(go);
            activeScene = name;
            Time.timeSinceLevelLoad = 0;
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (GameObject go in SceneObjects().Where(g => g.transform.parent == null).ToList()) AwakeHierarchy(go);
        }

        internal static T Clone<T>(T original, Action<GameObject> place = null) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneObject(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            if (place != null) place(copy);
            AwakeHierarchy(copy);
            return (T)map[original];
        }

        static GameObject CloneObject(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = source.tag;
            copy.active = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
            {
                Component d = (Component)Activator.CreateInstance(c.GetType(), true);
                d.gameObject = copy;
                copy.components.Add(d);
                map[c] = d;
            }
            foreach (Transform child in source.transform.children)
                CloneObject(child.gameObject, map).transform.SetParentKeepLocal(copy.transform);
            return copy;
        }

        // Engine types copy their whole state; scripts copy what the engine serializes: public and
        // [SerializeField] fields, not dictionaries.
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    // A field holding a plain class object keeps the same instance in the copy
                    // here; Unity deep-copies [Serializable] classes on Instantiate and copies no
                    // other class objects.
                    if (!engineType && ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(Dictionary<,>))) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null)) { Object mapped; return map.TryGetValue(o, out mapped) ? mapped : o; }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            IDictionary dict = value as IDictionary;
            if (dict != null)
            {
                IDictionary copy = (IDictionary)Activator.CreateInstance(value.GetType());
                foreach (DictionaryEntry e in dict) copy[e.Key] = e.Value;
                return copy;
            }
            return value;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        /// <summary>The scene's top objects; those given to DontDestroyOnLoad are not in it.</summary>
        public GameObject[] GetRootGameObjects()
        {
            return Engine.SceneObjects().Where(g => g.transform.parent == null && !g.dontDestroy).ToArray();
        }
    }

    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
