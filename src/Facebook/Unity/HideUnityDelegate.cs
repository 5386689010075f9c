using System;

namespace Facebook.Unity
{
    /// <summary>
    /// Delegate for callbacks referencing hide unit.
    /// </summary>
    /// <param name="isUnityShown">If set to <c>true</c> is unity shown.</param>
    public delegate void HideUnityDelegate(bool isUnityShown);
}
