// Stand-in for UnityEngine.Object: destroyed objects compare equal to null; Instantiate clones whole hierarchies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideAndDontSave = 61, DontSave = 52 }

    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() { return id; }

        internal static bool IsDead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsDead(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsDead(a), bn = IsDead(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : (other == null && IsDead(this)); }
        public override int GetHashCode() { return id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsDead(obj)) return;
            Host.QueueDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { if (!IsDead(obj)) DestroyNow(obj); }

        internal static void DestroyNow(Object obj)
        {
            if (IsDead(obj)) return;
            // A Transform here destroys its whole GameObject, whereas Unity refuses to destroy a
            // Transform component and logs an error.
            if (obj is GameObject go) go.DestroyHierarchy();
            else if (obj is Transform t) t.gameObject.DestroyHierarchy();
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (go == null) return;
            go.transform.root.gameObject.dontDestroy = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return FindAll(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindAll(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type) { return FindAll(type).ToArray(); }

        static IEnumerable<Object> FindAll(Type type)
        {
            foreach (var go in Host.objects.ToArray())
            {
                if (go.destroyed || go.prefab || !go.activeInHierarchy) continue;
                if (type == typeof(GameObject) || type == typeof(Object)) { yield return go; if (type == typeof(GameObject)) continue; }
                foreach (var c in go.components)
                    if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        // ---- Instantiate ----
        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent, worldPositionStays, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, null, false, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Clone(original, parent, false, position, rotation); }
        public static Object Instantiate(Object original) { return Clone(original, null, false, null, null); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, false, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, parent, false, position, rotation); }

        static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (IsDead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original is Component oc ? oc.gameObject : original as GameObject;
            if (src == null)
            {
                // Every instance field of an object that is not a GameObject is copied by
                // memberwise clone, private and unserialized fields included; Unity copies only
                // serialized fields onto a newly constructed instance.
                var copy = (Object)CopyObject(original, new Dictionary<object, object>(), 0);
                copy.name = original.name + "(Clone)";
                if (copy is ScriptableObject) { Messages.Send(copy, "Awake"); Messages.Send(copy, "OnEnable"); }
                return copy;
            }
            var map = new Dictionary<object, object>();
            GameObject root = CloneTree(src, map);
            root.name = src.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            if (parent != null) root.transform.SetParent(parent, worldStays);
            if (pos.HasValue) root.transform.position = pos.Value;
            if (rot.HasValue) root.transform.rotation = rot.Value;
            if (Host.buildDepth > 0 && root.transform.parent == null) Host.builtRoots.Add(root);
            else if (!root.prefab && root.activeInHierarchy && Host.buildDepth == 0) GameObject.Activate(root);
            if (original is Component) return (Object)map[original];
            return root;
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, src.transform is RectTransform, src.activeSelf);
            go.tag = src.tag; go.layer = src.layer;
            map[src] = go; map[src.transform] = go.transform;
            go.transform.CopyLocal(src.transform);
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.transform.Children())
            {
                var cc = CloneTree(child.gameObject, map);
                cc.transform.AttachTo(go.transform);
            }
            return go;
        }

        internal static readonly Assembly EngineAssembly = typeof(Object).Assembly;

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsNotSerialized) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        internal static IEnumerable<FieldInfo> Fields(Type t, bool all)
        {
            for (Type k = t; k != null && k != typeof(Component) && k != typeof(Object) && k != typeof(object); k = k.BaseType)
                foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (all ? !f.IsStatic : Serialized(f)) yield return f;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            bool all = from.GetType().Assembly == EngineAssembly || !(from is Object);
            foreach (var f in Fields(from.GetType(), all))
                f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
        }

        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            Type t = v.GetType();
            if (t.IsValueType || v is string || v is Delegate || depth > 10) return v;
            if (v is Array a)
            {
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) nl.Add(CopyValue(e, map, depth + 1));
                return nl;
            }
            if (t.Assembly == EngineAssembly || t.IsSerializable && !(v is IEnumerable)) return CopyObject(v, map, depth + 1);
            // A field holding an object that is neither serializable nor an engine type keeps the
            // same reference in the clone. Unity does not serialize such fields, so its clone
            // keeps the value the constructor gave.
            return v;
        }

        static object CopyObject(object v, Dictionary<object, object> map, int depth)
        {
            object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
            if (copy is Object co) { co.destroyed = false; typeof(Object).GetField("id", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(co, ++nextId); }
            for (Type k = v.GetType(); k != null && k != typeof(Object) && k != typeof(object); k = k.BaseType)
                foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly) f.SetValue(copy, CopyValue(f.GetValue(v), map, depth));
            return copy;
        }
    }
}
