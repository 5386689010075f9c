using System.Collections.Generic;

namespace Facebook.Unity
{
    /// <summary>
    /// Result of Facebook SDK calls.
    /// </summary>
    public interface IResult
    {
        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <value>
        /// The error.
        /// </value>
        string Error { get; }

        /// <summary>
        /// Gets the result dictionary.
        /// </summary>
        /// <value>
        /// The result dictionary.
        /// </value>
        IDictionary<string, object> ResultDictionary { get; }

        /// <summary>
        /// Gets the raw result string.
        /// </summary>
        /// <value>
        /// The raw result.
        /// </value>
        string RawResult { get; }

        /// <summary>
        /// Gets a value indicating whether the call was cancelled.
        /// </summary>
        /// <value>
        /// <c>true</c> if cancelled; otherwise, <c>false</c>.
        /// </value>
        bool Cancelled { get; }
    }
}
