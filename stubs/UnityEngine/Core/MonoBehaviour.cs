// Stand-in for the Unity engine: MonoBehaviour (messages, coroutines) and the yield instructions.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started, onEnabled;

        internal void Wake()
        {
            if (destroyed || !go.live) return;
            if (!awoken) { awoken = true; EngineLoop.Call(this, "Awake"); }
            if (enabled && !onEnabled && !destroyed && go.activeInHierarchy) { onEnabled = true; EngineLoop.Call(this, "OnEnable"); }
        }
        internal void Sleep()
        {
            StopAllCoroutines();
            if (onEnabled) { onEnabled = false; EngineLoop.Call(this, "OnDisable"); }
        }
        internal override void EnabledChanged()
        {
            if (go == null || !go.live || !go.activeInHierarchy) return;
            if (enabled) Wake();
            else if (onEnabled) { onEnabled = false; EngineLoop.Call(this, "OnDisable"); }
        }

        public Coroutine StartCoroutine(IEnumerator routine) => Begin(routine, null);
        public Coroutine StartCoroutine(string methodName) => StartByName(methodName, null, false);
        public Coroutine StartCoroutine(string methodName, object value) => StartByName(methodName, value, true);
        Coroutine StartByName(string methodName, object value, bool withArg)
        {
            var m = EngineLoop.FindMethod(GetType(), methodName, withArg);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return Begin((IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null), methodName);
        }
        Coroutine Begin(IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!go.activeInHierarchy || !go.live)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this, routine = routine, method = methodName ?? Coroutine.MethodOf(routine) };
            EngineLoop.coroutines.Add(c);
            c.Advance();
            return c;
        }
        public void StopCoroutine(Coroutine routine) { routine?.Stop(); }
        public void StopCoroutine(string methodName) { foreach (var c in Mine().Where(c => c.method == methodName)) c.Stop(); }
        public void StopAllCoroutines() { foreach (var c in Mine()) c.Stop(); }
        Coroutine[] Mine() => EngineLoop.coroutines.Where(c => c.owner == (object)this && !c.done).ToArray();

    }

    public class YieldInstruction
    {
        /// <summary>
        /// Unity declares keepWaiting only on CustomYieldInstruction, not on YieldInstruction. Here
        /// every yield instruction has it, false unless overridden, so a yielded instruction with
        /// no case of its own in Coroutine.Ready resumes at the next Update-phase check.
        /// </summary>
        public virtual bool keepWaiting => false;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal Action<AsyncOperation> tick;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        public override bool keepWaiting => !isDone;
        internal void Finish() { progress = 1f; isDone = true; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal bool done;
        internal object wait;
        internal int frame;
        internal float resumeAt;
        internal Coroutine parent;
        internal bool nested;
        public override bool keepWaiting => !done;

        internal static string MethodOf(IEnumerator e)
        {
            var n = e.GetType().Name; int a = n.IndexOf('<'), b = n.IndexOf('>');
            return a == 0 && b > 1 ? n.Substring(1, b - 1) : null;
        }

        internal void Stop() { done = true; if (wait is Coroutine c && c.nested && c.parent == this) c.Stop(); }

        internal bool Ready(EngineLoop.Phase phase)
        {
            if (done) return false;
            switch (wait)
            {
                case Coroutine c: return c.done && phase == EngineLoop.Phase.Update;
                case WaitForEndOfFrame _: return phase == EngineLoop.Phase.EndOfFrame;
                case WaitForFixedUpdate _: return phase == EngineLoop.Phase.Fixed && Time.frameCount > frame;
                case WaitForSeconds _: return phase == EngineLoop.Phase.Update && Time.frameCount > frame && Time.time >= resumeAt;
                case YieldInstruction y: return phase == EngineLoop.Phase.Update && !y.keepWaiting;
                default: return phase == EngineLoop.Phase.Update && Time.frameCount > frame;
            }
        }

        internal void Advance()
        {
            while (!done)
            {
                bool more;
                try { more = routine.MoveNext(); }
                catch (Exception e) { EngineLoop.Report(e); more = false; }
                if (done) return;
                if (!more) { done = true; if (parent != null && parent.wait == this && !parent.done) parent.Advance(); return; }
                var y = routine.Current;
                frame = Time.frameCount;
                if (y is IEnumerator ie)
                {
                    var child = new Coroutine { owner = owner, routine = ie, parent = this, nested = true, method = MethodOf(ie) };
                    EngineLoop.coroutines.Add(child);
                    wait = null;
                    child.Advance();
                    if (child.done) continue;
                    wait = child;
                    return;
                }
                if (y is Coroutine c) { if (c.done) { wait = null; continue; } c.parent = this; }
                if (y is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                wait = y;
                return;
            }
        }
    }
}
