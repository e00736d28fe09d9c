namespace Game
{
    // Enum ClickableGlowType
    /// <summary>
    ///  The type of element that can have a glow effect when clicked.
    /// </summary>
    public enum ClickableGlowType
    {
        /// <summary>
        /// Values are implicit: Key is 0 and the default, None is 5 and Incantation is 6.
        /// </summary>
        Key,
        Door,
        Hand,
        Deck,
        Prophecy,
        None,
        Incantation
    }
}
