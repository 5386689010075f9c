using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    /// <summary>
    /// Graph result.
    /// </summary>
    public interface IGraphResult : IResult
    {
        /// <summary>
        /// Gets the result list.
        /// </summary>
        /// <value>
        /// The result list.
        /// </value>
        IList<object> ResultList { get; }

        /// <summary>
        /// Gets the texture
        /// </summary>
        /// <value>
        /// The texture.
        /// </value>
        Texture2D Texture { get; }
    }
}
