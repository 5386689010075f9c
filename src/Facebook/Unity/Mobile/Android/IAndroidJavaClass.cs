namespace Facebook.Unity.Mobile.Android
{
    /// <summary>
    /// Interface for a wrapper class around AndroidJavaClass.
    /// </summary>
    internal interface IAndroidJavaClass
    {
        /// <summary>
        /// Static Java call with no arguments that returns T.
        /// </summary>
        T CallStatic<T>(string methodName);

        /// <summary>
        /// Static Java call with arguments that returns nothing.
        /// </summary>
        void CallStatic(string methodName, params object[] args);
    }
}
