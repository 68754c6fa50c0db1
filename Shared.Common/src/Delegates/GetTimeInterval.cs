using System;

namespace Shared.Common.Delegates
{
    /// <summary>
    /// Reads a time interval when it is needed, so a changed setting is seen on the next call.
    /// </summary>
    public delegate TimeSpan GetTimeInterval();
}
