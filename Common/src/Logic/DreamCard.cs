using System;

namespace Logic
{
	/// <summary>
	/// Represents a dream card that will be placed on the game table.
	/// </summary>
	[Serializable]
	public class DreamCard : Card
	{
		private DreamEnum m_dream;

		/// <summary>
		/// Creates a new dream card with no color.
		/// </summary>
		public DreamCard()
			: base(Color.None)
		{
			// Dream cards are colorless in every constructor, and this one defaults to a
			// nightmare.
			Dream = DreamEnum.Nightmare;
		}

		/// <summary>
		/// Creates a new dream card of a particular type.
		/// </summary>
		/// <param name="dream">The dream enum (this card type).</param>
		public DreamCard(DreamEnum dream) : base(Color.None)
		{
			// The ID stays at its default here.
			Dream = dream;
		}
		/// <summary>
		/// Creates a new dream card of a particular type and Id.
		/// </summary>
		/// <param name="dream">The dream enum (this card type).</param>
		public DreamCard(DreamEnum dream,Game.GameCommon.CardId id) : base(Color.None,id)
		{
			Dream = dream;
		}

		/// <summary>
		/// Gets the dream enum (this card type).
		/// </summary>
		/// <value>The dream enum (this card type).</value>
		public DreamEnum Dream 
		{ 
			get
			{
				return m_dream;
			}
			set
			{
				m_dream = value;
			}
		}

		/// <summary>
		/// Gets a human-readable representation of the dream card.
		/// </summary>
		/// <returns>The human-readable representation.</returns>
		public override string ToString ()
		{
			// Prints the enum name, e.g. "Nightmare", with no ID or color.
			return Dream.ToString();
		}
	}
}
