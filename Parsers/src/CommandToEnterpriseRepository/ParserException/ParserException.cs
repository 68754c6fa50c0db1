/*
 * Exception for parser failures that carries a message and an optional inner cause.
 */
using System;

namespace Parsers.CommandToEnterpriseRepository.ParserException
{
    public class ParserException : ApplicationException
    {
        public ParserException(string message, Exception innerException = null)
            : base(message, innerException) { }
    }
}
