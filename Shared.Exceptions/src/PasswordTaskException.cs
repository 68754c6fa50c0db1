/*
 * Internal exception for password task failures in the database branch.
 */
namespace Shared.Exceptions
{
    using Shared.Common;
    using System;

    class PasswordTaskException : DatabaseBattlecatException
    {
        /// <summary>
        /// Lets the caller choose the error code.
        /// </summary>
        public PasswordTaskException(string msg, string errorCode, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, errorCode, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }

        /// <summary>
        /// Defaults the code to PasswordTaskException (3210).
        /// </summary>
        public PasswordTaskException(string msg, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.PasswordTaskException, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }
}
