/*
 * Defines a watchdog exception for process failures. It stores the supplied error code in
 * m_errorCode after passing it to the base constructor.
 */
#nullable enable
using System;
using Shared.Common;
using Shared.Exceptions;

namespace Shared.Tasks.Exceptions
{
    public class ProcessException : WatchdogException
    {
        public ProcessException(string msg, string errorCode, Exception inner, ImportanceLevel exceptionImportanceLevel, string? processId, string? companyId, string? terminalId) :
            base(msg, errorCode, inner, exceptionImportanceLevel, processId, companyId, terminalId)
        {
            m_errorCode = errorCode;
        }
    }
}
