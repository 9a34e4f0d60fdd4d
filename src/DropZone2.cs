/*
 * Drop target like DropZone, except the placeholder is not moved in while this object has exactly
 * one child; dropping still sets the card's return parent.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DropZone2 : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    public void OnDrop(PointerEventData eventData)
    {
        Draggable d = eventData.pointerDrag.GetComponent<Draggable>();

        if (d != null)
        {
            d.parentToReturnTo = this.transform;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (eventData.pointerDrag == null)
            return;

        Draggable d = eventData.pointerDrag.GetComponent<Draggable>();
        // childCount of 0 or 2 and more lets the placeholder in; exactly 1 refuses it, leaving the
        // placeholder where it was.
        if(d!=null&&this.transform.childCount != 1 )
        {
            d.placeholderParent = this.transform;
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (eventData.pointerDrag == null)
            return;

        Draggable d = eventData.pointerDrag.GetComponent<Draggable>();
        // Hands the placeholder back to the card's return parent only when this zone still holds
        // it.
        if ( d != null && d.placeholderParent == this.transform)
        {
            d.placeholderParent = d.parentToReturnTo;
        }

    }
}
