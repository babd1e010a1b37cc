// Stand-in for the Unity engine's MonoBehaviour, coroutines and yield instructions, written for this
// project from what src/ calls; it is not the engine's code.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>A script component: the engine sends it messages found by name (Awake, Start, Update...).</summary>
    public class MonoBehaviour : Behaviour
    {
        private static readonly ConcurrentDictionary<(Type, string), MethodInfo> dicMethods = new ConcurrentDictionary<(Type, string), MethodInfo>();
        internal readonly List<Coroutine> lstCoroutines = new List<Coroutine>();
        internal readonly List<(string strMethod, float fAt)> lstInvokes = new List<(string, float)>();

        /// <summary>The most derived method of that name taking one argument at most (past it, optional ones), whatever its access.</summary>
        internal static MethodInfo FindMessage(Type type, string name) => dicMethods.GetOrAdd((type, name), key =>
        {
            for (Type t = key.Item1; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == key.Item2 && m.GetParameters().Skip(1).All(p => p.IsOptional) && !m.IsAbstract) return m;
            }
            return null;
        });

        /// <summary>Sends a message by name; returns whether the script has it.</summary>
        internal bool SendMessageSafe(string message, object arg = null)
        {
            MethodInfo m = FindMessage(GetType(), message);
            if (m == null) return false;
            try
            {
                // Parameters past the first (and a first one with no argument) that are optional take their defaults.
                object[] args = m.GetParameters().Select((p, i) => i == 0 && (arg != null || !p.IsOptional) ? arg : p.DefaultValue).ToArray();
                object ret = m.Invoke(this, args);
                if (ret is IEnumerator e) StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Engine.ReportException(ex.InnerException ?? ex); }
            return true;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{name}' is inactive!");
                // Unlike Unity, which returns null for an inactive object, this stub returns a
                // Coroutine that was never added to the list or advanced, so its isDone stays
                // false.
                return co;
            }
            lstCoroutines.Add(co);
            co.Advance();
            return co;
        }
        public Coroutine StartCoroutine(string methodName)
        {
            // When the script has no method of that name, m is null and the next line throws here,
            // where Unity logs an error and starts nothing.
            MethodInfo m = FindMessage(GetType(), methodName);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }
        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            routine.isDone = true;
            lstCoroutines.Remove(routine);
        }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in lstCoroutines.ToArray()) if (co.Root == routine) StopCoroutine(co);
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine co in lstCoroutines) co.isDone = true;
            lstCoroutines.Clear();
        }

        public void Invoke(string methodName, float time) => lstInvokes.Add((methodName, Time.time + time));
        public void CancelInvoke() => lstInvokes.Clear();
        public void CancelInvoke(string methodName) => lstInvokes.RemoveAll(i => i.strMethod == methodName);
        public bool IsInvoking(string methodName) => lstInvokes.Exists(i => i.strMethod == methodName);

        /// <summary>Runs the invokes that are due (called by the stand-in's frame).</summary>
        internal void RunInvokes()
        {
            foreach (var inv in lstInvokes.ToArray())
            {
                if (inv.fAt > Time.time + 1e-5f || isDestroyed) continue;
                lstInvokes.Remove(inv);
                SendMessageSafe(inv.strMethod);
            }
        }

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>A running coroutine: a stack of enumerators (a CustomYieldInstruction is one) and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        private readonly MonoBehaviour insOwner;
        private readonly Stack<IEnumerator> stkRoutines = new Stack<IEnumerator>();
        internal IEnumerator Root { get; }
        private object objWait;
        private float fWaitUntil;
        internal bool isDone;
        internal int intLastFrame;
        internal bool IsEndOfFrame => objWait is WaitForEndOfFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            insOwner = owner;
            Root = routine;
            stkRoutines.Push(routine);
        }

        /// <summary>Whether what the coroutine waits for is over.</summary>
        internal bool Ready()
        {
            switch (objWait)
            {
                case WaitForSeconds w: return Time.time + 1e-5f >= fWaitUntil;
                case Coroutine c: return c.isDone;
                default: return true;
            }
        }

        /// <summary>Runs the coroutine to its next yield.</summary>
        internal void Advance()
        {
            intLastFrame = Time.frameCount;
            while (!isDone)
            {
                IEnumerator top = stkRoutines.Peek();
                bool hasNext;
                try { hasNext = top.MoveNext(); }
                catch (Exception ex) { Engine.ReportException(ex); hasNext = false; stkRoutines.Clear(); }
                if (!hasNext)
                {
                    if (stkRoutines.Count > 0) stkRoutines.Pop();
                    if (stkRoutines.Count == 0) { isDone = true; insOwner.lstCoroutines.Remove(this); return; }
                    continue;
                }
                objWait = top.Current;
                switch (objWait)
                {
                    case IEnumerator nested: stkRoutines.Push(nested); objWait = null; continue;
                    case WaitForSeconds w: fWaitUntil = Time.time + w.fSeconds; break;
                }
                return;
            }
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float fSeconds;
        public WaitForSeconds(float seconds) { fSeconds = seconds; }
    }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime;
        private readonly float fUntil;
        public WaitForSecondsRealtime(float time) { waitTime = time; fUntil = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting => Time.realtimeSinceStartup + 1e-5f < fUntil;
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> funcPredicate;
        public WaitUntil(Func<bool> predicate) { funcPredicate = predicate; }
        public override bool keepWaiting => !funcPredicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> funcPredicate;
        public WaitWhile(Func<bool> predicate) { funcPredicate = predicate; }
        public override bool keepWaiting => funcPredicate();
    }
}
