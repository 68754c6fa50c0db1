/*
 * Configuration errors for access info and access type, each fixed to its own code under
 * WatchdogException.
 */
namespace Shared.Exceptions
{
    using System;
    using Shared.Common;

    /// <summary>
    /// Always uses InvalidAccessInfoConfigurationException (1104).
    /// </summary>
    public class InvalidAccessInfoConfigurationException : WatchdogException
    {
        public InvalidAccessInfoConfigurationException(string msg, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.InvalidAccessInfoConfigurationException, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }

    /// <summary>
    /// Always uses InvalidAccessTypeConfigurationException (1103); both types go through the
    /// overload that captures a stack and sets ExceptionType to GeneralWatchdogException.
    /// </summary>
    public class InvalidAccesTypeConfigurationException : WatchdogException
    {
        public InvalidAccesTypeConfigurationException(string msg, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.InvalidAccessTypeConfigurationException, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }
}
