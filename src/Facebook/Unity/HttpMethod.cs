namespace Facebook.Unity
{
    /// <summary>
    /// Represent HTTP verbs we support for graph requests
    /// </summary>
    public enum HttpMethod
    {
        /// <summary>
        /// GET is 0, so an unset HttpMethod field means GET.
        /// </summary>
        GET = 0,
        POST = 1,
        DELETE = 2,
    }
}
