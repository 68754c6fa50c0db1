/*
 * Base for database-side failures, placed under WatchdogException. DeviceUploadCheckerException is
 * one of its subtypes, and the task exceptions derive from it too.
 */
namespace Shared.Exceptions
{
    using Shared.Common;
    using System;

    public class DatabaseBattlecatException : WatchdogException
    {
        /// <summary>
        /// Lets the caller choose the code; the stack text is captured through WatchdogException's
        /// constructor chain.
        /// </summary>
        public DatabaseBattlecatException(string msg, string errorCode, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, errorCode, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }

        /// <summary>
        /// Fixes the code to DatabaseBattlecatException (3100) and keeps the given stack text.
        /// </summary>
        public DatabaseBattlecatException(string msg, Exception inner, string stack, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.DatabaseBattlecatException, inner, stack, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }

    /// <summary>
    /// Always reports DatabaseBattlecatException (3100), the same code as its parent, so only its
    /// type tells the two apart.
    /// </summary>
    public class DeviceUploadCheckerException : DatabaseBattlecatException
    {
        public DeviceUploadCheckerException(string msg, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.DatabaseBattlecatException, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }
}
