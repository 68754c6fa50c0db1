using System;

namespace Shared.Common.Extensions
{
    /// <summary>
    /// Typed clone of a cloneable object.
    /// </summary>
    public static class CloneableExtensions
    {
        public static T Clone<T>(this ICloneable source) where T : class => (T)source?.Clone();
    }
}
