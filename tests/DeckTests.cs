/*
 * Checks the card decks: the order and ids of a new base, glyph or tutorial deck, drawing from the
 * top, adding at the top or bottom, taking doors of one colour, filtering by card type and
 * location, copies that share cards, and how cards print. Each test builds its own Deck, so no
 * test depends on another's draws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Game.GameCommon;
using Logic;
using Xunit;

public class DeckTests
{
    /// <summary>
    /// Each card's id must be its printed kind and its rank among the cards of that kind, e.g. the
    /// second red key is RedKey2.
    /// </summary>
    static void AssertIdsFollowKinds(IEnumerable<Card> cards, string prefix)
    {
        // Counts the cards seen so far of each printed kind, so the n-th card of a kind must carry
        // the id ending in n.
        Dictionary<string, int> ranks = new Dictionary<string, int>();
        foreach (Card card in cards)
        {
            // Spaces are dropped to match the id names: a card printed "Red Key" gives the kind
            // "RedKey", and with the prefix "Glyphs" it gives "GlyphsRedKey".
            string kind = prefix + card.ToString().Replace(" ", "");
            ranks[kind] = ranks.TryGetValue(kind, out int rank) ? rank + 1 : 1;
            Assert.Equal(kind + ranks[kind], card.ID.ToString());
        }
    }

    [Fact]
    public void DecksHoldTheirCardsInOrder()
    {
        Deck baseDeck = new Deck();
        // A new base deck lists 76 cards whose ids run from 0 to 75 in list order.
        Assert.Equal(Enumerable.Range(0, 76), baseDeck.cardList.Select(card => (int)card.ID));
        AssertIdsFollowKinds(baseDeck.cardList, "");
        Assert.Equal(10, baseDeck.CountNightmares());

        Deck glyphDeck = new Deck(false, true);
        // The glyph deck keeps the same 76 cards first and appends 12 more, with ids 76 to 87.
        Assert.Equal(Enumerable.Range(0, 88), glyphDeck.cardList.Select(card => (int)card.ID));
        AssertIdsFollowKinds(glyphDeck.cardList.Skip(76), "Glyphs");

        Deck tutorialDeck = new Deck(true);
        List<Card> drawn = tutorialDeck.DrawRemainingCards();
        // The tutorial deck is drawn in a fixed order; sorting its ids shows that it still holds
        // each of the 76 base cards once.
        Assert.Equal(new[] { CardId.BrownMoon2, CardId.BlueKey1, CardId.RedSun7, CardId.RedMoon4, CardId.RedSun6 }, drawn.Take(5).Select(card => card.ID));
        Assert.Equal(CardId.GreenSun4, drawn[43].ID);
        Assert.Equal(Enumerable.Range(0, 76), drawn.Select(card => (int)card.ID).OrderBy(id => id));
    }

    [Fact]
    public void DrawsTakeFromTheTopAndAddsGoOnTopOrBottom()
    {
        Deck deck = new Deck();
        Card blank = new Card();
        DoorCard door = new DoorCard(DoorEnum.Normal, Color.Blue);
        deck.AddTop(blank);
        deck.AddBottom(door);

        Assert.Same(blank, deck.DrawTop());
        // After the added card, the next five draws come out Nightmare10 down to Nightmare6, so
        // the top of a new deck holds the nightmares in reverse of their list order.
        Assert.Equal(new[] { CardId.Nightmare10, CardId.Nightmare9, CardId.Nightmare8, CardId.Nightmare7, CardId.Nightmare6 }, deck.DrawTop5Cards().Select(card => card.ID));
        List<Card> rest = deck.DrawRemainingCards();
        // 76 cards plus the two added, less the one and the five drawn, leaves 72, and the card
        // added at the bottom comes out last.
        Assert.Equal(72, rest.Count);
        Assert.Same(door, rest.Last());
        Assert.True(deck.IsEmpty());
    }

    [Fact]
    public void PopDoorTakesTheColoursDoorsFromTheBottom()
    {
        Deck deck = new Deck();
        Assert.Equal(CardId.GreenDoor1, deck.PopDoor(Color.Green).ID);
        Assert.Equal(CardId.GreenDoor2, deck.PopDoor(Color.Green).ID);
        // Each PopDoor removes its card, so 76 - 2 = 74; the deck has no third green door, so the
        // next call throws.
        Assert.Equal(74, deck.Count());
        Assert.Throws<ArgumentOutOfRangeException>(() => deck.PopDoor(Color.Green));
    }

    [Fact]
    public void GetCardsOfTypeMatchesTheExactTypeAndTheLocation()
    {
        Deck deck = new Deck(false, true);
        Assert.Equal(12, deck.GetCardsOfType(typeof(DoorCard)).Count);
        // Matching is on the exact type, so asking for Card finds nothing, since no card in the
        // deck is a plain Card.
        Assert.Empty(deck.GetCardsOfType(typeof(Card)));
        Assert.Equal(30, deck.GetCardsOfType(typeof(LocationCard), LocationEnum.Sun).Count);
        Assert.Equal(8, deck.GetCardsOfType(typeof(LocationCard), LocationEnum.Glyph).Count);
    }

    [Fact]
    public void ACopiedDeckSharesItsCards()
    {
        Deck deck = new Deck();
        Deck copy = new Deck(deck);
        copy.DrawTop();
        // The copy shares the original's cards, so one draw from the copy leaves the original with
        // 75.
        Assert.Equal(75, deck.Count());
    }

    [Fact]
    public void CardsPrintTheirColourAndKind()
    {
        Assert.Equal("Red Door", new DoorCard(DoorEnum.Glyphs, Color.Red).ToString());
        Assert.Equal("Nightmare", new DreamCard().ToString());
        Assert.Equal("Blue Moon", new LocationCard(LocationEnum.Moon, Color.Blue, CardId.BlueMoon1).ToString());
        // A blank card prints "Blank" whatever its colour.
        Assert.Equal("Blank", new Card(Color.Green).ToString());
    }
}
