// Stand-in for Unity's coroutine scheduler and yield instructions (simulated time).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly IEnumerator Root;
        internal string method;
        internal bool done, endOfFrame;
        object wait;
        float resumeAt;
        int lastFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; Root = routine; stack.Push(routine); }

        internal void Stop() { done = true; }

        internal bool Ready()
        {
            if (Object.IsDead(owner) || !owner.gameObject.activeInHierarchy) { done = true; return false; }
            if (lastFrame == Time.frameCount) return false;
            switch (wait)
            {
                case WaitForSeconds _: return Time.time >= resumeAt;
                case WaitForSecondsRealtime _: return Time.realtimeSinceStartup >= resumeAt;
                case Coroutine c: return c.done;
                default: return true;
            }
        }

        internal void Advance()
        {
            lastFrame = Time.frameCount;
            wait = null;
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); done = true; return; }
                if (done) return;
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0) { done = true; return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is WaitForSecondsRealtime)) { stack.Push(nested); continue; }
                if (y is Coroutine co && co.done) continue;
                wait = y;
                if (y is WaitForSeconds ws) resumeAt = Time.time + ws.seconds;
                else if (y is WaitForSecondsRealtime wr) resumeAt = Time.realtimeSinceStartup + wr.waitTime;
                else if (y is WaitForEndOfFrame) endOfFrame = true;
                return;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    /// <summary>
    /// The scheduler has no case for this type, so it resumes on the next frame's coroutine pass
    /// like a yielded null, not after FixedUpdate as in Unity.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        /// <summary>
        /// keepWaiting is always false here, so the wait only happens when the coroutine scheduler
        /// sees this object and times waitTime itself; stepping it by hand through MoveNext ends at
        /// once, unlike Unity, whose keepWaiting follows real time.
        /// </summary>
        public override bool keepWaiting { get { return false; } }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }
}
