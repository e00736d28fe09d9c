using System.Collections.Generic;
using System;
using System.Linq;
using Game.GameCommon;

namespace Logic
{
	/// <summary>
	/// Represents a deck of cards.
	/// </summary>
	[Serializable]
	public class Deck
	{
		/// <summary>
		/// 18 + 17 + 16 + 15 colored cards plus 10 nightmares gives 76.
		/// </summary>
		public const int MAX_DECK_SIZE = 76;
		private const int RED_COUNT = 18;
		private const int BLUE_COUNT = 17;
		private const int GREEN_COUNT = 16;
		private const int BROWN_COUNT = 15;
		private const int DREAM_COUNT = 10;
		public const int DOOR_COUNT= 2;
		private const int KEY_COUNT = 3;
		/// <summary>
		/// Suns fill the rest of each color: red 18 - 2 - 3 - 4 = 9, blue 8, green 7, brown 6.
		/// </summary>
		private const int MOON_COUNT = 4; //sun is automatic with the rest of the deck
		public const int GLYPHS_DECK_SIZE = 12;
		public const int GLYPHS_DOOR_COUNT = 1;
		private const int GLYPHS_GLYPH_COUNT = 2; 
		private const int GLYPHS_RED_COUNT = 3;
		private const int GLYPHS_BLUE_COUNT = 3;
		private const int GLYPHS_GREEN_COUNT = 3;
		private const int GLYPHS_BROWN_COUNT = 3;
		/// <summary>
		/// These arrays are indexed in parallel with COLORS, and their order fixes the ID ranges.
		/// </summary>
		public readonly int[] COLORS_COUNT = {RED_COUNT, BLUE_COUNT, GREEN_COUNT, BROWN_COUNT};
		public readonly Color[] COLORS = {Logic.Color.Red, Logic.Color.Blue, Logic.Color.Green, Logic.Color.Brown};
		public readonly int[] GLYPHS_COLORS_COUNT = {GLYPHS_RED_COUNT, GLYPHS_BLUE_COUNT, GLYPHS_GREEN_COUNT, GLYPHS_BROWN_COUNT};

		public const int FIRST_BASE_CARD_ID = 0;
		/// <summary>
		/// Glyph IDs follow the base deck's IDs 0 to 75.
		/// </summary>
		public const int FIRST_GLYPHS_CARD_ID = 76;

		public List<Card> cardList;

		/// <summary>
		/// Initializes a new instance of the <see cref="Deck"/> class.
		/// </summary>
		/// <param name="isTutorial">If set to <c>true</c> is a tutorial.</param>
		/// <param name="isGlyphGame">If set to <c>true</c> is glyph game.</param>
		public Deck(bool isTutorial = false, bool isGlyphGame = false)
		{
			// The base deck is always built first, and the tutorial flag wins if both flags are
			// set.
			CreateBaseDeck();
			if(isTutorial)
			{
				SetupTutorialDeck();
			}
			else if(isGlyphGame)
			{
				AddGlyphsToDeck();
			}
		}

		/// <summary>
		/// Initializes a deck that shares the card list of another deck.
		/// </summary>
		/// <param name="deck">Deck to be copied.</param>
		public Deck(Deck deck)
		{
			// The list is shared, not copied, so changes through either deck show in both.
			cardList = deck.cardList;
		}

		/// <summary>
		/// Creates the base deck.
		/// </summary>
		private void CreateBaseDeck()
		{
			cardList = new List<Card>();
			// IDs run red 0-17, blue 18-34, green 35-50, brown 51-65, nightmares 66-75, so CardId
			// values must follow this layout.
			int id = FIRST_BASE_CARD_ID;
			for(int i=0; i<COLORS_COUNT.Length; i++)
			{
				Color color = COLORS[i];
				for(int j = 0; j < COLORS_COUNT[i]; j++)
				{
					// Within a color, j 0-1 are doors, 2-4 keys, 5-8 moons and the rest suns.
					if(j<DOOR_COUNT)
						cardList.Add(new DoorCard(DoorEnum.Normal, color, (CardId)id + j));
					else if(j<DOOR_COUNT + KEY_COUNT)
						cardList.Add(new LocationCard(LocationEnum.Key, color, (CardId)id + j));
					else if(j<DOOR_COUNT + KEY_COUNT + MOON_COUNT)
						cardList.Add(new LocationCard(LocationEnum.Moon, color, (CardId)id + j));
					else
						cardList.Add(new LocationCard(LocationEnum.Sun, color, (CardId)id + j));
				}
				id += COLORS_COUNT[i];
			}

			//add nightmares
			for(int i=0; i<DREAM_COUNT; i++)
				cardList.Add(new DreamCard(DreamEnum.Nightmare, (CardId)id + i));
		}

