using System;

namespace NorreTra.Exceptions
{
    /// <summary>
    /// An employee of an import file whose alias is longer than the terminals take.
    /// </summary>
    public class BadAliasLengthException : Exception
    {
        public BadAliasLengthException(string message)
            : base(message)
        {
        }
    }
}
