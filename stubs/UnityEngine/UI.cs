// Stand-in for Unity's UnityEngine.UI and UnityEngine.EventSystems: the widgets' state and the
// pointer events as the scripts use them. Not Unity's code; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class InputField : Component
    {
        public bool interactable = true;
    }

    public class LayoutElement : Component
    {
        public float preferredWidth;
        public float preferredHeight;
        public float flexibleWidth;
        public float flexibleHeight;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Made here with no arguments, unlike Unity, whose PointerEventData constructor takes the
    /// EventSystem.
    /// </summary>
    public class PointerEventData
    {
        public GameObject pointerDrag;
        public Vector2 position;
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IDropHandler
    {
        void OnDrop(PointerEventData eventData);
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
