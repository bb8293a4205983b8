// Stand-in for the Unity engine (not Unity's code): the player loop that the host (play/) runs
// frame by frame, with coroutines, messages by name, scene loading, input, the cursor and time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float deltaTime = 0.02f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int frame;
        static bool loading;

        public static IEnumerable<GameObject> Objects() => roots.ToList().SelectMany(Tree);
        static IEnumerable<GameObject> Tree(GameObject o) => new[] { o }.Concat(o.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        // A fresh start: no objects, no input, the cursor free, then the scene at that index.
        public static void Begin(int index)
        {
            Input.Clear();
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            frame = 0;
            Load(index);
        }

        internal static void Load(int index)
        {
            foreach (var o in roots.ToList()) Kill(o);
            coroutines.Clear();
            loading = true;
            SceneManager.scenes[index]();
            loading = false;
            foreach (var o in roots.ToList()) Refresh(o);
        }

        // A prefab: held out of the scene, never active, only cloned.
        public static void KeepAsAsset(GameObject o)
        {
            o.asset = true;
            roots.Remove(o);
        }

        public static void Frame()
        {
            frame++;
            var all = Objects().SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (var b in all.Where(b => b.isActiveAndEnabled && !b.started).ToList())
            {
                b.started = true;
                // No Awake message is sent in this stub; Unity sends Awake to each script before
                // its OnEnable and Start.
                Call(b, "Start");
            }
            // FixedUpdate runs exactly once per frame here; Unity runs it at a fixed rate, so zero
            // or several times in one frame.
            foreach (var b in all.Where(b => b.started)) if (b.isActiveAndEnabled) Call(b, "FixedUpdate");
            foreach (var b in all.Where(b => b.started)) if (b.isActiveAndEnabled) Call(b, "Update");
            foreach (var c in coroutines.ToList())
            {
                // Coroutines here keep running while their object is inactive; Unity stops them
                // when the object is deactivated.
                if (coroutines.Contains(c) && c.frame < frame && frame * (double)deltaTime >= c.wakeAt - 1e-4) c.Step();
            }
            foreach (var o in doomed) Kill(o);
            doomed.Clear();
            Input.EndFrame();
            if (SceneManager.pending >= 0)
            {
                var index = SceneManager.pending;
                SceneManager.pending = -1;
                Load(index);
            }
        }

        static void Kill(GameObject o)
        {
            if (o.transform.parent != null) o.transform.parent.children.Remove(o.transform);
            else roots.Remove(o);
            // Scripts get no OnDestroy message here, unlike Unity.
            foreach (var x in Tree(o))
            {
                x.destroyed = true;
                foreach (var c in x.GetComponents<Component>()) c.destroyed = true;
                coroutines.RemoveAll(c => c.owner.gameObject == x);
            }
        }

        // OnEnable for each script that has just become active and enabled.
        internal static void Refresh(GameObject o)
        {
            if (loading || o.destroyed) return;
            foreach (var b in Tree(o).SelectMany(x => x.GetComponents<MonoBehaviour>()))
            {
                var on = b.isActiveAndEnabled;
                var enabling = on && !b.wasOn;
                b.wasOn = on;
                // OnDisable is never sent here; Unity sends it when a script stops being active
                // and enabled.
                if (enabling) Call(b, "OnEnable");
            }
        }

        // A message by name, as the engine sends it; an error in a script is logged and the loop goes on.
        public static void Call(MonoBehaviour b, string name, object arg = null)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
            {
                methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (m == null) return;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine($"error in {b.GetType().Name}.{name}: {e.InnerException.Message}");
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double wakeAt;
        internal int frame;

        internal void Step()
        {
            frame = Host.frame;
            if (!routine.MoveNext())
            {
                Host.coroutines.Remove(this);
                return;
            }
            wakeAt = frame * (double)Host.deltaTime + (routine.Current is WaitForSeconds w ? w.seconds : 0);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 seconds every frame in this stub; in Unity it is the measured time the
        /// last frame took.
        /// </summary>
        public static float deltaTime => Host.deltaTime;
    }

    public enum KeyCode { E, Q, Space, Tab, LeftShift, LeftAlt }

    // Keys, axes and mouse buttons as the host sets them; a key pressed is down for one frame and up the next.
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static int mouseDown = -1;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
        public static bool GetMouseButtonDown(int button) => mouseDown == button;

        public static void Press(KeyCode key)
        {
            Hold(key);
            pressed.Add(key);
        }
        public static void Hold(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
        }
        public static void Release(KeyCode key)
        {
            held.Remove(key);
            up.Add(key);
        }
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void SetMouseButtonDown(int button) => mouseDown = button;

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            mouseDown = -1;
            foreach (var key in pressed) Release(key);
            pressed.Clear();
        }

        internal static void Clear()
        {
            EndFrame();
            held.Clear();
            up.Clear();
            axes.Clear();
        }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Application
    {
        public static string persistentDataPath =>
            Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
            ?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "EscapeRoom");
    }

    public static class JsonUtility
    {
        static readonly System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// System.Text.Json also writes public properties, which Unity's JsonUtility skips.
        /// </summary>
        public static string ToJson(object obj) => System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => System.Text.Json.JsonSerializer.Deserialize<T>(json, options);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int pending = -1;

        // The host's scene at that build index: a method that builds its objects.
        public static void AddScene(int buildIndex, Action build) => scenes[buildIndex] = build;

        // Replaces the world with that scene at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
    }
}

namespace UnityEngine.Assertions
{
    // Only so that `using UnityEngine.Assertions;` compiles: the scripts call nothing in it.
    public static class Assert
    {
    }
}
