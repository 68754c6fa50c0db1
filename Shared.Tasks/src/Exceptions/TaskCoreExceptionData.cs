/*
 * Builds task exception data and picks a concrete exception type from the simple name of the task
 * type.
 */
#nullable enable
using System;
using System.Linq;
using Shared.Common;
using Shared.Exceptions;

namespace Shared.Tasks.Exceptions
{
    public class TaskCoreExceptionData : ExceptionData
    {
        public TaskCoreExceptionData(Type? taskType, string? processId, string? company, string className, string? methodName,
            ImportanceLevel severity, Exception exception, string? description) :
            base(ProcessType.Task, taskType, processId, className, methodName, severity, exception, description)
        {
            // The company string is split on ':'. Example: "12:North" gives CompanyId "12" and
            // CompanyName "North". "12" alone gives a null CompanyName, and a null company leaves
            // both values null.
            var c = company?.Split(':');
            CompanyId = c?.ElementAtOrDefault(0);
            CompanyName = c?.ElementAtOrDefault(1);
            // Message is taken from the base class once construction has set its fields.
            Message = base.GetMessage();
        }

        public string? CompanyId { get; }
        public string? CompanyName { get; }

        public override Exception? BuildConcreteException()
        {
            // A null TaskType becomes an empty string, so it falls through to the default branch
            // and yields a plain WatchdogException. In every branch the terminal id is null.
            switch (TaskType?.Name ?? string.Empty)
            {
                case "DBGarbageCollectionTask" : return new DatabaseBattlecatException(Message, ConcreteException, Stack, Severity, ProcessId, CompanyId, null);
                case "ClosureTaskManager" : return new ContinousTaskException(Message, ConcreteException, Stack, Severity, ProcessId, CompanyId, null);
                case "AutoClosureTask" : return new ClosureException(Message, ConcreteException, Stack, Severity, ProcessId, CompanyId, null);
                default: return new WatchdogException(Message, ConcreteException, Stack, Severity, ProcessId, CompanyId, null);
            }
        }
    }
}
