using System;

namespace Shared.Common.Exceptions
{
    /// <summary>
    /// A value that must be unique was found more than once (count times when known).
    /// </summary>
    public class DuplicatedValueException<T> : Exception
    {
        public DuplicatedValueException(T value) : this(value, null)
        {
        }

        public DuplicatedValueException(T value, int? count)
            : base(count.HasValue ? $"Value '{value}' is duplicated ({count} times)." : $"Value '{value}' is duplicated.")
        {
            Value = value;
            Count = count;
        }

        public T Value { get; }

        public int? Count { get; }
    }
}
