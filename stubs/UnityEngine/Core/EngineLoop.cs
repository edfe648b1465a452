// Stand-in for the Unity engine: EngineLoop (our own frame runner, not Unity API) and Time, which follows it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal enum Phase { Fixed, Update, EndOfFrame }

        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        internal static Action pendingSceneLoad;
        public static readonly List<Exception> Errors = new List<Exception>();

        public static string DataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Data");

        public static void RegisterScene(string name, Action build)
        {
            int i = scenes.FindIndex(s => s.name == name);
            if (i >= 0) scenes[i] = (name, build); else scenes.Add((name, build));
        }
        public static void RegisterResource(string path, Object obj)
        {
            resources[path] = obj;
            if (obj is GameObject go) go.MakeAsset();
        }

        public static void Run(int frames, float seconds = 1f / 30) { for (int i = 0; i < frames; i++) Step(seconds); }

        public static void Step(float seconds = 1f / 30)
        {
            // Objects made during the last frame start before the scene that frame asked for replaces them.
            if (pendingSceneLoad != null) StartPending();
            pendingSceneLoad?.Invoke();
            Time.frameCount++;
            Time.unscaledDeltaTime = seconds;
            // No upper bound is applied here, whereas Unity caps deltaTime at
            // Time.maximumDeltaTime, so a long step gives a deltaTime that Unity would not report.
            Time.deltaTime = seconds * Time.timeScale;
            Time.realtimeSinceStartup += seconds;
            Time.unscaledTime += seconds;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            foreach (var op in operations.ToList()) op.tick(op);

            // FixedUpdate runs exactly once per step with the frame's deltaTime, whereas Unity
            // runs it zero or more times per frame at the fixed timestep.
            ForEach(mb => mb.started, "FixedUpdate");
            RunCoroutines(Phase.Fixed);

            StartPending();
            ForEach(mb => mb.started, "Update");
            RunCoroutines(Phase.Update);
            StartPending();
            ForEach(mb => mb.started, "LateUpdate");
            RunCoroutines(Phase.EndOfFrame);

            foreach (var d in pendingDestroy.ToList())
                if (d.at <= Time.time) { pendingDestroy.Remove(d); DestroyNow(d.obj); }
            coroutines.RemoveAll(c => c.done);
            Input.EndFrame();
        }

        static void StartPending()
        {
            foreach (var mb in Active()) if (!mb.started) { mb.started = true; Call(mb, "Start"); }
        }

        public static void Reset(bool clearPlayerPrefs = false)
        {
            if (clearPlayerPrefs) PlayerPrefs.DeleteAll();
            pendingSceneLoad = null;
            foreach (var g in gameObjects.Where(g => g.transform.parent == null).ToList()) DestroyNow(g);
            gameObjects.Clear(); behaviours.Clear(); coroutines.Clear(); pendingDestroy.Clear();
            resources.Clear(); scenes.Clear(); operations.Clear(); Errors.Clear();
            Resources.cache.Clear();
            UnityEngine.SceneManagement.SceneManager.active = new UnityEngine.SceneManagement.Scene("", -1);
            Time.Reset(); Input.Clear();
        }

        static IEnumerable<MonoBehaviour> Active() => behaviours.ToList().Where(mb => mb.isActiveAndEnabled && mb.awoken && mb.go.live);
        static void ForEach(Func<MonoBehaviour, bool> when, string message)
        {
            foreach (var mb in Active()) if (when(mb) && mb.isActiveAndEnabled) Call(mb, message);
        }
        static void RunCoroutines(Phase phase)
        {
            foreach (var c in coroutines.ToList())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
                if (c.Ready(phase)) c.Advance();
            }
        }

        internal static void Register(GameObject g)
        {
            if (!g.listed) { g.listed = true; gameObjects.Add(g); }
            foreach (var c in g.components) if (c is MonoBehaviour mb && !mb.listed) { mb.listed = true; behaviours.Add(mb); }
            foreach (var t in g.transform.children) Register(t.gameObject);
        }
        internal static void Unregister(GameObject g)
        {
            g.listed = false; gameObjects.RemoveAll(x => ReferenceEquals(x, g));
            foreach (var c in g.components) if (c is MonoBehaviour mb) mb.listed = false;
            behaviours.RemoveAll(x => ReferenceEquals(x.go, g));
        }

        internal static IEnumerable<Object> AllObjects(bool includeInactive)
        {
            foreach (var g in gameObjects.ToList())
            {
                if (g.destroyed || (!includeInactive && !g.activeInHierarchy)) continue;
                yield return g;
                foreach (var c in g.components) if (!c.destroyed) yield return c;
            }
            if (includeInactive) foreach (var r in resources.Values.Concat(Resources.cache.Values)) if (r != null) yield return r;
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject g)
            {
                if (g.activeInHierarchy) g.Deactivate();
                DestroyTree(g);
                g.transform.parentT?.children.RemoveAll(x => ReferenceEquals(x, g.transform));
                g.transform.parentT = null;
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb) { mb.Sleep(); Finish(mb); }
                c.destroyed = true; c.go.components.RemoveAll(x => ReferenceEquals(x, c));
            }
            else obj.destroyed = true;
        }
        static void DestroyTree(GameObject g)
        {
            foreach (var c in g.components.ToList()) if (c is MonoBehaviour mb) Finish(mb);
            foreach (var t in g.transform.children.ToList()) DestroyTree(t.gameObject);
            foreach (var c in g.components) c.destroyed = true;
            g.destroyed = true;
            Unregister(g);
        }
        static void Finish(MonoBehaviour mb)
        {
            foreach (var c in coroutines) if (c.owner == (object)mb) c.done = true;
            behaviours.RemoveAll(x => ReferenceEquals(x, mb));
            if (mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
        }

        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            if (methods.TryGetValue((type, name, withArg), out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= (withArg ? 1 : 0))
                    .OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(type, name, withArg)] = m;
        }
        internal static bool Call(MonoBehaviour mb, string name, object arg = null, bool withArg = false)
        {
            var m = FindMethod(mb.GetType(), name, withArg);
            if (m == null) return false;
            try
            {
                var r = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (r is IEnumerator e) mb.StartCoroutine(e);
            }
            catch (Exception e) { Report(e is TargetInvocationException t ? t.InnerException : e); }
            return true;
        }
        internal static void Report(Exception e) { Errors.Add(e); Debug.LogException(e); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get { return dt; } internal set { dt = value; } }
        static float dt;
        public static float unscaledDeltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        /// <summary>
        /// This advances only by the step length passed to EngineLoop.Step, not by wall-clock time
        /// as in Unity.
        /// </summary>
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
        internal static void Reset() { time = dt = unscaledDeltaTime = unscaledTime = realtimeSinceStartup = timeSinceLevelLoad = 0; timeScale = 1; frameCount = 0; }
    }
}
