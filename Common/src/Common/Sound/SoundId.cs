/*
 * Identifies each sound effect the game can play, with None as zero. Members are numbered
 * implicitly in declaration order, so inserting one mid-list shifts every later value.
 */
namespace Common.Sound
{
    public enum SoundId
    {
        None = 0,
        ButtonLow,
        ButtonHigh,
        ButtonMoveShow,
        OptionElement,
        CardDraw,
        CardPickUp,
        DeckShuffle,
        NightmareAppear,
        RulebookPageTurn,
        DoorUnlock,
        ProphecyBackground,
        NightmareKill,
        DoorDraw,
        KeyDiscard,
        PanelMove,        
        LabyrinthMove,
        CardBurn,
        NightmareBackground,
        ButtonMoveHide,
        UIMenuButtonPull,
        UIMenuButtonPush,
        NightmareDying,
        DiscardWindowOpen,
        NightmareButton,
        Defeat,
        Victory,
        CardOnDeck,
        CardSlide,
        DoorLock
    }
}
