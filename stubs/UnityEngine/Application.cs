// Stand-in for the Unity engine (UnityEngine): Time, Application (scene loading without scene files)
// and AsyncOperation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;

        internal static void BeginFrame(float realStep)
        {
            float step = Math.Min(Math.Max(realStep, 0f), maximumDeltaTime);
            frameCount++;
            unscaledDeltaTime = step;
            unscaledTime += step;
            deltaTime = step * timeScale;
            time += deltaTime;
            realtimeSinceStartup += realStep;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = 0f;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            maximumDeltaTime = 0.3333333f;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        readonly Action complete;
        readonly int startFrame;
        public bool isDone { get; private set; }
        /// <summary>
        /// Progress jumps from 0 to 1 in this stub, unlike Unity, where it rises during the load
        /// and holds at 0.9 while allowSceneActivation is false.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public bool allowSceneActivation { get; set; } = true;
        /// <summary>
        /// This stub stores priority but never reads it, while Unity uses it to order pending
        /// asynchronous operations.
        /// </summary>
        public int priority { get; set; }

        internal AsyncOperation(Action complete)
        {
            this.complete = complete;
            startFrame = Time.frameCount;
            if (complete == null) isDone = true;
            else Engine.pendingOperations.Add(this);
        }

        internal void TryComplete()
        {
            if (isDone || Time.frameCount <= startFrame || !allowSceneActivation) return;
            Engine.pendingOperations.Remove(this);
            isDone = true;
            complete();
        }
    }

    public static class Application
    {
        static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static string loadedLevelName { get; private set; } = "";
        public static int loadedLevel { get; private set; }
        public static int levelCount { get { return sceneNames.Count; } }
        /// <summary>
        /// This stub always gives true, unlike Unity, which gives false in the editor outside play
        /// mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// This stub only logs the URL, while Unity opens it in the device's browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
        public static void Quit() { Engine.QuitRequested = true; }

        public static bool CanStreamedLevelBeLoaded(string levelName) { return scenes.ContainsKey(levelName); }

        /// <summary>
        /// This stub does the whole load inside the call, while Unity finishes a LoadLevel on the
        /// next frame.
        /// </summary>
        public static void LoadLevel(string name) { Load(name, false); }
        public static void LoadLevel(int index) { Load(index >= 0 && index < sceneNames.Count ? sceneNames[index] : "", false, index); }
        // Behind a pending asynchronous load, an additive load waits its turn, as loads are queued.
        public static void LoadLevelAdditive(string name)
        {
            if (Engine.pendingOperations.Count > 0) LoadLevelAdditiveAsync(name);
            else Load(name, true);
        }
        public static AsyncOperation LoadLevelAsync(string name) { return new AsyncOperation(() => Load(name, false)); }
        public static AsyncOperation LoadLevelAdditiveAsync(string name) { return new AsyncOperation(() => Load(name, true)); }

        // A plain load destroys what is not DontDestroyOnLoad (at once), records the level and builds
        // the objects registered for it; an additive load only builds them.
        static void Load(string name, bool additive, int index = -1)
        {
            if (!additive)
            {
                foreach (GameObject go in Engine.sceneObjects.ToArray())
                    if (Object.Alive(go) && (object)go.transform.parent == null && !go.dontDestroyOnLoad && !go.isAsset)
                        Engine.DestroyNow(go);
                loadedLevelName = name;
                loadedLevel = index >= 0 ? index : Math.Max(0, sceneNames.IndexOf(name));
            }
            if (name != null && scenes.TryGetValue(name, out Action build))
            {
                Engine.BeginDeferred();
                try { build(); }
                finally { Engine.EndDeferred(); }
            }
        }

        internal static void RegisterScene(string name, Action build)
        {
            if (!scenes.ContainsKey(name)) sceneNames.Add(name);
            scenes[name] = build;
        }

        internal static void Reset()
        {
            sceneNames.Clear();
            scenes.Clear();
            loadedLevelName = "";
            loadedLevel = 0;
            targetFrameRate = -1;
        }
    }
}
