namespace Common.Tutoral
{
    /// <summary>
    /// This is the enum that tells the type of element in the game that we need to notify and animate how to use.
    /// </summary>
    public enum GameElement
    {
        /// <summary>
        /// None is 0, so an unset field means no tutorial element.
        /// </summary>
        None = 0,
        DiscardPile,
        DiscardPileClick,
        Labyrinth,
        Prophecy,
        NightmareComponents,
        UnlockChoiceDoor,
        DiscardBackArrow,
    }
}
