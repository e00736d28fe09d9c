using Game.GameCommon;
using System;

namespace Logic
{
	/// <summary>
	/// Represents a card that will be placed on the game table.
	/// </summary>
	[Serializable]
	public class Card
	{
		private CardId m_id;
		private Color m_color;

		private static int nextID = 0;

		/// <summary>
		/// Creates a new card with no color.
		/// </summary>
		public Card()
		{
			// A blank card is one whose ID is CardId.None.
			ID = CardId.None;
			Color = Logic.Color.None;
		}

		/// <summary>
		/// Creates a new card with a particular color.
		/// </summary>
		/// <param name="color">The color of this card.</param>
		public Card(Color color)
		{
			// ID is not set here and keeps the enum's default value.
			Color = color;
		}

		/// <summary>
		/// Creates a new card with a particular color and its Id.
		/// </summary>
		/// <param name="color">The color of this card.</param>
		/// <param name="id">The Id of this card</param>
		public Card(Color color,CardId id)
		{
			ID = id;
			Color = color;
		}

		/// <summary>
		/// Gets the card Id.
		/// </summary>
		/// <value>The Id of this card.</value>
		public CardId ID 
		{ 
			get
			{
				return m_id;
			}
			private set
			{
				m_id = value;
			}
		}

		/// <summary>
		/// Gets or sets the color of this card.
		/// </summary>
		/// <value>The color of this card.</value>
		public Color Color 
		{ 
			get
			{
				return m_color;
			}
			set
			{
				m_color = value;
			}
		}

		/// <summary>
		/// Gets a human-readable representation of the card.
		/// </summary>
		/// <returns>The human-readable representation.</returns>
		public override string ToString ()
		{
			// Every base card prints as "Blank"; subclasses override this.
			return "Blank";
		}

		public bool IsBlank()
		{
			// Color plays no part, so a colored card with ID None is still blank.
			return ID == CardId.None;
		}

		public static void ResetIds()
		{
			nextID = 0;
		}
	}
}
