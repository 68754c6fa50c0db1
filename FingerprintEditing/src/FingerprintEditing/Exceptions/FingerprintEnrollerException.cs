/*
 * Exception for fingerprint enrollment errors, carrying a message and an optional inner cause.
 */
using System;

namespace FingerprintEditing.Exceptions
{
    class FingerprintEnrollerException : ApplicationException
    {
        public FingerprintEnrollerException(string msg, Exception inner = null) : base(msg, inner)
        {

        }
    }
}
