/*
 * Lets a UI card be dragged between layout containers. On drag start it leaves a placeholder of
 * the same size in its parent and lifts itself to the grandparent; while dragging it follows the
 * pointer and moves the placeholder inside placeholderParent; on drop it returns to
 * parentToReturnTo at the placeholder's index. The DropZone classes set both parent fields, and
 * sounds play only when BGMusic.muted is false.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Draggable : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public AudioSource drag, drop;
    public Transform parentToReturnTo = null;
    public Transform placeholderParent = null;
    GameObject placeholder = null;

    private int place;

    void Start()
    {
        // Range with ints excludes the max, so this picks 0 to 8 and shuffles the starting order.
        place = UnityEngine.Random.Range(0,9);
        transform.SetSiblingIndex(place);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if(BGMusic.muted == false)
        drag.Play();

        placeholder = new GameObject();

        placeholder.transform.SetParent(this.transform.parent);
        LayoutElement le = placeholder.AddComponent<LayoutElement>();
        le.preferredWidth = this.GetComponent<LayoutElement>().preferredWidth;
        le.preferredHeight= this.GetComponent<LayoutElement>().preferredHeight;
        le.flexibleWidth = 0;
        le.flexibleHeight = 0;

        placeholder.transform.SetSiblingIndex(this.transform.GetSiblingIndex());
        parentToReturnTo = this.transform.parent;
        placeholderParent = parentToReturnTo;
        // Out of its layout group, the card stays where the pointer puts it.
        this.transform.SetParent(this.transform.parent.parent);

        // Turned off so the drop zones under the card, not the card, get the pointer events.
        GetComponent<CanvasGroup>().blocksRaycasts = false;
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        if(BGMusic.muted == false)
        drop.Play();

        this.transform.SetParent(parentToReturnTo);
        this.transform.SetSiblingIndex(placeholder.transform.GetSiblingIndex());
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        
        Destroy(placeholder);

    }
    public void OnDrag(PointerEventData eventData)
    {
        this.transform.position = eventData.position;

        if (placeholder.transform.parent != placeholderParent)
            placeholder.transform.SetParent(placeholderParent);

        int newSiblingIndex = placeholderParent.childCount;

        for (int i = 0; i<placeholderParent.childCount; i++)
        {
            // The first child to the right of the pointer sets the slot; e.g. placeholder at 1 and
            // match at 3 gives 2, as removing the placeholder shifts later children left.
            if (this.transform.position.x < placeholderParent.GetChild(i).position.x)
            {
                newSiblingIndex = i;
                if (placeholder.transform.GetSiblingIndex() < newSiblingIndex)
                    newSiblingIndex--;
                break;
            }
        }
        placeholder.transform.SetSiblingIndex(newSiblingIndex);
    }
    
}
