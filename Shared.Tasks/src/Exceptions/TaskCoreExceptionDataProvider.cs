/*
 * Defines the exception-data provider for tasks. It turns an exception plus the stored provider
 * info into TaskCoreExceptionData.
 */
using System;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Exceptions;

namespace Shared.Tasks.Exceptions
{
    public class TaskCoreExceptionDataProvider : ExceptionDataProvider<TaskCoreProviderInfo>
    {
        public TaskCoreExceptionDataProvider() : base(ProcessType.Task)
        {
        }

        public override ExceptionData GetExceptionInfo(string className, string methodName, Exception exception, string
            description = null, ImportanceLevel? severity = null)
        {
            // Task type, process id and company come from m_providerInfo. When no severity is
            // passed, DefaultSeverity is used.
            return new TaskCoreExceptionData(m_providerInfo.TaskType, m_providerInfo.ProcessId, m_providerInfo.Company, className,
                methodName, severity ?? DefaultSeverity, exception, description);
        }
    }
}
