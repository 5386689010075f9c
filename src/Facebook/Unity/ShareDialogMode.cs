namespace Facebook.Unity
{
    /// <summary>
    /// Share dialog modes.
    /// </summary>
    public enum ShareDialogMode
    {
        /// <summary>
        /// AUTOMATIC is 0, the default when no mode is set.
        /// </summary>
        AUTOMATIC = 0,
        NATIVE = 1,
        WEB = 2,
        FEED = 3,
    }
}
