/*
 * Defines a watchdog exception for an invalid process status. It has no inner exception, and all
 * ids may be null.
 */
using Shared.Common;
using Shared.Exceptions;

#nullable enable
namespace Shared.Tasks.Exceptions
{
    public class InvalidProcessStatusException : WatchdogException
    {
        public InvalidProcessStatusException(string msg, ImportanceLevel exceptionImportanceLevel, string? processId, string? companyId, string? terminalId) :
            base(msg, null, exceptionImportanceLevel, processId, companyId, terminalId)
        {
        }
    }
}
