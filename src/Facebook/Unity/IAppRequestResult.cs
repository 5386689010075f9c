using System.Collections.Generic;

namespace Facebook.Unity
{
    /// <summary>
    /// Facebook invite result.
    /// </summary>
    public interface IAppRequestResult : IResult
    {
        /// <summary>
        /// Gets the request ID.
        /// </summary>
        /// <value>
        /// The request ID.
        /// </value>
        string RequestID { get; }

        /// <summary>
        /// Gets the to.
        /// </summary>
        /// <value>
        /// The to.
        /// </value>
        IEnumerable<string> To { get; }
    }
}
