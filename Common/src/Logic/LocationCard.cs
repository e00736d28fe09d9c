using System;

namespace Logic
{
	/// <summary>
	/// Represents a location card (sun, moon, key or glyph) that will be placed on the game table.
	/// </summary>
	[Serializable]
	public class LocationCard : Card
	{
		private LocationEnum m_location;

		/// <summary>
		/// Creates a new location card with a particular color and Id.
		/// </summary>
		/// <param name="location">The location type.</param>
		/// <param name="col">The Color as defined in the board file.</param>
		/// <param name="id">The Id of this card.</param>
		public LocationCard(LocationEnum location, Color col, Game.GameCommon.CardId id) : base(col, id)
		{
			Location = location;
		}

		/// <summary>
		/// Gets the location type of this card.
		/// </summary>
		/// <value>The location type.</value>
		public LocationEnum Location 
		{ 
			get
			{
				return m_location;
			}
			set
			{
				m_location = value;
			}
		}

		/// <summary>
		/// Gets a human-readable representation of the location card.
		/// </summary>
		/// <returns>The human-readable representation, e.g. "Red Sun".</returns>
		public override string ToString ()
		{
			return String.Format ("{0} {1}", Color, Location);
		}
	}
}
