// Stand-in for the Unity engine's pointer events (UnityEngine.EventSystems): the data of a pointer
// event and the handler interfaces. The caller sends the events itself. It is not the engine.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position { get; set; }

        /// <summary>
        /// The object being dragged.
        /// </summary>
        public GameObject pointerDrag { get; set; }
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
}
