// Stand-in for the Unity engine's UnityEvent and UnityAction, written for this project from what src/ and
// the host call; it is not the engine's code.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>A list of listeners called in the order they were added.</summary>
    public abstract class UnityEventBase
    {
        internal readonly List<System.Delegate> lstListeners = new List<System.Delegate>();

        public void RemoveAllListeners() => lstListeners.Clear();
        /// <summary>Calls a snapshot of the listeners, so listeners added or removed meanwhile wait for the next call.</summary>
        internal System.Delegate[] Snapshot() => lstListeners.ToArray();
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => lstListeners.Add(call);
        public void RemoveListener(UnityAction call) => lstListeners.RemoveAll(d => d.Equals(call));
        public void Invoke()
        {
            foreach (System.Delegate d in Snapshot()) ((UnityAction)d)();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => lstListeners.Add(call);
        public void RemoveListener(UnityAction<T0> call) => lstListeners.RemoveAll(d => d.Equals(call));
        public void Invoke(T0 arg0)
        {
            foreach (System.Delegate d in Snapshot()) ((UnityAction<T0>)d)(arg0);
        }
    }
}
