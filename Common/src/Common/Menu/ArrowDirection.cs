namespace Common.Menu
{
    /// <summary>
    /// This is the enum that tells the type of direction for the arrow.
    /// </summary>
    public enum ArrowDirection
    {
        /// <summary>
        /// Top is 0, so an unset field reads as Top rather than None.
        /// </summary>
        Top = 0,
        Bottom,
        Left,
        Right,
        None
    }
}