		/// <summary>
		/// Adds the glyphs to deck.
		/// </summary>
		private void AddGlyphsToDeck()
		{
			// Each color adds one door then two glyphs, e.g. red 76-78 and brown 85-87, 12 cards
			// in all.
			int id = FIRST_GLYPHS_CARD_ID;
			for(int i=0; i<COLORS_COUNT.Length; i++)
			{
				Color color = COLORS[i];
				for(int j = 0; j < GLYPHS_COLORS_COUNT[i]; j++)
				{
					if(j<GLYPHS_DOOR_COUNT)
						cardList.Add(new DoorCard(DoorEnum.Normal, color, (CardId)id + j));
					else if(j<GLYPHS_DOOR_COUNT + GLYPHS_GLYPH_COUNT)
						cardList.Add(new LocationCard(LocationEnum.Glyph, color, (CardId)id + j));
				}
				id += GLYPHS_COLORS_COUNT[i];
			}
		}

		/// <summary>
		/// Sets the up fixed tutorial deck.
		/// </summary>
		private void SetupTutorialDeck()
		{
			// The listed cards are removed, the rest shuffled, then the list appended on top, so
			// BrownMoon2 is drawn first.
			List<Card> firstCards = new List<Card> ();

			firstCards.Add (RemoveFromDeck (CardId.GreenSun4));
			firstCards.Add (RemoveFromDeck (CardId.RedKey1));
			firstCards.Add (RemoveFromDeck (CardId.RedSun1));
			firstCards.Add (RemoveFromDeck (CardId.RedMoon1));
			firstCards.Add (RemoveFromDeck (CardId.BlueSun5));
			firstCards.Add (RemoveFromDeck (CardId.RedMoon2));
			firstCards.Add (RemoveFromDeck (CardId.Nightmare1));
			firstCards.Add (RemoveFromDeck (CardId.BrownSun1));
			firstCards.Add (RemoveFromDeck (CardId.BlueSun1));
			firstCards.Add (RemoveFromDeck (CardId.GreenSun1));
			firstCards.Add (RemoveFromDeck (CardId.RedSun2));
			firstCards.Add (RemoveFromDeck (CardId.GreenMoon1));
			firstCards.Add (RemoveFromDeck (CardId.GreenKey1));
			firstCards.Add (RemoveFromDeck (CardId.BrownDoor2));
			firstCards.Add (RemoveFromDeck (CardId.RedSun3));
			firstCards.Add (RemoveFromDeck (CardId.RedSun4));
			firstCards.Add (RemoveFromDeck (CardId.Nightmare2));
			firstCards.Add (RemoveFromDeck (CardId.BlueDoor2));
			firstCards.Add (RemoveFromDeck (CardId.GreenMoon2));
			firstCards.Add (RemoveFromDeck (CardId.Nightmare3));
			firstCards.Add (RemoveFromDeck (CardId.BlueSun2));
			firstCards.Add (RemoveFromDeck (CardId.BrownSun2));
			firstCards.Add (RemoveFromDeck (CardId.Nightmare4));
			firstCards.Add (RemoveFromDeck (CardId.BrownSun3));
			firstCards.Add (RemoveFromDeck (CardId.GreenMoon3));
			firstCards.Add (RemoveFromDeck (CardId.GreenDoor1));
			firstCards.Add (RemoveFromDeck (CardId.RedSun5));
			firstCards.Add (RemoveFromDeck (CardId.BlueSun3));
			firstCards.Add (RemoveFromDeck (CardId.BlueMoon1));
			firstCards.Add (RemoveFromDeck (CardId.RedDoor2));
			firstCards.Add (RemoveFromDeck (CardId.GreenKey2));
			firstCards.Add (RemoveFromDeck (CardId.Nightmare5));
			firstCards.Add (RemoveFromDeck (CardId.BlueSun4));
			firstCards.Add (RemoveFromDeck (CardId.RedMoon3));
			firstCards.Add (RemoveFromDeck (CardId.GreenSun2));
			firstCards.Add (RemoveFromDeck (CardId.GreenSun3));
			firstCards.Add (RemoveFromDeck (CardId.BrownMoon1));
			firstCards.Add (RemoveFromDeck (CardId.GreenKey3));
			firstCards.Add (RemoveFromDeck (CardId.BrownSun4));
			firstCards.Add (RemoveFromDeck (CardId.RedSun6));
			firstCards.Add (RemoveFromDeck (CardId.RedMoon4));
			firstCards.Add (RemoveFromDeck (CardId.RedSun7));
			firstCards.Add (RemoveFromDeck (CardId.BlueKey1));
			firstCards.Add (RemoveFromDeck (CardId.BrownMoon2));

			this.Shuffle ();

			this.cardList.AddRange (firstCards);

			firstCards.Clear ();
		}

