/*
 * Core game-logic enumerations: card colors, door kinds, dream kinds, flow states and card
 * locations.
 */
namespace Logic
{
    public enum Color
    {
        Red = 0,
        Blue,
        Green,
        Brown,
        None
    }

    public enum DoorEnum
    {
        Normal = 0,
        Glyphs
    }

    public enum DreamEnum
    {
        Nightmare = 0
    }

    public enum FlowState
    {
        BeginState = 0,
        InitialState,
        ProphecyState,
        NightmareState,
        UnlockDoorState,
        FillHandState,
        DefeatState,
        VictoryState,
        UnknownState,
        /// <summary>
        /// Declared after UnknownState, so its value is 9.
        /// </summary>
        IncantationState
    }

    public enum LocationEnum
    {
        Sun = 0,
        Moon,
        Key,
        None,
        /// <summary>
        /// Declared after None, so Glyph takes value 4.
        /// </summary>
        Glyph
    }
}
