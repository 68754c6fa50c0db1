/*
 * Employee task failures in the database exception branch, with a subtype for pictures whose
 * format cannot be used.
 */
namespace Shared.Exceptions
{
    using Shared.Common;
    using System;

    /// <summary>
    /// Internal class whose only constructor fixes the code to EmployeeTaskBadPictureFormat (3201)
    /// through EmployeeTaskException's code-taking overload.
    /// </summary>
    class BadPictureFormatException : EmployeeTaskException
    {
        public BadPictureFormatException(string msg, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.EmployeeTaskBadPictureFormat, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }

    public class EmployeeTaskException : DatabaseBattlecatException
    {
        /// <summary>
        /// Lets subtypes and callers supply their own code.
        /// </summary>
        public EmployeeTaskException(string msg, string errorCode, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, errorCode, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }

        /// <summary>
        /// Defaults the code to EmployeeTaskException (3200).
        /// </summary>
        public EmployeeTaskException(string msg, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.EmployeeTaskException, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }


}
