using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Logic;
using System.Collections;
using Logic.LogicInterface;
using Game.GameCommon;

namespace Game
{
	/// <summary>
	/// Card view-logic behavior while in user's drag.
	/// </summary>
	public class HandDraggable : Draggable
	{
		private const float RETURN_ANIMATION_TIME = 0.45f;
		private CanvasGroup m_canvasGroup;
		private DropZone m_parentDropZone;
		private LayoutElement m_layoutElement;
		private RectTransform m_rectTransform;

		public override void Start()
		{
			base.Start();
			// Starts as the card's first parent, which the return animation targets unless a drop
			// elsewhere changes it.
			ParentToReturnTo = m_transform.parent;
			m_canvasGroup = GetComponent<CanvasGroup>();
			m_parentDropZone = m_transform.parent.GetComponent<DropZone>();
			m_layoutElement = GetComponent<LayoutElement>();
			m_rectTransform = GetComponent<RectTransform>();
			// In a zone that cannot move cards, the card lets raycasts pass through, so it never
			// receives drag events.
			if(m_parentDropZone != null && !m_parentDropZone.CanMoveCards)
			{
				m_canvasGroup.blocksRaycasts = false;
			}
		}

		/// <summary>
		/// True only while SmoothenOnEndDrag is running.
		/// </summary>
		public bool IsCardMoving()
		{
			return m_isReturning;
		}

		public override void OnBeginDrag(PointerEventData eventData)
		{
			// Drags are ignored while the card animates back, so pointer input cannot fight the
			// coroutine's position writes.
			if(!m_isReturning)
			{
				GameEventManager.DispatchBeginDrag(GetComponent<CardIdentity>().Identity);
				// With the card not blocking raycasts, the pointer reaches the drop zone beneath
				// the dragged card.
				m_canvasGroup.blocksRaycasts = false;
				base.OnBeginDrag (eventData);

                // Pivot near the bottom to adjust the drag because we want
                // the mouse to be at the bottom and the card to be above it
				GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.2f);
			}
		}

		public override void OnDrag(PointerEventData eventData)
		{
			if(!m_isReturning)
			{
				m_cursorPosition = eventData.position;
			}
		}

		public override void OnEndDrag(PointerEventData eventData)
		{
			if(!m_isReturning)
			{
				GameEventManager.DispatchEndDrag(GetComponent<CardIdentity>().Identity);
				m_canvasGroup.blocksRaycasts = true;
				base.OnEndDrag(eventData);
			}
		}

		public override IEnumerator SmoothenOnEndDrag()
		{
			m_isReturning = true;
			Vector3 startPosition = m_transform.position;
			Quaternion startRotation = m_transform.rotation;
			Vector2 startSize = m_rectTransform.rect.size;
			Vector2 startPivot = m_rectTransform.pivot;
			Vector3 newPosition = ParentToReturnTo.position;
			Quaternion newRotation = ParentToReturnTo.rotation;
			// Size stays zero unless the zone type below gives one.
			Vector2 newSize = new Vector2(0,0);
			Vector2 newPivot = new Vector2(0.5f, 0.5f);

            // If parent is a handSlot / discard, it already has the right size
			DropZoneType zoneType = DropZoneType.None;
			// The zone is looked up on the target itself first, then on its parent.
			if(ParentToReturnTo.GetComponent<DropZone>() != null)
			{
				zoneType = ParentToReturnTo.GetComponent<DropZone>().dropZoneType;
			}
			else if(ParentToReturnTo.parent.GetComponent<DropZone>() != null)
			{
				zoneType = ParentToReturnTo.parent.GetComponent<DropZone>().dropZoneType;
			}
			if( zoneType == DropZoneType.HandSlot || zoneType == DropZoneType.Discard)
			{
				newSize = ParentToReturnTo.GetComponent<RectTransform> ().rect.size;
			}
			else if(zoneType == DropZoneType.Labyrinth)
			{ //if labyrinth, add a offset corresponding with mask size so it isnt hidden
				LayoutElement initLayout = ParentToReturnTo.GetChild(0).GetComponent<LayoutElement> ();
				newSize = new Vector2(initLayout.preferredWidth,initLayout.preferredHeight); 
				int lastIndex = ParentToReturnTo.childCount-2; //-1 is always mask, so -2 is whatever will be last for it to add to (the second last non-mask child)
				Transform lastInLabyrinth = ParentToReturnTo.GetChild(lastIndex) ;
				newRotation = lastInLabyrinth.rotation;
				newPosition = lastInLabyrinth.position;
				// Places the card one card width plus spacing right of the last card, e.g. width
				// 100 and spacing 10 give 110 times the ratio.
				newPosition.x += (newSize.x + ParentToReturnTo.GetComponent<HorizontalLayoutGroup>().spacing)*Common.MultiResolution.MultiResolutionConstants.LabyrinthModifierRatio;
			}

			float startTime = Time.time;
			// The last frame may stop short of 1, so the exact end values are set after the loop.
			while(Time.time - startTime <= RETURN_ANIMATION_TIME)
			{
				float timeValue = (Time.time-startTime)/RETURN_ANIMATION_TIME;
                m_rectTransform.sizeDelta = Vector2.Lerp(startSize, newSize, timeValue);
				m_rectTransform.pivot = Vector2.Lerp(startPivot, newPivot, timeValue);
				m_transform.position = Vector3.Lerp(startPosition, newPosition, timeValue);
				m_transform.rotation = Quaternion.Lerp(startRotation, newRotation, timeValue);
				yield return null;
			}

			// The preferred size keeps the layout group from resizing the card once it is
			// reparented.
			m_layoutElement.preferredWidth = newSize.x;
			m_layoutElement.preferredHeight = newSize.y;
			m_rectTransform.sizeDelta = newSize;
			m_rectTransform.pivot = newPivot;
			m_transform.position = newPosition;
			m_transform.rotation = newRotation;

			m_transform.SetParent(ParentToReturnTo);

			if(zoneType == DropZoneType.Labyrinth)
			{
				// Moves the card one index back so the mask stays the last child, as the -2 index
				// above expects.
				m_transform.SetSiblingIndex (m_transform.GetSiblingIndex () - 1);
				gameObject.isStatic = true;
				ParentToReturnTo.parent.Find ("Mask").GetComponent <MaskWrapper> ().ApplyMaskToComponent (m_transform.GetComponent<Graphic> ());
				
				//Disable this script to not reposition the cards if isStatic = false is toggled by the artists
				this.enabled = false;
			}

			// Restores the non-draggable state, because OnEndDrag turned raycast blocking back on.
			if(m_parentDropZone != null && !m_parentDropZone.CanMoveCards)
			{
				m_canvasGroup.blocksRaycasts = false;
			}

			//Finally, frees the card from its "returning" statement
			//This is important in case the card is going to another dropzone, it does not overwrite the new return position
			m_isReturning = false;
		}
	}
}
