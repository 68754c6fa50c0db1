/*
 * Exception whose ToString reports the code, description and sender held in the static IDB.Err at
 * the moment ToString is called.
 */
using System;
using BD;

namespace Communication
{
    public class ConnectionToDeviceFailedException : Exception
    {
        public override string ToString() => 
            $"Error code = {IDB.Err.Code}, description: {IDB.Err.Description}, sender = {IDB.Err.Sender}.";
    }
}
