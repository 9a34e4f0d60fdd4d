/*
 * Drop target like DropZone whose pointer-exit also resets the placeholder parent of a Draggable
 * already on this object or its children, so both that card and the dragged one fall back to their
 * return parents.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DropZone3 : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    public void OnDrop(PointerEventData eventData)
    {
        Draggable d = eventData.pointerDrag.GetComponent<Draggable>();

        if (d != null )
        {
            d.parentToReturnTo = this.transform;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (eventData.pointerDrag == null)
            return;

        Draggable d = eventData.pointerDrag.GetComponent<Draggable>();

        if (d != null)
        {
            d.placeholderParent = this.transform;
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (eventData.pointerDrag == null)
            return;

        Draggable d = eventData.pointerDrag.GetComponent<Draggable>();
        // GetComponentInChildren checks this object first, then its children, and returns null if
        // no Draggable is found.
        Draggable other = GetComponentInChildren<Draggable>();
        if ( d != null && d.placeholderParent == this.transform)
        {
            // Done before the dragged card's reset, and only while this zone held the dragged
            // card's placeholder.
            if (other != null)
                other.placeholderParent = other.parentToReturnTo;
            d.placeholderParent = d.parentToReturnTo;
        }

    }
}
