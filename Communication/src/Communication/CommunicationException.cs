/*
 * Serializable exception for communication failures, visible only inside its assembly. It has the
 * usual constructors; the protected one rebuilds an instance from serialized data.
 */
namespace Communication
{
    using CommonData;
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    class CommunicationException : Exception
    {

        public CommunicationException() { }
        public CommunicationException( string message ) : base( message ) { }
        public CommunicationException( string message , Exception innerException ) : base( message , innerException ) { }
        protected CommunicationException( SerializationInfo info , StreamingContext context ) : base( info , context ) { }
    }
}
