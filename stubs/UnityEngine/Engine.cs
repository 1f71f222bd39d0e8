// The stand-in's own host entry (not Unity API): the scene list, building and loading scenes,
// the frame loop (FixedUpdate every 0.02 s of scaled time, then Update, then due invokes), key
// presses and clearing everything for a test.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float rate;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<GameObject> registered = new HashSet<GameObject>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static double fixedTime;
        static int pendingLevel = -1;

        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool Building { get; private set; }

        /// <summary>Builds scene n; set by the host.</summary>
        public static Action<int> SceneBuilder;
        /// <summary>Exceptions thrown by the game's methods, as Unity's console would show them.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static bool QuitRequested { get; internal set; }
        public static int LoadedLevel { get; private set; }
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        internal static void Register(GameObject go)
        {
            if (registered.Add(go)) objects.Add(go);
        }

        internal static bool Contains(GameObject go) { return registered.Contains(go); }

        internal static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform) Remove(child.gameObject);
            if (go.transform.parent != null) go.transform.parent = null;
            registered.Remove(go);
            objects.Remove(go);
            // Removal sends no OnDisable or OnDestroy here, unlike Unity, which sends both to the
            // scripts of objects it destroys.
            foreach (Component c in go.Components) CancelInvokes(c);
        }

        /// <summary>Builds a scene: Awake/OnEnable wait until the build is done, then run per
        /// object in creation order, then every Start.</summary>
        public static void BuildScene(Action build)
        {
            Building = true;
            try { build(); } finally { Building = false; }
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy) WakeObject(go);
            RunStarts();
        }

        public static void LoadLevel(int level)
        {
            foreach (GameObject go in objects.ToArray())
                if (Contains(go) && go.transform.parent == null && !go.dontDestroyOnLoad) Remove(go);
            LoadedLevel = level;
            if (SceneBuilder != null) BuildScene(() => SceneBuilder(level));
        }

        internal static void RequestLevel(int level) { pendingLevel = level; }

        public static void PressKey(KeyCode key) { pressed.Add(key); }

        public static void Frame()
        {
            keysDown.Clear();
            keysDown.UnionWith(pressed);
            pressed.Clear();
            RunStarts();
            // Every frame is exactly 1/60 s times timeScale here; Unity measures the real time
            // each frame took.
            float dt = (1f / 60f) * Time.timeScale;
            Time.deltaTime = dt;
            Time.now += dt;
            while (Time.timeScale > 0 && fixedTime + Time.fixedDeltaTime <= Time.now + 1e-6)
            {
                fixedTime += Time.fixedDeltaTime;
                CallAll("FixedUpdate");
            }
            CallAll("Update");
            RunInvokes();
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                LoadLevel(level);
            }
        }

        /// <summary>Clears the scene, time, invokes and input, for a test.</summary>
        public static void Reset()
        {
            objects.Clear();
            registered.Clear();
            invokes.Clear();
            pressed.Clear();
            keysDown.Clear();
            Errors.Clear();
            Time.now = 0;
            fixedTime = 0;
            Time.timeScale = 1;
            pendingLevel = -1;
            LoadedLevel = 0;
            QuitRequested = false;
            AudioListener.volume = 1;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        static void CallAll(string message)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in new List<Component>(go.Components))
                    if (c is MonoBehaviour mb && mb.enabled && mb.started && go.activeInHierarchy)
                        Messages.Call(mb, message);
            }
        }

        static void RunStarts()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in new List<Component>(go.Components))
                    if (c is MonoBehaviour mb && mb.enabled && mb.awoken && !mb.started && go.activeInHierarchy)
                    {
                        mb.started = true;
                        Messages.Call(mb, "Start");
                    }
            }
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Messages.Call(mb, "Awake");
            }
            if (mb.enabled && mb.gameObject.activeInHierarchy) Messages.Call(mb, "OnEnable");
        }

        static void WakeObject(GameObject go)
        {
            foreach (Component c in new List<Component>(go.Components))
                if (c is MonoBehaviour mb && go.activeInHierarchy) Wake(mb);
        }

        /// <summary>Applies an active-state change, then sends Awake/OnEnable or OnDisable to every
        /// object whose activeInHierarchy changed.</summary>
        internal static void ChangeActivation(GameObject root, Action change)
        {
            List<GameObject> subtree = new List<GameObject>();
            Collect(root.transform, subtree);
            bool[] before = new bool[subtree.Count];
            for (int i = 0; i < subtree.Count; i++) before[i] = subtree[i].activeInHierarchy;
            change();
            if (Building) return;
            for (int i = 0; i < subtree.Count; i++)
            {
                GameObject go = subtree[i];
                if (go.activeInHierarchy == before[i]) continue;
                if (before[i])
                {
                    foreach (Component c in new List<Component>(go.Components))
                        if (c is MonoBehaviour mb && mb.enabled && mb.awoken) Messages.Call(mb, "OnDisable");
                }
                else WakeObject(go);
            }
        }

        static void Collect(Transform t, List<GameObject> into)
        {
            into.Add(t.gameObject);
            foreach (Transform child in t.children) Collect(child, into);
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate)
        {
            invokes.Add(new Invocation { target = target, method = method, due = Time.now + time, rate = rate });
        }

        internal static void CancelInvokes(Component target, string method = null)
        {
            invokes.RemoveAll(i => i.target == target && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            Invocation[] pass = invokes.ToArray(); // one made while these run is first due next frame
            while (true)
            {
                Invocation next = null;
                foreach (Invocation i in pass)
                    if (invokes.Contains(i) && i.due <= Time.now + 1e-6 && (next == null || i.due < next.due)) next = i;
                if (next == null) return;
                if (next.rate > 0) next.due += next.rate; else invokes.Remove(next);
                GameObject go = next.target.gameObject;
                if (go == null || !go.activeInHierarchy) continue;
                if (Messages.Find(next.target.GetType(), next.method) == null)
                    Debug.LogError("Trying to Invoke method: " + next.target.GetType().Name + "." + next.method + " couldn't be called.");
                else Messages.Call(next.target, next.method);
            }
        }
    }
}
