namespace Common
{
    /// <summary>
    /// State shared by every screen.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// Set when the device's back key is pressed.
        /// </summary>
        public static bool AndroidBackPressed;
    }
}
