/*
 * Internal exception for login combination task failures in the database branch.
 */
namespace Shared.Exceptions
{
    using Shared.Common;
    using System;

    class LoginCombinationTaskException : DatabaseBattlecatException
    {
        /// <summary>
        /// Lets the caller choose the error code.
        /// </summary>
        public LoginCombinationTaskException(string msg, string errorCode, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, errorCode, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }

        /// <summary>
        /// Defaults the code to LoginCombinationTaskException (3240).
        /// </summary>
        public LoginCombinationTaskException(string msg, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.LoginCombinationTaskException, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }
}
