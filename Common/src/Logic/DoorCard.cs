using System;

namespace Logic
{
	/// <summary>
	/// Represents a door card that will be placed on the game table.
	/// </summary>
	[Serializable]
	public class DoorCard : Card
	{
		private DoorEnum m_door;

		/// <summary>
		/// Creates a new door card with no color.
		/// </summary>
		public DoorCard()
			: base(Color.None)
		{
			// No ID is passed, so this card keeps the enum's default ID.
			Door = DoorEnum.Normal;
		}

		/// <summary>
		/// Creates a new door card with a particular color.
		/// </summary>
		/// <param name="door">The Door type.</param>
		/// <param name="col">The Color as defined in the board file.</param>
		public DoorCard(DoorEnum door, Color col) : base(col)
		{
			// The ID stays at its default when this constructor is used.
			Door = door;
		}

		/// <summary>
		/// Creates a new door card with a particular color and Id.
		/// </summary>
		/// <param name="door">The Door type.</param>
		/// <param name="col">The Color as defined in the board file.</param>
		/// <param name="id">The Id of this card.</param>
		public DoorCard(DoorEnum door, Color col, Game.GameCommon.CardId id) : base(col, id)
		{
			Door = door;
		}

		/// <summary>
		/// Gets the type of the door (Card.Door).
		/// </summary>
		/// <value>The type of the door.</value>
		public DoorEnum Door 
		{ 
			get
			{
				return m_door;
			}
			set
			{
				m_door = value;
			}
		}

		/// <summary>
		/// Gets a human-readable representation of the door card.
		/// </summary>
		/// <returns>The human-readable representation.</returns>
		public override string ToString ()
		{
			// Gives the color name plus "Door", e.g. "Red Door"; the door type is left out.
			return String.Format ("{0} Door", Color);
		}
	}
}
