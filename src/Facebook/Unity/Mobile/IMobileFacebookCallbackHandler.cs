namespace Facebook.Unity.Mobile
{
    /// <summary>
    /// Contains method signatures for callbacks methods the mobile SDKs call.
    /// </summary>
    internal interface IMobileFacebookCallbackHandler : IFacebookCallbackHandler
    {
        /// <summary>
        /// Callback for app invite complete.
        /// </summary>
        /// <param name="message">Message.</param>
        void OnAppInviteComplete(string message);

        /// <summary>
        /// Callback for fetch deferred app link complete.
        /// </summary>
        /// <param name="message">
        /// Message.
        /// </param>
        void OnFetchDeferredAppLinkComplete(string message);

        /// <summary>
        /// Callback for refresh current access token complete.
        /// </summary>
        /// <param name="message">
        /// Message.
        /// </param>
        void OnRefreshCurrentAccessTokenComplete(string message);
    }
}
