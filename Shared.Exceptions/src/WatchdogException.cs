/*
 * Root of the coded exception hierarchy, adding fields to Exception. It stores an error code,
 * importance level, process, company and terminal ids, an exception type and an optional stack
 * text. Overloads without a stack argument go through one that obtains a stack text from
 * ReflectionExtensions.GetStackTrace, while stack-taking overloads store the text they are given.
 * Every overload except the stack-taking one with an error code sets ExceptionType. Stack prefers
 * the stored text, then the inner exception's trace, then this exception's own.
 */
namespace Shared.Exceptions
{
    using System;
    using System.Collections.Generic;
    using Shared.Common;
    using Shared.Common.Extensions;

    public class WatchdogException : Exception
    {
        protected string m_errorCode;
        protected string m_stack;
        /// <summary>
        /// Private, unlike the other fields, so subclasses read the importance level only through
        /// the property.
        /// </summary>
        private ImportanceLevel m_exceptionImportanceLevel;
        protected string m_processId;
        protected string m_terminalId;
        /// <summary>
        /// Filled from the dbId argument of every constructor.
        /// </summary>
        protected string m_companyId;
        protected TypeOfException m_exceptionType;

        #region Properties


        
        public string ErrorCode { get { return m_errorCode; } }
        /// <summary>
        /// Computed on each read by GetStackTrace rather than stored.
        /// </summary>
        public string Stack { get { return GetStackTrace(); } }
        public ImportanceLevel ImportanceLevel { get { return m_exceptionImportanceLevel; } }
        public string ProcessId { get => m_processId; set => m_processId = value; }
        public string CompanyId { get => m_companyId; set => m_companyId = value; }
        public string TerminalId { get => m_terminalId; set => m_terminalId = value; }
        public TypeOfException ExceptionType => m_exceptionType;

        #endregion

        #region Constructors
        /// <summary>
        /// Passes a stack text from ReflectionExtensions.GetStackTrace to the next overload. A
        /// subclass that calls this overload gets code 1000 unless it overwrites m_errorCode
        /// afterwards, as ClosureException does.
        /// </summary>
        public WatchdogException(string msg, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : this(msg, inner, ReflectionExtensions.GetStackTrace(null, 2), exceptionImportanceLevel, processId, dbId, terminalId)
        {
            m_errorCode = ErrorCodes.GeneralMasterOfUniverseException.ToString();
            m_exceptionImportanceLevel = exceptionImportanceLevel;
            m_processId = processId;
            m_companyId = dbId;
            m_terminalId = terminalId;
            m_exceptionType = TypeOfException.GeneralWatchdogException;
        }

        public WatchdogException(string msg, Exception inner, string stackTrace, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, inner)
        {
            m_errorCode = ErrorCodes.GeneralMasterOfUniverseException.ToString();
            m_stack = stackTrace;
            m_exceptionImportanceLevel = exceptionImportanceLevel;
            m_processId = processId;
            m_companyId = dbId;
            m_terminalId = terminalId;
            m_exceptionType = TypeOfException.GeneralWatchdogException;
        }

        /// <summary>
        /// Through the chain this captures a stack text and sets ExceptionType to
        /// GeneralWatchdogException before the given code replaces 1000.
        /// </summary>
        public WatchdogException(string msg, string errorCode, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : this(msg, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
            m_errorCode = errorCode;
            m_exceptionImportanceLevel = exceptionImportanceLevel;
            m_processId = processId;
            m_companyId = dbId;
            m_terminalId = terminalId;
        }

        /// <summary>
        /// Leaves ExceptionType at its enum default because no assignment to it is made here.
        /// </summary>
        public WatchdogException(string msg, string errorCode, Exception inner, string stackTrace, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, inner)
        {
            m_errorCode = errorCode;
            m_stack = stackTrace;
            m_exceptionImportanceLevel = exceptionImportanceLevel;
            m_processId = processId;
            m_companyId = dbId;
            m_terminalId = terminalId;
        }

        /// <summary>
        /// Stores no stack text, so Stack falls back to the inner exception's trace or this
        /// exception's own.
        /// </summary>
        public WatchdogException(string msg, string errorCode, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId, TypeOfException exceptionType)
            : base(msg, inner)
        {
            m_errorCode = errorCode;
            m_exceptionImportanceLevel = exceptionImportanceLevel;
            m_processId = processId;
            m_companyId = dbId;
            m_terminalId = terminalId;
            m_exceptionType = exceptionType;
        }

        #endregion

        #region Methods

        /// <summary>
        /// A null or empty m_stack counts as missing. With no inner exception, or one that has no
        /// trace, this exception's own StackTrace is returned, and that is null before the
        /// exception is thrown.
        /// </summary>
        private string GetStackTrace()
        {
            return string.IsNullOrEmpty(m_stack) ? string.IsNullOrEmpty(InnerException?.StackTrace) ? StackTrace : InnerException.StackTrace : m_stack;
        }

        #endregion
    }
}
