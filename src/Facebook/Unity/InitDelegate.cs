using System;

namespace Facebook.Unity
{
    /// <summary>
    /// Delegate for callbacks referencing the init method.
    /// </summary>
    public delegate void InitDelegate();
}
