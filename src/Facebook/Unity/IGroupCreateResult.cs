namespace Facebook.Unity
{
    /// <summary>
    /// The result from a group create call.
    /// </summary>
    public interface IGroupCreateResult : IResult
    {
        /// <summary>
        /// Gets the group id.
        /// </summary>
        /// <value>
        /// The group id.
        /// </value>
        string GroupId { get; }
    }
}
