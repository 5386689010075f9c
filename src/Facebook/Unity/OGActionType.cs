namespace Facebook.Unity
{
    /// <summary>
    /// Open Graph action types used in Share and Invite operations.
    /// </summary>
    public enum OGActionType
    {
        /// <summary>
        /// SEND is 0, so it is this enum's default value.
        /// </summary>
        SEND = 0,
        ASKFOR = 1,
        TURN = 2,
    }
}
