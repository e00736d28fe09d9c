// The example: a console program that does the engine's part and no more. It builds the objects that
// the game's scenes hold, runs the frames, sends the pointer events and clicks that a player makes,
// and prints what each part of the game shows.
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Game;
using Logic;
using Logic.LogicInterface;
using MainMenu;
using RentaBex.CrossPromo.Plugin.UI;
using Statistics;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Runs four demonstrations in a fixed order: decks, dragging hand cards, the statistics screen,
/// and the cross-promotion popups. Create gives every scene object a parent, a world position and a
/// RectTransform size. Each EngineLoop.RunFrame advances Time by 0.1 seconds. The demonstrations
/// share static state that nothing here resets: Time, PlayerPrefs, the GameEventManager
/// subscriptions made in DragCards, and the behaviours left in the scene by earlier steps.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // The order matters: the drag handlers subscribed in DragCards stay subscribed, and Time
        // keeps counting from the frames run before.
        PlayDecks();
        DragCards();
        ShowStatistics();
        ShowPopups();
    }

    /// <summary>
    /// Builds three decks through different constructors and prints what each one gives; no result
    /// is checked, only printed.
    /// </summary>
    static void PlayDecks()
    {
        Console.WriteLine("== Deck ==");
        Deck baseDeck = new Deck();
        Deck glyphDeck = new Deck(false, true);
        Deck tutorialDeck = new Deck(true);
        PrintDeck("Base deck", baseDeck);
        PrintDeck("Glyph deck", glyphDeck);
        PrintDeck("Tutorial deck", tutorialDeck);
        List<Card> tutorialHand = tutorialDeck.DrawTop5Cards();
        // Indexing tutorialHand[0] throws if DrawTop5Cards returns an empty list.
        Console.WriteLine("Tutorial deck, top five: {0}; first {1}", string.Join(", ", tutorialHand), tutorialHand[0].ID);
        Console.WriteLine("Glyph deck, top card: {0}", glyphDeck.DrawTop());

        DoorCard door = baseDeck.PopDoor(Logic.Color.Red);
        // The count is printed after PopDoor, so it shows how many cards the pop leaves in the
        // base deck.
        Console.WriteLine("Base deck, PopDoor(Red): {0} ({1}), {2} cards left", door, door.ID, baseDeck.Count());
        Console.WriteLine("Base deck, LocationCard at Key: {0}", baseDeck.GetCardsOfType(typeof(LocationCard), LocationEnum.Key).Count);
        baseDeck.Shuffle();
        Console.WriteLine("Base deck shuffled, top five: {0}", string.Join(", ", baseDeck.DrawTop5Cards()));

        Deck sharedDeck = new Deck(baseDeck);
        sharedDeck.AddTop(new Card());
        sharedDeck.AddBottom(new DoorCard(DoorEnum.Normal, Logic.Color.Blue));
        Console.WriteLine("Shared deck, AddTop and AddBottom: {0} cards, base deck {1}", sharedDeck.Count(), baseDeck.Count());
        List<Card> rest = baseDeck.DrawRemainingCards();
        // rest[0] and rest[rest.Count - 1] throw if DrawRemainingCards returns no cards.
        Console.WriteLine("Base deck, rest drawn: {0} cards, first {1}, last {2}; shared deck empty: {3}", rest.Count, rest[0], rest[rest.Count - 1], sharedDeck.IsEmpty());
    }

    static void PrintDeck(string name, Deck deck)
    {
        Console.WriteLine("{0}: {1} cards, {2} nightmares", name, deck.Count(), deck.CountNightmares());
    }

    static void DragCards()
    {
        Console.WriteLine("== Drag a hand card ==");
        // These handlers are never removed, so they also print for any later drag in the program.
        GameEventManager.BeginDrag += card => Console.WriteLine("  event: begin drag {0}", card);
        GameEventManager.EndDrag += card => Console.WriteLine("  event: end drag {0}", card);

        Transform canvas = Create("Canvas", null, 0, 0, 800, 600).transform;
        DropZone[] slots = new DropZone[3];
        HandDraggable[] cards = new HandDraggable[3];
        Card[] identities = { new LocationCard(LocationEnum.Sun, Logic.Color.Red, Game.GameCommon.CardId.RedSun1), new DoorCard(DoorEnum.Normal, Logic.Color.Blue, Game.GameCommon.CardId.BlueDoor1), new DreamCard(DreamEnum.Nightmare, Game.GameCommon.CardId.Nightmare1) };
        // Slot i and its card share x = 100 + 150 * i, which gives 100, 250 and 400, so each card
        // starts on its own slot.
        for (int i = 0; i < 3; i++)
        {
            slots[i] = CreateZone("HandSlot" + i, canvas, 100 + 150 * i, 0, 100, 150, DropZoneType.HandSlot);
            cards[i] = CreateCard(identities[i], slots[i].transform, 100 + 150 * i, 0, 100, 150);
        }
        DropZone discard = CreateZone("Discard", canvas, 700, 0, 120, 180, DropZoneType.Discard);
        Transform board = Create("Board", canvas, 0, 300, 800, 200).transform;
        DropZone labyrinth = CreateZone("Labyrinth", board, 0, 300, 800, 200, DropZoneType.Labyrinth);
        labyrinth.gameObject.AddComponent<HorizontalLayoutGroup>().spacing = 10;
        LayoutElement firstCard = Create("FirstCard", labyrinth.transform, 50, 300, 80, 120).AddComponent<LayoutElement>();
        firstCard.preferredWidth = 80;
        firstCard.preferredHeight = 120;
        Create("LabyrinthMask", labyrinth.transform, 0, 300, 800, 200);
        Create("Mask", board, 0, 300, 800, 200).AddComponent<MaskWrapper>().MaskMaterial = new Material { name = "LabyrinthMaskMaterial" };
        // One frame runs Start on each new behaviour before the first drag. Draggable.Start caches
        // m_transform, which OnBeginDrag uses.
        EngineLoop.RunFrame(0.1f);

        Console.WriteLine("Drag {0} around, drop it on the discard pile:", identities[0]);
        Drag(cards[0], discard, new Vector2(400, 100), new Vector2(650, 20));
        Console.WriteLine("Drag {0} into the labyrinth:", identities[1]);
        Drag(cards[1], labyrinth, new Vector2(300, 320));
        Console.WriteLine("  labyrinth: {0}; material {1}, static {2}, enabled {3}", string.Join(", ", labyrinth.transform.Cast<Transform>().Select(t => t.name)), cards[1].GetComponent<Image>().material.name, cards[1].gameObject.isStatic, cards[1].enabled);
        Console.WriteLine("Release {0} over nothing:", identities[2]);
        Drag(cards[2], null, new Vector2(500, 500));
    }

    /// <summary>
    /// Replays a drag the way a pointer system does. The drop comes before OnEndDrag because
    /// DropZone.OnDrop sets ParentToReturnTo, which the coroutine started by Draggable.OnEndDrag
    /// then reads.
    /// </summary>
    static void Drag(HandDraggable card, DropZone zone, params Vector2[] path)
    {
        // pointerDrag must be the card's object, since DropZone.OnDrop looks up the Draggable on
        // it. An empty path throws at path[0].
        PointerEventData pointer = new PointerEventData { pointerDrag = card.gameObject, position = path[0] };
        card.OnBeginDrag(pointer);
        foreach (Vector2 position in path)
        {
            pointer.position = position;
            card.OnDrag(pointer);
            // Draggable.Update copies the cursor position into the transform only during a frame,
            // so the printed position follows each point only after this frame runs.
            EngineLoop.RunFrame(0.1f);
            PrintCard("  dragged", card);
        }
        // A null zone stands for a release over no zone: ParentToReturnTo then keeps whatever it
        // held before the drag.
        if (zone != null)
        {
            zone.OnDrop(pointer);
        }
        card.OnEndDrag(pointer);
        // Six frames of 0.1 seconds give the release coroutine six steps before the final position
        // is printed.
        RunFrames(6);
        PrintCard("  released", card);
    }

    static void PrintCard(string state, HandDraggable card)
    {
        Console.WriteLine("{0}: parent {1}, position {2}, size {3}", state, card.transform.parent.name, card.transform.position, card.GetComponent<RectTransform>().sizeDelta);
    }

    /// <summary>
    /// The seeded values give known results through UserStatistics: a 40% win rate (4 * 100 / 10),
    /// an average of 7.5 remaining cards (30 / 4), and a best of 12.
    /// </summary>
    static void ShowStatistics()
    {
        Console.WriteLine("== Statistics ==");
        PlayerPrefs.SetInt("TotalGamePlayed", 10);
        PlayerPrefs.SetInt("TotalGameWon", 4);
        PlayerPrefs.SetInt("BestRemainingCards", 12);
        PlayerPrefs.SetInt("TotalRemainingCards", 30);
        StatisticsManager.Instance.UpdateStatistics();

        MainMenuController menu = Create("MainMenu", null, 0, 0, 800, 600).AddComponent<MainMenuController>();
        Transform panel = Create("StatisticsPanel", menu.transform, 0, 0, 800, 600).transform;
        Transform group = Create("StatisticsGroup", Create("Content", panel, 0, 0, 800, 600).transform, 0, 0, 800, 600).transform;
        string[] titles = { "TotalPlayed01", "TotalWon02", "WinningRatio03", "BestRemaining04", "AverageRemaining05" };
        foreach (string title in titles)
        {
            // Cutting the two-character suffix names the row, so "TotalPlayed01" becomes
            // "TotalPlayedRow". The title Text keeps the full key as its object name.
            Transform row = Create(title.Substring(0, title.Length - 2) + "Row", group, 0, 0, 800, 100).transform;
            Create(title, row, 0, 0, 400, 100).AddComponent<Text>();
            Transform cell = Create("Cell", row, 400, 0, 400, 100).transform;
            Create("Value", cell, 400, 0, 200, 100).AddComponent<Text>();
            Create("Word", cell, 600, 0, 200, 100).AddComponent<Text>();
        }
        StatisticsController controller = Create("StatisticsController", menu.transform, 0, 0, 0, 0).AddComponent<StatisticsController>();
        controller.m_statisticsPanel = panel;
        controller.SetMainMenuController(menu);
        // One frame runs Start on the controller, with m_statisticsPanel and the menu already
        // assigned.
        RunFrames(1);
        PrintStatistics("Screen", group);

        controller.OnResetStatisticsClick();
        // Five frames cover 0.5 seconds, longer than the 0.3-second ANIMATION_TIME of ShowWindow
        // and ShowDarkBackground.
        RunFrames(5);
        // "ConfirmationWindow" and "Message" are the object names given by
        // MenuElementSpawner.CreateConfirmationWindow.
        Console.WriteLine("Reset clicked: window open {0}, asks \"{1}\"", controller.IsResetStatsWindowOpen(), menu.transform.Find("ConfirmationWindow").Find("Message").GetComponent<Text>().text);
        Click(menu, "No");
        PrintStatistics("After No, window open " + controller.IsResetStatsWindowOpen(), group);

        controller.OnResetStatisticsClick();
        RunFrames(5);
        // The flag is set before ExecuteBack, since Global.AndroidBackPressed is where the back
        // key is recorded.
        Global.AndroidBackPressed = true;
        controller.ExecuteBack();
        RunFrames(5);
        PrintStatistics("After the back key, window open " + controller.IsResetStatsWindowOpen(), group);

        controller.OnResetStatisticsClick();
        RunFrames(5);
        Click(menu, "Yes");
        PrintStatistics("After Yes, window open " + controller.IsResetStatsWindowOpen(), group);
        // Reading PlayerPrefs directly shows what Yes left in the four keys that
        // UserStatistics.ResetStatistics sets to 0.
        Console.WriteLine("PlayerPrefs: played {0}, won {1}, best {2}, remaining {3}", PlayerPrefs.GetInt("TotalGamePlayed"), PlayerPrefs.GetInt("TotalGameWon"), PlayerPrefs.GetInt("BestRemainingCards"), PlayerPrefs.GetInt("TotalRemainingCards"));
    }

    static void Click(MainMenuController menu, string button)
    {
        // The buttons are found by the names "Yes" and "No" that CreateButton gives them. Invoking
        // onClick runs the listener that calls onChoice with true or false.
        menu.transform.Find("ConfirmationWindow").Find(button).GetComponent<Button>().onClick.Invoke();
        RunFrames(5);
    }

    static void PrintStatistics(string state, Transform group)
    {
        Console.WriteLine("{0}:", state);
        foreach (Transform row in group)
        {
            Console.WriteLine("  {0} | {1} | {2}", row.GetChild(0).GetComponent<Text>().text, row.Find("Cell").Find("Value").GetComponent<Text>().text, row.Find("Cell").Find("Word").GetComponent<Text>().text);
        }
    }

    static void ShowPopups()
    {
        Console.WriteLine("== Message popup ==");
        GameObject messageObject = Create("MessagePopup", null, 0, 0, 600, 400);
        messageObject.SetActive(false);
        MessagePopup messagePopup = messageObject.AddComponent<MessagePopup>();
        messagePopup.uiMessage = new MessagePopup.UIMessage { Message = Create("Message", messageObject.transform, 0, 0, 500, 100).AddComponent<TextMeshProUGUI>() };
        messagePopup.Show("Thanks for playing!");
        Console.WriteLine("Shown: active {0}, text \"{1}\"", messageObject.activeSelf, messagePopup.uiMessage.Message.text);

        Console.WriteLine("== Game details picture ==");
        GameObject popupObject = Create("GameDetailsPopup", null, 0, 0, 600, 400);
        GameDetailsPopup popup = popupObject.AddComponent<GameDetailsPopup>();
        Image zoom = Create("Zoom", popupObject.transform, 0, 0, 600, 400).AddComponent<Image>();
        zoom.gameObject.SetActive(false);
        popup.uiGameDetails = new GameDetailsPopup.UIGameDetails { ZoomImage = zoom };
        ImageContainer container = CreateContainer(popup, "Screenshot");
        ImageContainer keptContainer = CreateContainer(popup, "KeptScreenshot");
        keptContainer.CanDestroyAfterClosing = false;
        EngineLoop.RunFrame(0.1f);
        Console.WriteLine("Init: loading shown {0}, picture shown {1}", container.uiContainer.Loading.gameObject.activeSelf, container.ui.Image.gameObject.activeSelf);
        // Setting the sprite, showing the image and hiding the loading indicator together act out
        // a finished picture load.
        container.ui.Image.sprite = new Sprite { name = "screenshot.png" };
        container.ui.Image.gameObject.SetActive(true);
        container.HideLoading();
        Console.WriteLine("Loaded: loading shown {0}, picture shown {1}", container.uiContainer.Loading.gameObject.activeSelf, container.ui.Image.gameObject.activeSelf);
        container.ImageContainer_Clicked();
        Console.WriteLine("Clicked: zoom shown {0}, zoom picture {1}", zoom.gameObject.activeSelf, zoom.sprite.name);
        // The popup is closed with SetActive(false), the way CrossPromoPopup closes. The null
        // checks after it rely on a destroyed Unity object comparing equal to null.
        popupObject.SetActive(false);
        Console.WriteLine("Closed: container destroyed {0}, container with CanDestroyAfterClosing false destroyed {1}", container == null, keptContainer == null);
    }

    /// <summary>
    /// ui and uiContainer are filled in before Init, which stores the popup in Container._popup.
    /// </summary>
    static ImageContainer CreateContainer(GameDetailsPopup popup, string name)
    {
        ImageContainer container = Create(name, popup.transform, 0, 0, 200, 120).AddComponent<ImageContainer>();
        container.ui = new ImageContainer.UI { Image = Create("Image", container.transform, 0, 0, 200, 120).AddComponent<Image>() };
        container.uiContainer = new Container.UIContainer { Loading = Create("Loading", container.transform, 0, 0, 40, 40).AddComponent<Image>() };
        container.Init(popup);
        return container;
    }

    /// <summary>
    /// The position is set after SetParent, so x and y are world coordinates whatever the parent
    /// is.
    /// </summary>
    static GameObject Create(string name, Transform parent, float x, float y, float width, float height)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent);
        gameObject.transform.position = new Vector3(x, y, 0);
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        return gameObject;
    }

    static DropZone CreateZone(string name, Transform parent, float x, float y, float width, float height, DropZoneType type)
    {
        DropZone zone = Create(name, parent, x, y, width, height).AddComponent<DropZone>();
        zone.dropZoneType = type;
        // CanMoveCards is true on every zone built here.
        zone.CanMoveCards = true;
        return zone;
    }

    static HandDraggable CreateCard(Card card, Transform slot, float x, float y, float width, float height)
    {
        // The object is named after the card's ToString, so a LocationCard gives "Red Sun".
        GameObject cardObject = Create(card.ToString(), slot, x, y, width, height);
        cardObject.AddComponent<CardIdentity>().Identity = card;
        cardObject.AddComponent<CanvasGroup>();
        cardObject.AddComponent<LayoutElement>();
        cardObject.AddComponent<Image>();
        return cardObject.AddComponent<HandDraggable>();
    }

    static void RunFrames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineLoop.RunFrame(0.1f);
        }
    }
}
