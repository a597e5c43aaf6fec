/*
 * Scrollbar that invokes an optional callback after the base class handles a drag start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CSScrollBar : Scrollbar
{
    public System.Action onBeginDrag;

    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);

        if (onBeginDrag != null)
        {
            onBeginDrag();
        }
    }
}
