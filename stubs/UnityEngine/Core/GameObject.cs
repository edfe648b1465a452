// Stand-in for the Unity engine: GameObject and Component (components, activation, tags, finding, messages).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfField = true;
        [NonSerialized] internal bool asset;
        [NonSerialized] Transform _transform;
        [NonSerialized] string _tag = "Untagged";

        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true) { foreach (var t in components) AddComponent(t); }
        internal GameObject(string name, bool register)
        {
            this.name = name;
            // Every object gets a RectTransform here, so a cast to RectTransform works on any
            // object, whereas Unity gives a plain Transform unless a UI component needs a
            // RectTransform.
            _transform = new RectTransform { go = this };
            components.Add(_transform);
            if (register) EngineLoop.Register(this);
        }

        public Transform transform => _transform;
        public GameObject gameObject => this;
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted as a tag, and null becomes "Untagged", whereas Unity throws for a
        /// tag that is not defined in the tag manager.
        /// </summary>
        public string tag { get { return _tag; } set { _tag = value ?? "Untagged"; } }
        public bool CompareTag(string t) => _tag == t;
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool isStatic { get; set; }
        internal bool live => !destroyed && !asset;

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            bool was = activeInHierarchy;
            activeSelfField = value;
            if (!live) return;
            if (was && !activeInHierarchy) Deactivate();
            else if (!was && activeInHierarchy) Activate();
        }

        internal void Activate()
        {
            if (!live || !activeInHierarchy) return;
            foreach (var c in components.ToList()) if (c is MonoBehaviour mb && !mb.destroyed && activeInHierarchy) mb.Wake();
            foreach (var t in transform.children.ToList()) if (t.gameObject.activeSelf) t.gameObject.Activate();
        }
        internal void Deactivate()
        {
            if (!live) return;
            foreach (var c in components.ToList()) if (c is MonoBehaviour mb) mb.Sleep();
            foreach (var t in transform.children.ToList()) if (t.gameObject.activeSelf) t.gameObject.Deactivate();
        }
        internal void MakeAsset()
        {
            if (asset) return;
            asset = true; EngineLoop.Unregister(this);
            foreach (var t in transform.children) t.gameObject.MakeAsset();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return transform;
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this; components.Add(c);
            if (c is MonoBehaviour mb && live) { mb.listed = true; EngineLoop.behaviours.Add(mb); if (activeInHierarchy) mb.Wake(); }
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();
        public Component[] GetComponents(Type type) => components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type, bool includeInactive = false) => GetComponentsInChildren(type, includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var list = new List<Component>(); Collect(type, includeInactive, list); return list.ToArray();
        }
        void Collect(Type type, bool inactive, List<Component> list)
        {
            if (!inactive && !activeInHierarchy) return;
            list.AddRange(GetComponents(type));
            foreach (var t in transform.children) t.gameObject.Collect(type, inactive, list);
        }
        public T GetComponentInParent<T>(bool includeInactive = false) => (T)(object)GetComponentInParent(typeof(T), includeInactive);
        public Component GetComponentInParent(Type type, bool includeInactive = false)
        {
            for (var t = transform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy) { var c = t.gameObject.GetComponent(type); if (c != null) return c; }
            return null;
        }

        public void SendMessage(string methodName, object value)
        {
            bool any = false;
            foreach (var c in components.ToList()) if (c is MonoBehaviour mb && !mb.destroyed) any |= EngineLoop.Call(mb, methodName, value, true);
            if (!any) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.Contains('/'))
            {
                bool rooted = name.StartsWith("/");
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var g in EngineLoop.gameObjects)
                    if (g.name == parts[0] && g.activeInHierarchy && (!rooted || g.transform.parent == null))
                    {
                        var t = g.transform.Find(parts[1]);
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            return EngineLoop.gameObjects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) => EngineLoop.gameObjects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) => EngineLoop.gameObjects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }


    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>(bool includeInactive = false) => go.GetComponentInParent<T>(includeInactive);
        public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled { get { return _enabled; } set { if (_enabled == value) return; _enabled = value; EnabledChanged(); } }
        public bool isActiveAndEnabled => _enabled && go != null && go.activeInHierarchy && !destroyed;
        internal virtual void EnabledChanged() { }
    }
}
