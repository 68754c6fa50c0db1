/*
 * Defines the base closure exception and its employee, general and punch variants, each tied to
 * one code in the 1200 range. The variants only choose a code and hand every other argument to
 * ClosureException, which passes them on to WatchdogException. Whether a stack text is captured
 * depends on which ClosureException overload is reached: the one without a code captures one
 * through WatchdogException, while the code-taking one without a stack passes null.
 */
namespace Shared.Exceptions
{
    using Shared.Common;
    using System;

    public class ClosureException : WatchdogException
    {
        /// <summary>
        /// Reaches the base overload that records GeneralMasterOfUniverseException (1000) together
        /// with a captured stack; the assignment below then replaces that code with
        /// ClosureException (1200).
        /// </summary>
        public ClosureException(string msg, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
            m_errorCode = ErrorCodes.ClosureException;
        }

        /// <summary>
        /// Forwards a null stack, so Stack is resolved from the inner exception or this one when
        /// read. ExceptionType stays at the enum's default because the base overload reached here
        /// never sets it.
        /// </summary>
        public ClosureException(string msg, string errorCode, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : this(msg, errorCode, inner, null, exceptionImportanceLevel, processId, dbId, terminalId)
        {
            m_errorCode = errorCode;
        }

        /// <summary>
        /// Used by both the code-taking overload above and every variant's stack-taking
        /// constructor.
        /// </summary>
        public ClosureException(string msg, string errorCode, Exception inner, string stack, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, errorCode, inner, stack, exceptionImportanceLevel, processId, dbId, terminalId)
        {
            m_errorCode = errorCode;
        }

        /// <summary>
        /// Fixes the code to ClosureException (1200) while keeping the given stack text.
        /// </summary>
        public ClosureException(string msg, Exception inner, string stack, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.ClosureException, inner, stack, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }

    /// <summary>
    /// Both overloads use EmployeeClosureException (1201); the one without a stack reaches
    /// ClosureException's null-stack path.
    /// </summary>
    public class EmployeeClosureException : ClosureException
    {
        public EmployeeClosureException(string msg, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.EmployeeClosureException, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }

        public EmployeeClosureException(string msg, Exception inner, string stack, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.EmployeeClosureException, inner, stack, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }

    /// <summary>
    /// Both overloads use GeneralClosureException (1202), following the same two paths as the
    /// employee variant.
    /// </summary>
    public class GeneralClosureException : ClosureException
    {
        public GeneralClosureException(string msg, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.GeneralClosureException, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }

        public GeneralClosureException(string msg, Exception inner, string stack, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.GeneralClosureException, inner, stack, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }

    /// <summary>
    /// Both overloads use PunchClosureException (1203), following the same two paths as the
    /// employee variant.
    /// </summary>
    public class PunchClosureException : ClosureException
    {
        public PunchClosureException(string msg, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.PunchClosureException, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }

        public PunchClosureException(string msg, Exception inner, string stack, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.PunchClosureException, inner, stack, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }
}
