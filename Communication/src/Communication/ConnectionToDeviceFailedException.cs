/*
 * Exception whose text comes from the shared BD.IDB.Err values as they stand when ToString is
 * called, not when the exception was thrown.
 */
namespace Communication
{
    using BD;
    using System;

    public class ConnectionToDeviceFailedException : Exception
    {
        public override string ToString()
        {
            return String.Format( "Error code = {0}, description: {1}, sender = {2}." , BD.IDB.Err.Code , BD.IDB.Err.Description , BD.IDB.Err.Sender );
        }
    }
}
