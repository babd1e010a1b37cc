// Stand-in for the Unity engine's Animator, written for this project from what src/ calls; it is not the
// engine's code. Nothing is animated: parameters are stored, and the current state is a one-second clip.
using System;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What GetCurrentAnimatorStateInfo returns: how far the current state has played (1 = once).</summary>
    public struct AnimatorStateInfo
    {
        internal float fNormalizedTime;
        public float normalizedTime => fNormalizedTime;
    }

    public class Animator : Behaviour
    {
        /// <summary>Seconds that one pass of any state lasts in the stand-in.</summary>
        internal const float STATE_LENGTH = 1f;

        /// <summary>The stand-in's own (not an engine API): the last trigger set, for the host and tests.</summary>
        public string StandInLastTrigger { get; private set; }
        private float fStateTime;
        private int intLastFrame = -1;

        /// <summary>A new or cloned animator starts its state afresh.</summary>
        internal override void Added()
        {
            fStateTime = 0f;
            intLastFrame = -1;
        }

        /// <summary>
        /// Time moves (Time.deltaTime) while the animator is enabled on an active object. As in the engine,
        /// an animator that was disabled or deactivated starts its state again when it comes back.
        /// </summary>
        internal override void StandInFrame()
        {
            if (!isActiveAndEnabled) return;
            if (intLastFrame != Time.frameCount - 1) fStateTime = 0f;
            fStateTime += Time.deltaTime;
            intLastFrame = Time.frameCount;
        }

        /// <summary>Stores the trigger and restarts the current state.</summary>
        public void SetTrigger(string name)
        {
            StandInLastTrigger = name;
            fStateTime = 0f;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            bool isFresh = intLastFrame >= Time.frameCount - 1;
            return new AnimatorStateInfo { fNormalizedTime = isFresh ? fStateTime / STATE_LENGTH : 0f };
        }
    }

    /// <summary>The stand-in's own (not an engine API): animation events, which the host fires.</summary>
    public static class StandInAnimation
    {
        /// <summary>
        /// An animation event fires on the object: as the engine does, it calls the method of that name on
        /// the object's scripts. A text argument is read as the parameter the method takes (a number, an enum
        /// value's name, or an asset's path); optional parameters left out take their defaults.
        /// </summary>
        public static void FireEvent(GameObject obj, string method, object arg = null)
        {
            foreach (MonoBehaviour m in obj.GetComponents<MonoBehaviour>())
            {
                ParameterInfo[] ps = MonoBehaviour.FindMessage(m.GetType(), method)?.GetParameters();
                Type t = ps?.Length >= 1 ? ps[0].ParameterType : null;
                object value = !(arg is string s) || t == null || t == typeof(string) ? arg
                    : t.IsEnum ? Enum.Parse(t, s) : typeof(Object).IsAssignableFrom(t) ? Resources.Load(s, t) : Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
                if (!m.isDestroyed) m.SendMessageSafe(method, value);
            }
        }
    }
}
