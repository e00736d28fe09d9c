using UnityEngine;
using UnityEngine.EventSystems;

namespace Game
{
	/// <summary>
	/// A zone of the table that a dragged card can be dropped on.
	/// </summary>
	public class DropZone : MonoBehaviour, IDropHandler
	{
		public DropZoneType dropZoneType;
		public bool CanMoveCards;

		public void OnDrop(PointerEventData eventData)
		{
			Draggable draggable = eventData.pointerDrag.GetComponent<Draggable>();
			if(draggable != null)
			{
				draggable.ParentToReturnTo = transform;
			}
		}
	}
}
