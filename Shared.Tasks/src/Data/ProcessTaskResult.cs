/*
 * Holds a process result as a value type: a TaskResult, the error raised while the process ran,
 * the process id and a list of nested results.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Shared.Tasks.Exceptions;
using TaskResult = Shared.Tasks.Enum.TaskResult;
#nullable enable
namespace Shared.Tasks.Data
{
    public struct ProcessTaskResult 
    {
        private ProcessException m_exception;
        private Enum.TaskResult m_result;
        /// <summary>
        /// Each entry is itself a ProcessTaskResult, so results can nest to any depth and form a
        /// tree. A default-constructed value has a null list.
        /// </summary>
        private List<ProcessTaskResult> m_subtasks;
        private string m_processId;
        /// <summary>
        /// Sub tasks
        /// </summary>
        public List<ProcessTaskResult> Subtasks => m_subtasks;
        /// <summary>
        /// Exception while the process of checking was executed
        /// </summary>
        public ProcessException Error => m_exception;
        /// <summary>
        /// Result of the process
        /// </summary>
        public Enum.TaskResult Result => m_result;

        public string ProcessId => m_processId;

        /// <summary>
        /// The list is stored as given, not copied, so later changes made by the caller show
        /// through Subtasks.
        /// </summary>
        public ProcessTaskResult(string processId, Enum.TaskResult result, ProcessException exception, List<ProcessTaskResult> subtasks)
        {
            m_result = result;
            m_exception = exception;
            m_processId = processId;
            m_subtasks = subtasks;
        }
    }
}
