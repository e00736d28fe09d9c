namespace Game
{
    /// <summary>
    /// This is the enum that tells the type of glow for the glow component.
    /// </summary>
    public enum GlowerType
    {
        /// <summary>
        /// Card is 0 and the default, and Unknown is last at 11.
        /// </summary>
        Card = 0,
        Hand,
        CardSlot,
        Deck,
        Door,
        AllDoors,
        Discard,
        Labyrinth,
        Limbo,
        NightmareButton,
        NightmareCounter,
        Unknown
    }
}
