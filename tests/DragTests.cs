/*
 * Drives a hand card through a drag in the engine's order: OnBeginDrag, OnDrag and OnEndDrag on
 * the card's HandDraggable, with DropZone.OnDrop first when it is released over a zone. All of
 * these calls share one PointerEventData, and frames are then run so that the card's move can
 * finish. The scene is a canvas with a hand slot holding the card, a discard pile, and a board
 * with a labyrinth row and a mask. The tests check where the card ends up, its size, the drag
 * events raised, and what a labyrinth or a locked zone does to the card.
 */
using System.Collections.Generic;
using Game;
using Logic.LogicInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class DragTests
{
    readonly Transform m_canvas;
    readonly DropZone m_slot;
    readonly DropZone m_discard;
    readonly DropZone m_labyrinth;
    readonly Material m_mask = new Material();
    readonly HandDraggable m_card;
    readonly PointerEventData m_pointer;

    public DragTests()
    {
        m_canvas = Scene.Create("Canvas", null).transform;
        // The card's home slot, at (100, 0) and 100 by 150; a card released over nothing is
        // expected back here.
        m_slot = CreateZone("HandSlot", m_canvas, DropZoneType.HandSlot, 100, 0, 100, 150, true);
        m_discard = CreateZone("Discard", m_canvas, DropZoneType.Discard, 700, 0, 120, 180, true);
        Transform board = Scene.Create("Board", m_canvas).transform;
        // The labyrinth lays out its children in a row with 10 units between them.
        m_labyrinth = CreateZone("Labyrinth", board, DropZoneType.Labyrinth, 0, 300, 800, 200, true);
        m_labyrinth.gameObject.AddComponent<HorizontalLayoutGroup>().spacing = 10;
        // An earlier card at x 50 and 80 wide, so a card dropped after it is expected at 50 + 80 +
        // 10 = 140.
        LayoutElement firstCard = Scene.Create("FirstCard", m_labyrinth.transform, 50, 300).AddComponent<LayoutElement>();
        firstCard.preferredWidth = 80;
        firstCard.preferredHeight = 120;
        // The labyrinth's last child; a dropped card must be placed before it, at index 1.
        Scene.Create("LabyrinthMask", m_labyrinth.transform);
        // The board's mask holds the material that a card placed in the labyrinth is expected to
        // take on.
        Scene.Create("Mask", board).AddComponent<MaskWrapper>().MaskMaterial = m_mask;
        m_card = CreateCard(m_slot);
        // pointerDrag names the card being dragged; the tests move the position before calling
        // OnDrag.
        m_pointer = new PointerEventData { pointerDrag = m_card.gameObject, position = new Vector2(400, 100) };
        // One frame lets the engine loop call Start on the new behaviours before any drag begins.
        Scene.RunFrames(1);
    }

    static DropZone CreateZone(string name, Transform parent, DropZoneType type, float x, float y, float width, float height, bool canMoveCards)
    {
        DropZone zone = Scene.Create(name, parent, x, y, width, height).AddComponent<DropZone>();
        zone.dropZoneType = type;
        zone.CanMoveCards = canMoveCards;
        return zone;
    }

    static HandDraggable CreateCard(DropZone zone)
    {
        // A new card starts at its zone's position with the slot size, 100 by 150.
        GameObject card = Scene.Create("Card", zone.transform, zone.transform.position.x, zone.transform.position.y, 100, 150);
        // A red sun card, which prints as "Red Sun" in the drag events.
        card.AddComponent<CardIdentity>().Identity = new Logic.LocationCard(Logic.LocationEnum.Sun, Logic.Color.Red, Game.GameCommon.CardId.RedSun1);
        card.AddComponent<CanvasGroup>();
        card.AddComponent<LayoutElement>();
        card.AddComponent<Image>();
        return card.AddComponent<HandDraggable>();
    }

    void Release(DropZone zone)
    {
        if (zone != null)
        {
            // OnDrop is delivered before OnEndDrag, in the engine's event order.
            zone.OnDrop(m_pointer);
        }
        m_card.OnEndDrag(m_pointer);
        // Six frames of 0.1 s each give the card time to finish its move into place.
        Scene.RunFrames(6);
    }

    [Fact]
    public void ADraggedCardFollowsThePointerAndEndsOnTheDiscardPile()
    {
        List<string> events = new List<string>();
        System.Action<Logic.Card> onBegin = card => events.Add("begin " + card);
        System.Action<Logic.Card> onEnd = card => events.Add("end " + card);
        // GameEventManager's events are static, so the handlers are removed before the asserts; a
        // failing assert then leaves no handler behind for later tests.
        GameEventManager.BeginDrag += onBegin;
        GameEventManager.EndDrag += onEnd;

        m_card.OnBeginDrag(m_pointer);
        m_pointer.position = new Vector2(650, 20);
        m_card.OnDrag(m_pointer);
        Scene.RunFrames(1);
        // While it is dragged, the card sits directly under the canvas and follows the pointer.
        Assert.Same(m_canvas, m_card.transform.parent);
        Assert.Equal(new Vector3(650, 20, 0), m_card.transform.position);

        Release(m_discard);
        GameEventManager.BeginDrag -= onBegin;
        GameEventManager.EndDrag -= onEnd;
        Assert.Same(m_discard.transform, m_card.transform.parent);
        // Released over the discard pile, the card takes the pile's position and its size of 120
        // by 180.
        Assert.Equal(new Vector3(700, 0, 0), m_card.transform.position);
        Assert.Equal(new Vector2(120, 180), m_card.GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(new[] { "begin Red Sun", "end Red Sun" }, events);
    }

    [Fact]
    public void ACardDroppedOnAHandSlotTakesItsPlaceAndSize()
    {
        DropZone otherSlot = CreateZone("OtherSlot", m_canvas, DropZoneType.HandSlot, 250, 0, 90, 140, true);
        m_card.OnBeginDrag(m_pointer);
        Release(otherSlot);
        Assert.Same(otherSlot.transform, m_card.transform.parent);
        Assert.Equal(new Vector3(250, 0, 0), m_card.transform.position);
        // In a hand slot, the size is set through the LayoutElement's preferred size, here 90 by
        // 140.
        Assert.Equal(90, m_card.GetComponent<LayoutElement>().preferredWidth);
        Assert.Equal(140, m_card.GetComponent<LayoutElement>().preferredHeight);
    }

    [Fact]
    public void ACardDroppedInTheLabyrinthGoesBeforeItsMaskAndStays()
    {
        m_card.OnBeginDrag(m_pointer);
        Release(m_labyrinth);
        // Three children: FirstCard, the dropped card, then LabyrinthMask.
        Assert.Equal(3, m_labyrinth.transform.childCount);
        Assert.Same(m_card.transform, m_labyrinth.transform.GetChild(1));
        Assert.Equal(new Vector3(140, 300, 0), m_card.transform.position);
        Assert.Equal(new Vector2(80, 120), m_card.GetComponent<RectTransform>().sizeDelta);
        Assert.Same(m_mask, m_card.GetComponent<Image>().material);
        // Once placed, the card is marked static and its HandDraggable is turned off.
        Assert.True(m_card.gameObject.isStatic);
        Assert.False(m_card.enabled);
    }

    [Fact]
    public void ACardReleasedOverNothingReturnsToItsSlot()
    {
        m_card.OnBeginDrag(m_pointer);
        Scene.RunFrames(1);
        // Released with no drop, the card returns to its slot's position and size.
        Release(null);
        Assert.Same(m_slot.transform, m_card.transform.parent);
        Assert.Equal(new Vector3(100, 0, 0), m_card.transform.position);
        Assert.Equal(new Vector2(100, 150), m_card.GetComponent<RectTransform>().sizeDelta);
    }

    [Fact]
    public void DragsAreIgnoredWhileTheCardReturns()
    {
        int begun = 0;
        System.Action<Logic.Card> onBegin = card => begun++;
        GameEventManager.BeginDrag += onBegin;
        m_card.OnBeginDrag(m_pointer);
        // Ending a drag with no drop starts the card's return, and it reports itself as moving
        // until the return is done.
        m_card.OnEndDrag(m_pointer);
        Assert.True(m_card.IsCardMoving());

        // This second drag starts in the middle of the return and must raise no BeginDrag; the
        // eight frames then let the return finish.
        m_card.OnBeginDrag(m_pointer);
        Scene.RunFrames(8);
        GameEventManager.BeginDrag -= onBegin;
        Assert.Equal(1, begun);
        Assert.False(m_card.IsCardMoving());
        Assert.Equal(new Vector3(100, 0, 0), m_card.transform.position);
    }

    [Fact]
    public void ACardInAZoneThatCannotMoveCardsLetsRaycastsThrough()
    {
        // A zone with CanMoveCards off; its card is expected not to block raycasts, both before
        // and after a drag attempt.
        HandDraggable card = CreateCard(CreateZone("Prophecy", m_canvas, DropZoneType.Prophecy, 400, 0, 100, 150, false));
        Scene.RunFrames(1);
        Assert.False(card.GetComponent<CanvasGroup>().blocksRaycasts);

        card.OnBeginDrag(m_pointer);
        card.OnEndDrag(m_pointer);
        Scene.RunFrames(6);
        Assert.False(card.GetComponent<CanvasGroup>().blocksRaycasts);
    }
}
