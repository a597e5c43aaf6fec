// Stand-in for the Unity engine: the UI components, events and pointer data the game uses. Nothing
// is laid out or drawn; the host delivers clicks and drags by calling the handlers, as the event
// system does.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }

        public void Invoke()
        {
            foreach (var listener in listeners.ToArray())
                listener();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
    }

    public class EventSystem : UIBehaviour
    {
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }

        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 scrollDelta { get; set; }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    public class Image : Graphic
    {
    }

    public class Text : Graphic
    {
        public virtual string text { get; set; } = "";
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable)
                onClick.Invoke();
        }
    }

    public class Scrollbar : Selectable
    {
        /// <summary>
        /// This is empty here; Unity's Scrollbar begins dragging its handle.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform viewport;

        protected RectTransform viewRect
        {
            get { return viewport != null ? viewport : transform as RectTransform; }
        }

        /// <summary>
        /// This is empty here, as is OnScroll, so nothing moves; Unity's ScrollRect moves its
        /// content on these events.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
        }

        public virtual void OnScroll(PointerEventData data)
        {
        }
    }

    public class CanvasScaler : UIBehaviour
    {
    }
}
