// Stand-in for Unity's engine modules that the scripts call: time, input, screen, saved
// preferences, application, logging, camera, animation, audio, character controller, physics
// fields, renderers, canvas groups and sprites. Nothing is drawn or heard: each keeps the state
// the scripts set and read, as shared/ENGINE.md describes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void Advance(float frame)
        {
            unscaledDeltaTime = frame;
            // Nothing caps the step: Unity holds deltaTime to Time.maximumDeltaTime, while here a
            // long frame goes whole into deltaTime, time and timeSinceLevelLoad.
            deltaTime = frame * timeScale;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
        }

        internal static void Reset()
        {
            deltaTime = unscaledDeltaTime = time = timeSinceLevelLoad = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }

    public enum KeyCode { Space = 32, A = 97, D = 100, E = 101, Q = 113, S = 115 }

    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    /// <summary>
    /// The host presses keys and touches for the next frame (PressKey, Touch) and holds axes
    /// (SetAxis) until it changes them.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> queuedKeys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static List<Touch> queuedTouches = new List<Touch>(), touches = new List<Touch>();

        public static void PressKey(KeyCode key) { queuedKeys.Add(key); }
        public static void TouchScreen(params Vector2[] positions) { queuedTouches = positions.Select(p => new Touch { position = p }).ToList(); }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        /// <summary>
        /// An axis never set reads 0 here, where Unity throws for an axis name not defined in its
        /// input settings.
        /// </summary>
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        internal static void BeginFrame()
        {
            keysDown.Clear();
            keysDown.UnionWith(queuedKeys);
            queuedKeys.Clear();
            touches = queuedTouches;
            queuedTouches = new List<Touch>();
        }

        internal static void Reset() { queuedKeys.Clear(); keysDown.Clear(); axes.Clear(); queuedTouches.Clear(); touches.Clear(); }
    }

    /// <summary>A fixed portrait phone screen.</summary>
    public static class Screen
    {
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    /// <summary>Keeps its values in memory for the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue) { object v; return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
        /// <summary>
        /// Writes nothing, unlike Unity, which writes the preferences to disk; the values end with
        /// the process.
        /// </summary>
        public static void Save() { }
    }

    public static class Application
    {
        /// <summary>Set by the host to the folder where saves go.</summary>
        public static string persistentDataPath { get; set; }
        public static int targetFrameRate { get; set; } = -1;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null) handler(condition, stackTrace, type);
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    /// <summary>Messages reach whoever listens to Application.logMessageReceived.</summary>
    public static class Debug
    {
        public static void Log(object message) { Application.Log(message + "", "", LogType.Log); }
        public static void LogWarning(object message) { Application.Log(message + "", "", LogType.Warning); }
        /// <summary>
        /// The context is ignored; Unity uses it to point at that object in the Editor.
        /// </summary>
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Application.Log(message + "", "", LogType.Error); }
        public static void LogException(Exception exception) { Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception); }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first active camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault(g => g.GetComponent<Camera>() != null);
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime { get; internal set; }
        public bool IsName(string name) { return state == name; }
    }

    /// <summary>
    /// Keeps its parameters. There is no state machine: Play makes a state current, and its
    /// normalizedTime grows by one a second of game time, on past 1 once the clip has ended.
    /// </summary>
    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        AnimatorStateInfo current;
        public float speed { get; set; } = 1f;

        public void SetBool(string name, bool value) { parameters[name] = value; }
        /// <summary>
        /// A trigger stays true until it is set again, because no transition consumes it, where
        /// Unity clears a trigger once a transition uses it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
        public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) ? (int)v : 0; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0f; }

        /// <summary>A state that is already playing goes on; another one starts from 0.</summary>
        public void Play(string stateName)
        {
            if (current.state != stateName) current = new AnimatorStateInfo { state = stateName };
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return current; }

        internal void Tick(float dt)
        {
            // Speed and clip length play no part here; in Unity the animator's speed scales this
            // step, and a clip's length sets how long one unit of normalizedTime takes.
            if (current.state != null) current.normalizedTime += dt;
        }
    }

    public class Animation : Behaviour
    {
        public string playing { get; private set; }
        /// <summary>
        /// Always reports success, where Unity returns false when no clip of that name exists.
        /// </summary>
        public bool Play(string animation) { playing = animation; return true; }
    }

    /// <summary>A blank clip with a name.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>Keeps clip, pitch and volume, and counts what it played.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float pitch { get; set; } = 1f;
        public float volume { get; set; } = 1f;
        public int timesPlayed { get; private set; }
        public void Play() { timesPlayed++; }
        /// <summary>
        /// The clip is only counted, and a null clip is counted too, where Unity logs an error.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { timesPlayed++; }
    }

    public class Collider : Component
    {
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
    }

    /// <summary>Move shifts the transform and holds it on the ground at y = 0; nothing else collides.</summary>
    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }

        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0f;
            if (isGrounded) p.y = 0f;
            // Velocity is the requested motion over the frame, not the distance actually moved. At
            // y = 0, a move of −0.1 in y with deltaTime 0.02 leaves the transform on the ground
            // yet gives velocity y = −5, where Unity reports the movement actually made.
            velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
            transform.position = p;
        }
    }

    public class ControllerColliderHit
    {
        public ControllerColliderHit(Collider collider, Vector3 moveDirection) { this.collider = collider; this.moveDirection = moveDirection; }
        public Collider collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Vector3 moveDirection { get; private set; }
    }

    public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        /// <summary>
        /// Nothing simulates the body: velocity changes only when set, and useGravity, isKinematic
        /// and constraints have no effect, unlike Unity's physics.
        /// </summary>
        public Vector3 velocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
    }

    public class Material : Object
    {
        Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Material() { }
        public Material(Material source) { offsets = new Dictionary<string, Vector2>(source.offsets); name = source.name; }
        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) { Vector2 v; return offsets.TryGetValue(name, out v) ? v : Vector2.zero; }
    }

    public class Renderer : Component
    {
        Material shared = new Material(), instance;
        public bool enabled { get; set; } = true;
        /// <summary>The first read gives this renderer its own copy of the shared material.</summary>
        public Material material { get { return instance ?? (instance = new Material(shared)); } set { instance = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
    }

    /// <summary>A blank sprite with a name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
