namespace Shared.Exceptions
{
    using Shared.Common;
    using System;

    /// <summary>
    /// Raised when the push listener (its messenger, HTTP listener or server, or the cloud
    /// request tasks) fails; it carries the PushSDKListenerInnerException code.
    /// </summary>
    public class PushSDKListenerException : WatchdogException
    {
        public PushSDKListenerException(string msg, Exception inner, string stack, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.PushSDKListenerInnerException, inner, stack, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }
}
