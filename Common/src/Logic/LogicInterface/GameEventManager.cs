using System;

namespace Logic.LogicInterface
{
	/// <summary>
	/// Tells the game what the player does with the cards of the view.
	/// </summary>
	public static class GameEventManager
	{
		/// <summary>
		/// Raised when the player starts dragging a card.
		/// </summary>
		public static event Action<Card> BeginDrag;

		/// <summary>
		/// Raised when the player releases a dragged card.
		/// </summary>
		public static event Action<Card> EndDrag;

		public static void DispatchBeginDrag(Card card)
		{
			if(BeginDrag != null)
			{
				BeginDrag(card);
			}
		}

		public static void DispatchEndDrag(Card card)
		{
			if(EndDrag != null)
			{
				EndDrag(card);
			}
		}
	}
}
