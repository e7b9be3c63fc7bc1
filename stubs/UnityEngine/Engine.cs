// Stand-in for the Unity engine (UnityEngine): the frame loop and the host-facing controls (Engine),
// and the lifecycle calls made by name, as Unity makes them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // Host-facing: what the host program and the tests use to drive the stand-in. Not part of Unity's API.
    public static class Engine
    {
        internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
        internal static readonly List<Component> sceneComponents = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        internal static readonly List<AsyncOperation> pendingOperations = new List<AsyncOperation>();
        static readonly List<Component> deferred = new List<Component>();
        static int deferDepth;
        static float fixedAccumulator;
        static string playerPrefsFile = Path.Combine(AppContext.BaseDirectory, "playerprefs.json");

        public static string ResourcesFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static string PlayerPrefsFile
        {
            get { return playerPrefsFile; }
            set { PlayerPrefs.Unload(); playerPrefsFile = value; }
        }
        public static bool QuitRequested { get; internal set; }

        // The objects that `build` creates stand for the scene `name`; their Awake/OnEnable run when
        // `build` returns, so the fields it wires are set first, as a scene's are.
        public static void RegisterScene(string name, Action build) { Application.RegisterScene(name, build); }

        // `asset` is returned by Resources.Load(path). A GameObject registered so becomes an asset
        // (a prefab): out of the scene, not updated, not found, not destroyed by scene loads.
        public static void RegisterResource(string path, Object asset) { Resources.Register(path, asset); }

        public static void RunFrames(int count) { for (int i = 0; i < count; i++) RunFrame(); }
        public static void RunSeconds(float realSeconds)
        {
            const float step = 1f / 60f;
            for (float left = realSeconds; left > 1e-6f && !QuitRequested; left -= step)
                RunFrame(Math.Min(step, left));
        }

        public static void RunFrame(float realStep = 1f / 60f)
        {
            Time.BeginFrame(realStep);
            Input.BeginFrame();
            foreach (AsyncOperation op in pendingOperations.ToArray()) op.TryComplete();

            foreach (Component c in sceneComponents.ToArray())
                if (Alive(c) && c.awoken && !c.started && c.IsEnabled && c.go.Live)
                {
                    c.started = true;
                    Lifecycle.Call(c, "Start");
                }

            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                float dt = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                CallAll("FixedUpdate");
                Time.deltaTime = dt;
            }

            CallAll("Update");
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (!Alive(co.owner) || !co.owner.go.Live) co.done = true;
                else if (co.Ready) co.Step();
            }
            coroutines.RemoveAll(co => co.done);
            CallAll("LateUpdate");

            foreach (var pending in pendingDestroy.ToArray())
                if (pending.Value <= Time.time)
                {
                    pendingDestroy.Remove(pending);
                    DestroyNow(pending.Key);
                }
            sceneComponents.RemoveAll(c => c.destroyed);
            PlayerPrefs.Flush();
        }

        public static void SendApplicationPause(bool paused)
        {
            foreach (Component c in sceneComponents.ToArray())
                if (Alive(c) && c.awoken && c.go.Live) Lifecycle.Call(c, "OnApplicationPause", paused);
        }

        // For test isolation: every object goes (DontDestroyOnLoad ones and registered assets too),
        // registered scenes and resources are forgotten, Time, Input and the level are reset.
        // PlayerPrefs are kept.
        public static void Reset()
        {
            deferDepth = 0;
            deferred.Clear();
            foreach (Object asset in Resources.registered.Values.ToArray()) DestroyNow(asset);
            for (int pass = 0; pass < 3 && sceneObjects.Count > 0; pass++)   // OnDestroy may make new objects
                foreach (GameObject go in sceneObjects.ToArray())
                    if (Alive(go) && (object)go.transform.parent == null) DestroyNow(go);
            foreach (GameObject go in sceneObjects) go.destroyed = true;
            sceneObjects.Clear();
            sceneComponents.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            pendingOperations.Clear();
            Resources.Clear();
            Application.Reset();
            Time.Reset();
            Input.Reset();
            Screen.width = 1024;
            Screen.height = 768;
            fixedAccumulator = 0;
            QuitRequested = false;
            PlayerPrefs.Flush();
        }

        public static void SetMousePosition(Vector3 position) { Input.mousePosition = position; }
        public static void SetMouseButton(int button, bool down) { Input.SetButton(Input.MouseKey(button), down); }
        public static void SetKey(KeyCode key, bool down) { Input.SetButton(key, down); }
        public static void SetTouches(params Touch[] touches) { Input.touches = touches ?? new Touch[0]; }
        public static void SetAxis(string name, float value) { Input.axes[name] = value; }

        // ---- internals ----

        static bool Alive(Object o) { return Object.Alive(o); }

        static void CallAll(string method)
        {
            foreach (Component c in sceneComponents.ToArray())
                if (c.started && Alive(c) && c.IsEnabled && c.go.Live && Lifecycle.Has(c, method)) Lifecycle.Call(c, method);
        }

        // Awake then OnEnable for a component just added, when its object is active (later otherwise).
        internal static void Awaken(Component c)
        {
            if (deferDepth > 0) { deferred.Add(c); return; }
            if (!Alive(c) || c.awoken || !c.go.Live) return;
            c.awoken = true;
            Lifecycle.Call(c, "Awake");
            if (Alive(c) && c.IsEnabled && c.go.Live) Lifecycle.Call(c, "OnEnable");
        }

        internal static void BeginDeferred() { deferDepth++; }
        internal static void EndDeferred()
        {
            if (--deferDepth > 0) return;
            Component[] list = deferred.ToArray();
            deferred.Clear();
            foreach (Component c in list) Awaken(c);
        }

        internal static List<KeyValuePair<GameObject, bool>> ActiveStates(GameObject root)
        {
            var states = new List<KeyValuePair<GameObject, bool>>();
            AddStates(root, states);
            return states;
        }
        static void AddStates(GameObject go, List<KeyValuePair<GameObject, bool>> states)
        {
            states.Add(new KeyValuePair<GameObject, bool>(go, go.Live));
            foreach (Transform child in go.transform.children) AddStates(child.gameObject, states);
        }

        internal static void ApplyActiveChanges(List<KeyValuePair<GameObject, bool>> before)
        {
            foreach (var state in before)
            {
                GameObject go = state.Key;
                if (!Alive(go) || go.Live == state.Value) continue;
                foreach (Component c in go.components.ToArray())
                {
                    if (!Alive(c)) continue;
                    if (go.Live)
                    {
                        if (!c.awoken) Awaken(c);
                        else if (c.IsEnabled) Lifecycle.Call(c, "OnEnable");
                    }
                    else
                    {
                        if (c.awoken && c.IsEnabled) Lifecycle.Call(c, "OnDisable");
                        foreach (Coroutine co in coroutines) if (co.owner == c) co.done = true;
                    }
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Alive(obj)) return;
            if (obj is GameObject go)
            {
                var all = ActiveStates(go);
                foreach (var state in all)
                    if (state.Value)
                        foreach (Component c in state.Key.components.ToArray())
                            if (Alive(c) && c.awoken && c.IsEnabled) Lifecycle.Call(c, "OnDisable");
                foreach (var state in all)
                    foreach (Component c in state.Key.components.ToArray())
                        if (Alive(c) && c.awoken) Lifecycle.Call(c, "OnDestroy");
                foreach (var state in all)
                {
                    foreach (Component c in state.Key.components) c.destroyed = true;
                    state.Key.destroyed = true;
                    sceneObjects.Remove(state.Key);
                }
                Transform parent = go.transform.parentTransform;
                if ((object)parent != null) parent.children.Remove(go.transform);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. Destroy the GameObject instead.");
            }
            else if (obj is Component c)
            {
                if (c.awoken && c.IsEnabled && c.go.Live) Lifecycle.Call(c, "OnDisable");
                if (c.awoken) Lifecycle.Call(c, "OnDestroy");
                c.destroyed = true;
                c.go.components.Remove(c);
            }
            else
            {
                if (obj is ScriptableObject)
                {
                    Lifecycle.Call(obj, "OnDisable");
                    Lifecycle.Call(obj, "OnDestroy");
                }
                obj.destroyed = true;
            }
        }
    }

    // Finds a lifecycle method by name on the class or its bases (public or not, most derived first)
    // and calls it; an exception is logged and the loop goes on, as in Unity.
    static class Lifecycle
    {
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> cache = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        static MethodInfo Find(Type type, string name)
        {
            var key = new KeyValuePair<Type, string>(type, name);
            if (cache.TryGetValue(key, out MethodInfo found)) return found;
            Type[] parameters = name == "OnApplicationPause" ? new[] { typeof(bool) } : Type.EmptyTypes;
            for (Type t = type; t != null && t != typeof(Object) && found == null; t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
            cache[key] = found;
            return found;
        }

        internal static bool Has(Object target, string name) { return Find(target.GetType(), name) != null; }

        internal static void Call(Object target, string name, params object[] args)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return;
            object result;
            try { result = m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return; }
            // Here any lifecycle method that returns IEnumerator is started as a coroutine,
            // including Update or Awake, and Update would start a new one every frame. Unity runs
            // Start and event messages as coroutines but reports Awake or Update declared that way
            // as script errors.
            if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
        }
    }
}
