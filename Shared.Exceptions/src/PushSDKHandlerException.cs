namespace Shared.Exceptions
{
    using Shared.Common;
    using System;

    /// <summary>
    /// Raised when a push device's handler or its petition parser fails; it carries the
    /// PushSDKHandlerInnerException code.
    /// </summary>
    public class PushSDKHandlerException : WatchdogException
    {
        public PushSDKHandlerException(string msg, Exception inner, string stack, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.PushSDKHandlerInnerException, inner, stack, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }
}
