/*
 * Internal exception for fingerprint task failures in the database branch.
 */
namespace Shared.Exceptions
{
    using Shared.Common;
    using System;

    class FingerprintTaskException : DatabaseBattlecatException
    {
        /// <summary>
        /// Lets the caller choose the error code.
        /// </summary>
        public FingerprintTaskException(string msg, string errorCode, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, errorCode, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }

        /// <summary>
        /// Defaults the code to FingerprintTaskException (3220); the stack text is captured through
        /// the WatchdogException constructor chain.
        /// </summary>
        public FingerprintTaskException(string msg, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.FingerprintTaskException, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }
}
