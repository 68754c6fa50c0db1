/*
 * Device connection failure whose string form is built from BD.IDB.Err code, description and
 * sender.
 */
using System;

namespace Communication
{
    public class ConnectionToDeviceFailedException : Exception
    {
        public override string ToString()
        {
            return string.Format("Error code = {0}, description: {1}, sender = {2}.", BD.IDB.Err.Code, BD.IDB.Err.Description, BD.IDB.Err.Sender);
        }
    }
}
