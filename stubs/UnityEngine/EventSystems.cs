// Stand-in for the Unity engine's event system types (UnityEngine.EventSystems), written for this project
// from what src/ and the host call; it is not the engine's code. Pointing at objects is the host's part:
// it calls StandInPointer.Send, which does what the engine's EventSystem does for one object.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType
    {
        PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, Scroll, UpdateSelected,
        Select, Deselect, Move, InitializePotentialDrag, BeginDrag, EndDrag, Submit, Cancel
    }

    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }
        public Vector2 position;
        public InputButton button;
    }

    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }

    /// <summary>Entries (event id -> callback) that a scene wires; called through StandInPointer.Send.</summary>
    public class EventTrigger : Behaviour
    {
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();
    }

    /// <summary>The stand-in's own entry (not an engine API): the EventSystem's part, done by the host and tests.</summary>
    public static class StandInPointer
    {
        /// <summary>
        /// Sends one pointer event to target: the entries of that type of each enabled EventTrigger, and
        /// the matching handler method of each enabled component that implements it, in component order.
        /// Nothing is sent to an inactive or destroyed object.
        /// </summary>
        public static void Send(GameObject target, EventTriggerType type, PointerEventData data)
        {
            if (target == null || !target.activeInHierarchy) return;
            data ??= new PointerEventData();
            foreach (Component com in target.GetComponents<Component>())
            {
                if (com == null || (com is Behaviour b && !b.isActiveAndEnabled)) continue;
                // As in the engine, an exception in one handler is logged and the others still run.
                try
                {
                    if (com is EventTrigger trigger)
                    {
                        foreach (EventTrigger.Entry entry in trigger.triggers.ToArray())
                            if (entry != null && entry.eventID == type) entry.callback?.Invoke(data);
                    }
                    else if (type == EventTriggerType.PointerEnter && com is IPointerEnterHandler enter)
                    {
                        enter.OnPointerEnter(data);
                    }
                }
                catch (System.Exception ex) { Debug.LogException(ex); }
            }
        }
    }
}
