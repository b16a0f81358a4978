// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: Invoke, coroutines, forwarding to the GameObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started, enabledState;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public bool CompareTag(string t) { return go.tag == t; }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public Component GetComponent(string type) { return go.GetComponent(type); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return go.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
        public T[] GetComponentsInParent<T>() { return go.GetComponentsInParent<T>(); }
        public void SendMessage(string methodName) { go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.BroadcastMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (go == null || go.prefab || destroyed || !awoken || !go.activeInHierarchy) return;
                if (value && !enabledState) { enabledState = true; Messages.Send(this, "OnEnable"); }
                else if (!value && enabledState) { enabledState = false; Messages.Send(this, "OnDisable"); }
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && go != null && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout { get; set; }

        public static void print(object message) { Debug.Log(message); }

        /// <summary>
        /// The method name is checked neither here nor when the call comes due, so a name with no
        /// matching method is skipped silently, whereas Unity logs that the method couldn't be
        /// called.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new InvokeEntry { owner = this, method = methodName, time = Time.time + time });
        }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new InvokeEntry { owner = this, method = methodName, time = Time.time + time, repeat = Math.Max(repeatRate, 0.0001f) });
        }
        public void CancelInvoke()
        {
            foreach (var i in Host.invokes.Where(i => i.owner == (object)this).ToArray()) { i.cancelled = true; Host.invokes.Remove(i); }
        }
        public void CancelInvoke(string methodName)
        {
            foreach (var i in Host.invokes.Where(i => i.owner == (object)this && i.method == methodName).ToArray()) { i.cancelled = true; Host.invokes.Remove(i); }
        }
        public bool IsInvoking() { return Host.invokes.Any(i => i.owner == (object)this); }
        public bool IsInvoking(string methodName) { return Host.invokes.Any(i => i.owner == (object)this && i.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            Host.coroutines.Add(co);
            co.Advance();
            return co;
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Messages.Find(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var e = Messages.Call(this, m, value, value != null) as IEnumerator;
            if (e == null) return null;
            var co = StartCoroutine(e);
            if (co != null) co.method = methodName;
            return co;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null && routine.owner == this) routine.Stop(); }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var c in Host.coroutines.ToArray()) if (c.owner == this && c.Root == routine) c.Stop();
        }
        public void StopCoroutine(string methodName)
        {
            foreach (var c in Host.coroutines.ToArray()) if (c.owner == this && c.method == methodName) c.Stop();
        }
        public void StopAllCoroutines() { StopAllCoroutinesNow(); }
        internal void StopAllCoroutinesNow()
        {
            foreach (var c in Host.coroutines.ToArray()) if (c.owner == this) c.Stop();
        }
    }
}
