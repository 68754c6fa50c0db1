using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Shared.Common.Serialization.OptionalBehaviour
{
    /// <summary>
    /// A value that may be absent, which is not the same as null or the type's default: an absent
    /// field is left out of what is sent, a present one is sent even when empty.
    /// </summary>
    [JsonConverter(typeof(OptionalJsonConverter))]
    public struct Optional<T> : IEquatable<Optional<T>>
    {
        private readonly T m_value;

        public Optional(T value)
        {
            m_value = value;
            IsValuePresent = true;
        }

        public bool IsValuePresent { get; }

        /// <summary>
        /// The value when present, else the type's default.
        /// </summary>
        public T Value => m_value;

        /// <summary>
        /// The value when there is one, otherwise the type's default.
        /// </summary>
        public T GetValueOrDefault() => IsValuePresent ? m_value : default;

        public static implicit operator Optional<T>(T value) => new Optional<T>(value);

        public bool Equals(Optional<T> other) =>
            IsValuePresent == other.IsValuePresent && EqualityComparer<T>.Default.Equals(m_value, other.m_value);

        public override bool Equals(object obj) => obj is Optional<T> other && Equals(other);

        public override int GetHashCode() => IsValuePresent ? EqualityComparer<T>.Default.GetHashCode(m_value) * 397 + 1 : 0;

        public static bool operator ==(Optional<T> left, Optional<T> right) => left.Equals(right);
        public static bool operator !=(Optional<T> left, Optional<T> right) => !left.Equals(right);

        public override string ToString() => IsValuePresent ? m_value?.ToString() : string.Empty;
    }
}
