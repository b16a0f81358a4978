// Stand-in for UnityEngine.GameObject: components, activation and messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroy;
        internal bool prefab;
        bool active = true;
        Transform tr;

        /// <summary>
        /// Any string is accepted, while Unity rejects a tag that is not defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Always the active scene, even for an object kept across loads; Unity reports the scene
        /// the object is in, such as DontDestroyOnLoad.
        /// </summary>
        public Scene scene { get { return SceneManagement.SceneManager.GetActiveScene(); } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, true) { }
        public GameObject(string name, params Type[] components) : this(name, components.Contains(typeof(RectTransform)), true)
        {
            foreach (var t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        internal GameObject(string name, bool rect, bool active)
        {
            this.name = name;
            this.active = active;
            prefab = Host.prefabDepth > 0;
            tr = rect ? new RectTransform() : new Transform();
            Attach(tr);
            Host.objects.Add(this);
            if (Host.buildDepth > 0 && !prefab) Host.builtRoots.Add(this);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (!prefab) Host.behaviours.Add(c);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed) return false;
                for (Transform t = tr; t != null; t = t.parent) if (!t.gameObject.active) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (value == active) return;
            bool wasActive = activeInHierarchy;
            active = value;
            if (prefab || Host.buildDepth > 0) return;
            bool isActive = activeInHierarchy;
            if (!wasActive && isActive) Activate(this);
            else if (wasActive && !isActive) Deactivate(this);
        }

        internal static void Activate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                if (c.destroyed) continue;
                if (!c.awoken) { c.awoken = true; Messages.Send(c, "Awake"); if (!go.activeInHierarchy) return; }
                if ((!(c is Behaviour b) || b.enabled) && !c.enabledState) { c.enabledState = true; Messages.Send(c, "OnEnable"); if (!go.activeInHierarchy) return; }
            }
            foreach (var child in go.tr.Children().ToArray())
                if (child.gameObject.active && !child.gameObject.destroyed && go.activeInHierarchy) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                if (c.enabledState) { c.enabledState = false; Messages.Send(c, "OnDisable"); }
                if (c is MonoBehaviour mb) mb.StopAllCoroutinesNow();
            }
            foreach (var child in go.tr.Children().ToArray())
                if (child.gameObject.active) Deactivate(child.gameObject);
        }

        internal void DestroyHierarchy()
        {
            if (destroyed) return;
            if (activeInHierarchy && !prefab) Deactivate(this);
            foreach (var child in tr.Children().ToArray()) child.gameObject.DestroyHierarchy();
            foreach (var c in components.ToArray())
            {
                if (c.awoken) Messages.Send(c, "OnDestroy");
                c.destroyed = true;
                Host.behaviours.Remove(c);
            }
            if (tr.parent != null) tr.Detach();
            destroyed = true;
            Host.objects.Remove(this);
        }

        internal void RemoveComponent(Component c)
        {
            if (c.enabledState) { c.enabledState = false; Messages.Send(c, "OnDisable"); }
            if (c is MonoBehaviour mb) mb.StopAllCoroutinesNow();
            if (c.awoken) Messages.Send(c, "OnDestroy");
            c.destroyed = true;
            components.Remove(c);
            Host.behaviours.Remove(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform) && !(tr is RectTransform))
            {
                var rt = new RectTransform();
                rt.CopyLocal(tr);
                foreach (var child in tr.Children().ToArray()) child.AttachTo(rt);
                var parent = tr.parent;
                components.Remove(tr); Host.behaviours.Remove(tr); tr.destroyed = true;
                if (parent != null) { tr.Detach(); }
                tr = rt; components.Insert(0, rt); rt.go = this;
                if (parent != null) rt.AttachTo(parent);
                return rt;
            }
            // The type isn't checked against existing components, so a second Transform is
            // attached like any other component; Unity refuses it and returns null.
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (Host.buildDepth > 0 || prefab) SerializedFields.Fill(c);
            if (!prefab && Host.buildDepth == 0 && activeInHierarchy)
            {
                c.awoken = true; Messages.Send(c, "Awake");
                if ((!(c is Behaviour b) || b.enabled) && activeInHierarchy && !c.destroyed) { c.enabledState = true; Messages.Send(c, "OnEnable"); }
            }
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (var c in components) if (!c.destroyed && c.GetType().Name == type) return c;
            return null;
        }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }
        public Component[] GetComponents(Type type) { return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public Component GetComponentInChildren(Type type) { return GetComponentsInChildren(type, false).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(this, includeInactive, c => { if (c is T t) list.Add(t); });
            return list.ToArray();
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var list = new List<Component>();
            Collect(this, includeInactive, c => { if (type.IsInstanceOfType(c)) list.Add(c); });
            return list.ToArray();
        }
        static void Collect(GameObject go, bool inactive, Action<Component> add)
        {
            if (!inactive && !go.activeInHierarchy) return;
            foreach (var c in go.components) if (!c.destroyed) add(c);
            foreach (var child in go.tr.Children()) Collect(child.gameObject, inactive, add);
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = tr; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null && !(c is Object o && IsDead(o))) return c;
            }
            return default(T);
        }
        public T[] GetComponentsInParent<T>()
        {
            var list = new List<T>();
            for (Transform t = tr; t != null; t = t.parent) list.AddRange(t.gameObject.GetComponents<T>());
            return list.ToArray();
        }

        public bool CompareTag(string t) { return tag == t; }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            foreach (var c in components.ToArray())
                if (!c.destroyed && c is MonoBehaviour) any |= Messages.Send(c, methodName, value, value != null);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        /// <summary>
        /// Ignores options and never reports a missing receiver, whereas Unity logs an error for
        /// RequireReceiver when no component takes the message.
        /// </summary>
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            foreach (var c in GetComponentsInChildren<MonoBehaviour>(true)) Messages.Send(c, methodName, value, value != null);
        }

        public static GameObject Find(string name)
        {
            foreach (var go in Host.objects.ToArray())
                if (!go.destroyed && !go.prefab && go.activeInHierarchy && (go.name == name || Path(go) == name.TrimStart('/'))) return go;
            return null;
        }
        static string Path(GameObject go) { return go.tr.parent == null ? go.name : Path(go.tr.parent.gameObject) + "/" + go.name; }
        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        /// <summary>
        /// A tag that is not defined gives an empty array here, while Unity throws for it.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.objects.Where(g => !g.destroyed && !g.prefab && g.activeInHierarchy && g.tag == tag).ToArray();
        }
    }

    /// <summary>Gives null serialized fields what Unity's deserializer would: blank child objects for engine types,
    /// empty strings and lists, new [Serializable] instances. Game components and data assets are left to the scene builder.</summary>
    internal static class SerializedFields
    {
        public static void Fill(Component c)
        {
            foreach (var f in Object.Fields(c.GetType(), false))
            {
                if (f.GetValue(c) != null) continue;
                object v = Blank(f.FieldType, f.Name, c);
                if (v != null) f.SetValue(c, v);
            }
        }

        static object Blank(Type t, string name, Component owner)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
            if (t.IsAbstract || t.IsInterface) return null;
            // A GameObject, Transform, RectTransform or engine component field gets a new blank
            // child object under the owner, named after the field; Unity's deserializer creates no
            // objects and leaves an unassigned reference null.
            if (t == typeof(GameObject)) return Child(name, owner, null).gameObject;
            if (t == typeof(Transform)) return Child(name, owner, null);
            if (t == typeof(RectTransform)) return Child(name, owner, typeof(RectTransform));
            if (t.Assembly != Object.EngineAssembly)
            {
                if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) return null;
                return t.IsSerializable && t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : null;
            }
            if (typeof(Component).IsAssignableFrom(t))
            {
                var child = Child(name, owner, null);
                return child.gameObject.AddComponent(t);
            }
            if (typeof(Object).IsAssignableFrom(t) && !typeof(ScriptableObject).IsAssignableFrom(t))
            {
                var o = (Object)Activator.CreateInstance(t, true);
                o.name = name;
                return o;
            }
            if (!t.IsValueType && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null) return Activator.CreateInstance(t);
            return null;
        }

        static Transform Child(string name, Component owner, Type extra)
        {
            var go = new GameObject(name, extra == typeof(RectTransform) || owner.transform is RectTransform, true);
            go.transform.SetParent(owner.transform, false);
            return go.transform;
        }
    }
}
