using System.Collections.Generic;

namespace Facebook.Unity
{
    /// <summary>
    /// Facebook app link result.
    /// </summary>
    public interface IAppLinkResult : IResult
    {
        /// <summary>
        /// Gets the url.
        /// </summary>
        /// <value>
        /// The url.
        /// </value>
        string Url { get; }

        /// <summary>
        /// Gets the target URL.
        /// </summary>
        /// <value>
        /// The target URL.
        /// </value>
        string TargetUrl { get; }

        /// <summary>
        /// Gets the ref.
        /// </summary>
        /// <value>
        /// The ref.
        /// </value>
        string Ref { get; }

        /// <summary>
        /// Gets the extras.
        /// </summary>
        /// <value>
        /// The extras.
        /// </value>
        IDictionary<string, object> Extras { get; }
    }
}
