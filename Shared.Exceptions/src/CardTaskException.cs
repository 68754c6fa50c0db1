/*
 * Card task failure raised under DatabaseBattlecatException, so a handler for that type or for
 * WatchdogException catches it too.
 */
namespace Shared.Exceptions
{
    using Shared.Common;
    using System;

    public class CardTaskException : DatabaseBattlecatException
    {
        /// <summary>
        /// Lets the caller choose the error code.
        /// </summary>
        public CardTaskException(string msg, string errorCode, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, errorCode, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }

        /// <summary>
        /// Defaults the code to CardTaskException (3230).
        /// </summary>
        public CardTaskException(string msg, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.CardTaskException, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }
}
