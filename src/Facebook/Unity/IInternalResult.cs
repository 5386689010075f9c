namespace Facebook.Unity
{
    /// <summary>
    /// Internal result.
    /// </summary>
    internal interface IInternalResult : IResult
    {
        /// <summary>
        /// Gets the callback ID.
        /// </summary>
        /// <value>
        /// The callback ID.
        /// </value>
        string CallbackId { get; }
    }
}
