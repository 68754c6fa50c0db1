/*
 * Application exception for transfer failures, optionally wrapping the underlying cause.
 */
using System;

namespace DBTransfer.Exceptions
{
    public class TransferException : ApplicationException
    {
        public TransferException(string message, Exception inner = null) : base(message, inner)
        {
        }
    }
}
