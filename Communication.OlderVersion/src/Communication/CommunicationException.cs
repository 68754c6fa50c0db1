/*
 * Internal serializable exception with four constructors: no arguments, a message, a message with
 * an inner exception, and the protected one that rebuilds it from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace Communication
{
    [Serializable]
    class CommunicationException : Exception
    {
        public CommunicationException()
        {
        }

        public CommunicationException(string message) : base(message)
        {
        }

        public CommunicationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected CommunicationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
