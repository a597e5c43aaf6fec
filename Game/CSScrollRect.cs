/*
 * Scroll rect that invokes one optional callback after the base class handles a drag start or a
 * scroll event.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CSScrollRect : ScrollRect
{
    public System.Action onBeginDrag;

    /// <summary>
    /// Makes the base class's protected viewRect publicly readable.
    /// </summary>
    public new RectTransform viewRect
    {
        get { return base.viewRect; }
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);

        if (onBeginDrag != null)
        {
            onBeginDrag();
        }
    }

    public override void OnScroll(PointerEventData eventData)
    {
        base.OnScroll(eventData);

        // Scroll events also raise onBeginDrag, so listeners cannot tell them from drags.
        if (onBeginDrag != null)
        {
            onBeginDrag();
        }
    }
}
