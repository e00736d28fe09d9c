using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game
{
	/// <summary>
	/// An object that follows the pointer while dragged, then is placed by SmoothenOnEndDrag.
	/// </summary>
	public abstract class Draggable : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		protected Transform m_transform;
		protected bool m_isReturning;
		protected Vector2 m_cursorPosition;
		private bool m_isDragged;

		/// <summary>
		/// Where the object goes when it is released; a DropZone sets it on a drop.
		/// </summary>
		public Transform ParentToReturnTo;

		public virtual void Start()
		{
			m_transform = transform;
		}

		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			// Lifted to the top of the canvas, so it is drawn above every zone while it moves.
			m_transform.SetParent(m_transform.root);
			m_cursorPosition = eventData.position;
			m_isDragged = true;
		}

		public virtual void OnDrag(PointerEventData eventData)
		{
			m_cursorPosition = eventData.position;
		}

		private void Update()
		{
			if(m_isDragged)
			{
				m_transform.position = m_cursorPosition;
			}
		}

		public virtual void OnEndDrag(PointerEventData eventData)
		{
			m_isDragged = false;
			StartCoroutine(SmoothenOnEndDrag());
		}

		/// <summary>
		/// Moves the released object to ParentToReturnTo.
		/// </summary>
		public abstract IEnumerator SmoothenOnEndDrag();
	}
}
