namespace Facebook.Unity
{
    /// <summary>
    /// Defines Facebook Platforms
    /// </summary>
    public enum FacebookUnityPlatform
    {
        /// <summary>
        /// Unknown is 0, so it is this enum's default value.
        /// </summary>
        Unknown = 0,
        Android = 1,   
        IOS = 2,
        WebGL = 3,
        WebPlayer = 4,
    }
}
