/*
 * Exception that RetrieveDataFromDevice throws when connecting to a device fails. It is internal,
 * and it offers the usual message and inner-exception constructors plus the protected one the
 * serializer uses to rebuild a [Serializable] exception.
 */
using System;
using System.Runtime.Serialization;

namespace Communication.AutoDetectDevices
{
    [Serializable]
    class CommunicationException : Exception
    {
        public CommunicationException()
        {

        }

        public CommunicationException(string message)
            : base(message)
        {

        }

        public CommunicationException(string message, Exception innerException)
            : base(message, innerException)
        {

        }

        protected CommunicationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
    }
}
