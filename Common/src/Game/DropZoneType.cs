namespace Game
{
    /// <summary>
    /// This is the enum that tells the type of zone that it can drop in.
    /// </summary>
    public enum DropZoneType
    {
        /// <summary>
        /// None is 0, so an unset zone reads as None.
        /// </summary>
        None = 0,
        HandSlot,
        Labyrinth,
        Discard,
        Prophecy
    }
}
