// Stand-in for Unity's player loop, plus the host API (not Unity's): scene builders, frames,
// input, trigger and collision messages, and a reset between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<string> scenes = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;
        internal static bool building;
        internal static double now, levelStart, fixedTime;
        internal static int frameCount;
        internal static float deltaTime, timeScale = 1f;
        internal static string sceneName = "";
        internal static int sceneIndex = -1;
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysNext = new HashSet<KeyCode>();
        internal static bool mouseHeld, mouseDown, mouseDownNext;
        internal static Vector3 mousePosition;

        /// <summary>Every line the game printed since the last reset.</summary>
        public static readonly List<string> Output = new List<string>();
        public static bool QuitRequested { get; internal set; }
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        public static void Print(string line)
        {
            Output.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Registers a scene's builder; the build index is the registration order.</summary>
        public static void Register(string scene, Action build)
        {
            scenes.Add(scene);
            builders[scene.ToLowerInvariant()] = build;
        }

        public static void Load(string scene)
        {
            RequestLoad(scene);
            LoadPending();
        }

        internal static void RequestLoad(string scene)
        {
            if (scene != null && builders.ContainsKey(scene.ToLowerInvariant())) pendingScene = scene;
            else Debug.LogError("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
        }

        internal static void RequestLoad(int index)
        {
            if (index >= 0 && index < scenes.Count) pendingScene = scenes[index];
            else Debug.LogError("Scene with build index " + index + " couldn't be loaded");
        }

        static void LoadPending()
        {
            string scene = pendingScene;
            pendingScene = null;
            ClearScene();
            sceneIndex = scenes.FindIndex(s => s.Equals(scene, StringComparison.OrdinalIgnoreCase));
            sceneName = scenes[sceneIndex];
            levelStart = now;
            building = true;
            try { builders[scene.ToLowerInvariant()](); }
            finally { building = false; }
            foreach (var go in objects.ToList())
                if (go && go.activeInHierarchy)
                    foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) Wake(mb);
        }

        /// <summary>Runs one frame of 1/60 s.</summary>
        public static void Frame()
        {
            frameCount++;
            // Every frame lasts exactly 1/60 s scaled by timeScale. In Unity, deltaTime follows
            // the real frame time.
            deltaTime = FrameTime * timeScale;
            now += deltaTime;
            keysDown = keysNext;
            keysNext = new HashSet<KeyCode>();
            mouseDown = mouseDownNext;
            mouseDownNext = false;

            bool any = true;
            while (any)
            {
                any = false;
                foreach (var mb in Live().Where(m => !m.started && Running(m)).ToList())
                {
                    any = true;
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            // Fixed steps catch up with the current time; each step sends FixedUpdate and then
            // moves the bodies. The 1e-9 margin absorbs rounding in the sums.
            while (fixedTime + Time.fixedDeltaTime <= now + 1e-9)
            {
                fixedTime += Time.fixedDeltaTime;
                foreach (var mb in Live().Where(m => m.started).ToList()) if (Running(mb)) Send(mb, "FixedUpdate");
                foreach (var rb in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList()) rb.Step();
            }
            foreach (var mb in Live().ToList()) if (mb.started && Running(mb)) Send(mb, "Update");
            foreach (var mb in Live().ToList())
                foreach (var call in mb.calls.ToList())
                {
                    // An Invoke call skips when it was cancelled earlier in this frame or is not
                    // yet due. A negative rate marks a one-time call, which is removed; a
                    // repeating call is moved one rate ahead.
                    if (!mb || call.due > now || !mb.calls.Contains(call)) continue;
                    if (call.rate < 0) mb.calls.Remove(call); else call.due += call.rate;
                    Send(mb, call.method);
                }
            foreach (var mb in Live().ToList())
                foreach (var r in mb.routines.ToList())
                    if (mb && !r.done && frameCount >= r.frame && now >= r.time) mb.Step(r);
            foreach (var d in doomed.Where(d => d.due <= now).ToList())
            {
                doomed.Remove(d);
                DestroyNow(d.obj);
            }
            keysDown.Clear();
            // A scene requested during the frame is built only at its end, after the updates,
            // coroutines and destroys.
            if (pendingScene != null) LoadPending();
        }

        public static void Run(float seconds)
        {
            // For example, wait 0.5 runs 30 frames; durations round to the nearest whole frame.
            for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n && !QuitRequested; i++) Frame();
        }

        public static void Press(KeyCode key) { keysNext.Add(key); }

        public static void Mouse(bool held, float x, float y)
        {
            if (held && !mouseHeld) mouseDownNext = true;
            mouseHeld = held;
            mousePosition = new Vector3(x, y, 0f);
        }

        /// <summary>Sends OnTriggerEnter(other) to the scripts of an active target.</summary>
        public static void Trigger(GameObject target, Collider other)
        {
            Deliver(target, "OnTriggerEnter", other);
        }

        /// <summary>Sends OnCollisionEnter, OnCollisionStay or OnCollisionExit to an active target.</summary>
        public static void Collide(string message, GameObject target, GameObject other)
        {
            Deliver(target, message, new Collision(other));
        }

        static void Deliver(GameObject target, string message, object arg)
        {
            if (!target.activeInHierarchy) return;
            foreach (var mb in target.components.OfType<MonoBehaviour>().ToList()) Send(mb, message, arg);
        }

        /// <summary>Clears the scene, time, input, output and PlayerPrefs; builders are registered again.</summary>
        public static void Reset()
        {
            ClearScene();
            scenes.Clear();
            builders.Clear();
            Output.Clear();
            pendingScene = null;
            now = levelStart = fixedTime = 0;
            frameCount = 0;
            timeScale = 1f;
            sceneName = "";
            sceneIndex = -1;
            keysNext.Clear();
            mouseHeld = mouseDownNext = false;
            QuitRequested = false;
            QualitySettings.level = QualitySettings.StartLevel;
            AudioListener.volume = 1f;
            PlayerPrefs.Clear();
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>());
        }

        static bool Running(MonoBehaviour m)
        {
            return m && m.awoken && m.isEnabled && m.gameObject.activeInHierarchy;
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb && mb.isEnabled && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
        }

        /// <summary>Awake and OnEnable, or OnDisable, down an object whose active state changed.</summary>
        internal static void Propagate(GameObject go, bool on)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (on) Wake(mb);
                else
                {
                    if (mb.awoken && mb.isEnabled) Send(mb, "OnDisable");
                    mb.StopAllCoroutines();
                }
            }
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Propagate(child.gameObject, on);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (Type t = type; m == null && t != null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            // Lookups are cached per type and name, including misses stored as null.
            return methods[(type, name)] = m;
        }

        /// <summary>Calls a message by name, as Unity does; what it throws is logged and the frame goes on.</summary>
        internal static void Send(MonoBehaviour mb, string message, object arg = null)
        {
            var m = Method(mb.GetType(), message);
            if (m == null) return;
            try
            {
                var result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator routine) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                LogException(mb, message, e.InnerException);
            }
        }

        internal static void LogException(MonoBehaviour mb, string where, Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + mb.GetType().Name + "." + where + ")");
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj) doomed.Add((obj, now + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                go.transform.parent = null;
                Kill(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void ClearScene()
        {
            foreach (var go in objects.ToList()) Kill(go);
            objects.Clear();
            doomed.Clear();
        }

        static void Kill(GameObject go)
        {
            foreach (var child in go.transform.children.ToList()) Kill(child.gameObject);
            foreach (var c in go.components) c.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }
    }
}