		private Card RemoveFromDeck(CardId id)
		{
			// Single throws if the ID is missing or appears twice.
			var cardToRemove = cardList.Single (x => x.ID == id);
			cardList.Remove (cardToRemove);

			return cardToRemove;
		}

		/// <summary>
		/// Shuffles the deck.
		/// </summary>
		public void Shuffle()
		{
			System.Random rand = new System.Random();
			int n = cardList.Count;
			// Fisher-Yates: each pass swaps slot n-1 with a random slot in [0, n).
			while(n>1)
			{
				int k = rand.Next(n);
				n--;
				Card aux = cardList[k];
				cardList[k] = cardList[n];
				cardList[n] = aux;
			}
		}

		/// <summary>
		/// Determines whether this deck has cards.
		/// </summary>
		/// <returns><c>true</c> if should deck is empty; otherwise, <c>false</c>.</returns>
		public bool IsEmpty()
		{
			return (cardList.Count == 0);
		}

		/// <summary>
		/// Returns how many cards the deck has left.
		/// </summary>
		/// <returns>The number of cards left in the deck.</returns>
		public int Count()
		{
			return cardList.Count;
		}

		/// <summary>
		/// Counts how many Nightmares are in this deck.
		/// </summary>
		/// <returns>The number of Nightmare in this deck.</returns>
		public int CountNightmares()
		{
			// Counts every DreamCard, whatever its Dream value.
			return cardList.FindAll(x => x is DreamCard).Count;
		}

		/// <summary>
		/// Adds a new card to the top of the deck.
		/// </summary>
		/// <param name="card">The card should be added.</param>
		public void AddTop(Card card)
		{
			// The top of the deck is the end of the list.
			cardList.Add(card);
		}

		/// <summary>
		/// Adds a new card to the bottom of the deck.
		/// </summary>
		/// <param name="card">The card should be added.</param>
		public void AddBottom(Card card)
		{
			cardList.Insert(0, card);
		}

		/// <summary>
		/// Takes a card from the top of the deck.
		/// </summary>
		/// <returns>The top card of the deck.</returns>
		public Card DrawTop()
		{
			// Throws on an empty deck.
			Card card = cardList[cardList.Count - 1];
			cardList.RemoveAt(cardList.Count - 1);

			return card;
		}

		/// <summary>
		/// Takes five cards from the top of the deck.
		/// </summary>
		/// <returns>First five cards of the deck.</returns>
		public List<Card> DrawTop5Cards()
		{
			List<Card> hand = new List<Card>(5);
			// Needs at least five cards; with fewer it throws partway, after removing some.
			for(int i=0; i<5; i++)
			{
				hand.Add(DrawTop());
			}

			return hand;
		}

		/// <summary>
		/// Draws the remaining cards from deck. Regardless if the deck has 5 cards or not.
		/// </summary>
		/// <returns>What remains of the deck, either 5 cards or less if there aren't any more 5.</returns>
		public List<Card> DrawRemainingCards()
		{
			List<Card> newHand = new List<Card> ();
			// Cards come out top first.
			while (!this.IsEmpty ()) 
			{
				 newHand.Add(DrawTop ());
			}

			return newHand;
		}

		/// <summary>
		/// Gets the cards of a certain type.
		/// </summary>
		/// <returns>The cards of the certain type.</returns>
		/// <param name="type">Type.</param>
		/// <param name="location">Location.</param>
		public List<Card> GetCardsOfType(Type type,LocationEnum location = LocationEnum.None)
		{
			if (location == LocationEnum.None) {
				// The type must match exactly, so subclasses are not included.
				return this.cardList.FindAll (x => x.GetType () == type);
			} else {
				// With a location given, type must be LocationCard or the null cast throws.
				return this.cardList.FindAll (x => x.GetType () == type && (x as LocationCard).Location == location);
			}
		}

		public DoorCard PopDoor(Color doorColor)
		{
			// Takes the matching door nearest the bottom; with none, the index is -1 and the
			// indexer throws.
			var doorIndex = cardList.FindIndex (x => x is DoorCard && x.Color == doorColor);

			var cardToReturn = cardList[doorIndex] as DoorCard;

			cardList.RemoveAt (doorIndex);

			return cardToReturn;
		}
	}
}
