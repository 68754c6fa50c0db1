/*
 * Exception raised while building a where clause, wrapping the underlying cause.
 */
using System;

namespace IRepository
{
    public class WhereBuilderException : Exception
    {
        /// <summary>
        /// Reuses the inner exception's message, so inner must not be null.
        /// </summary>
        public WhereBuilderException(Exception inner) : base(inner.Message, inner)
        {
        }

        public WhereBuilderException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
