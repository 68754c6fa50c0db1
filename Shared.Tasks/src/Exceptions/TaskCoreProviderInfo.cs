/*
 * Defines the provider info for task exceptions: the task type, process id and an optional company
 * string, which defaults to null.
 */
using System;
using Shared.Exceptions;
#nullable enable
namespace Shared.Tasks.Exceptions
{
    public class TaskCoreProviderInfo : IProviderInfo
    {
        public TaskCoreProviderInfo(Type taskType, string processId, string company = null)
        {
            TaskType = taskType;
            ProcessId = processId;
            Company = company;
        }

        public Type? TaskType { get; }
        public string? ProcessId { get; }
        public string? Company { get; }
    }
}
