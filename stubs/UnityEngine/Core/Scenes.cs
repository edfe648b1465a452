// Stand-in for the Unity engine: SceneManager/Scene (registered scene builders), Resources and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name, int index) { this.name = name; buildIndex = index; }
        public string name { get; }
        public int buildIndex { get; }
        /// <summary>
        /// Scenes are equal here when their names match; Unity compares scene handles.
        /// </summary>
        public static bool operator ==(Scene a, Scene b) => a.name == b.name;
        public static bool operator !=(Scene a, Scene b) => a.name != b.name;
        public override bool Equals(object o) => o is Scene s && s == this;
        public override int GetHashCode() => (name ?? "").GetHashCode();
    }

    public static class SceneManager
    {
        internal static Scene active = new Scene("", -1);
        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) { EngineLoop.pendingSceneLoad = () => Load(sceneName); }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            op.tick = o =>
            {
                if (o.progress < 0.9f) { o.progress = 0.9f; return; }
                if (!o.allowSceneActivation) return;
                EngineLoop.operations.Remove(o);
                Load(sceneName);
                o.Finish();
            };
            EngineLoop.operations.Add(op);
            return op;
        }

        internal static void Load(string sceneName)
        {
            EngineLoop.pendingSceneLoad = null;
            foreach (var g in EngineLoop.gameObjects.Where(g => g.transform.parent == null && !g.keep).ToList()) EngineLoop.DestroyNow(g);
            int i = EngineLoop.scenes.FindIndex(s => s.name == sceneName);
            // Unity logs an error and loads nothing for a scene missing from the build; here the
            // old roots are destroyed and an empty scene is loaded.
            if (i < 0) Debug.LogWarning("Scene '" + sceneName + "' has no registered builder; loading an empty scene.");
            active = new Scene(sceneName, i);
            Time.timeSinceLevelLoad = 0;
            if (i >= 0) EngineLoop.scenes[i].build();
        }
    }
}

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text => Encoding.UTF8.GetString(data);
        public override string ToString() => text;
    }

    public static class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        static readonly string[] Extensions = { ".txt", ".json", ".bytes", ".xml", ".csv", "" };

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type type)
        {
            if (EngineLoop.resources.TryGetValue(path, out var reg) && type.IsInstanceOfType(reg) && reg) return reg;
            if (type.IsAssignableFrom(typeof(TextAsset)))
                foreach (var ext in Extensions)
                {
                    var f = Path.Combine(EngineLoop.DataPath, path + ext);
                    if (File.Exists(f)) return new TextAsset(File.ReadAllBytes(f)) { name = Path.GetFileName(path) };
                }
            if (cache.TryGetValue((path, type), out var c) && c) return c;
            // An unknown path gives a cached placeholder here, while Unity returns null.
            return cache[(path, type)] = Placeholder(path, type);
        }
        static Object Placeholder(string path, Type type)
        {
            var name = Path.GetFileName(path);
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var go = new GameObject(name, false) { asset = true };
                return typeof(Component).IsAssignableFrom(type) ? go.AddComponent(type) : go;
            }
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }
        public static Object[] FindObjectsOfTypeAll(Type type) => EngineLoop.AllObjects(true).Where(o => type.IsInstanceOfType(o)).Distinct().ToArray();
        /// <summary>
        /// This returns an already finished operation and unloads nothing, unlike Unity.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Finish(); return op; }
    }

}
