/*
 * Immutable context for closure exceptions: task type, process id, raw company string, employee
 * and the dates or range affected. Each public constructor fills a subset and passes null for the
 * rest to the private constructor. None of them sets both dates and a range. The constructors
 * without a task type leave TaskType null, so ClosureExceptionData built from them becomes a
 * WatchdogException.
 */
using System;
using Shared.Common;
using Shared.Exceptions;

namespace NorreTra
{
    public class ClosureProviderInfo:IProviderInfo
    {
        public Type TaskType { get; }
        public string ProcessId { get; }
        public string EmployeeId { get; }
        /// <summary>
        /// Raw company string. ClosureExceptionData later splits it into an id and a name.
        /// </summary>
        public string Company { get; }
        public DateTime[] ClosureDates { get; }
        public DateTimeRange? Range { get; }

        public ClosureProviderInfo(string company)
            : this(null, null, company, null, null, null) { }

        public ClosureProviderInfo(string company, string employeeId)
            : this(null, null, company, employeeId, null, null) { }

        /// <summary>
        /// A single date is wrapped in a one-element array. The single-date rule in
        /// ClosureExceptionData then skips it if it is DateTime.MinValue.
        /// </summary>
        public ClosureProviderInfo(string company, string employeeId, DateTime closureDate)
            : this(null, null, company, employeeId, new [] { closureDate }, null) { }

        public ClosureProviderInfo(string company, string employeeId, DateTimeRange range)
            : this(null, null, company, employeeId, null, range) { }

        public ClosureProviderInfo(Type taskType, string processId, string company)
            : this(taskType, processId, company, null, null, null) { }

        public ClosureProviderInfo(Type taskType, string processId, string company, string employeeId)
            : this(taskType, processId, company, employeeId, null, null) { }

        public ClosureProviderInfo(Type taskType, string processId, string company, string employeeId, DateTime closureDate)
            : this(taskType, processId, company, employeeId, new[] { closureDate }, null) { }

        public ClosureProviderInfo(Type taskType, string processId, string company, string employeeId, DateTime[] closureDates)
            : this(taskType, processId, company, employeeId, closureDates, null) { }

        public ClosureProviderInfo(Type taskType, string processId, string company, string employeeId, DateTimeRange range)
            : this(taskType, processId, company, employeeId, null, range) { }
        
        /// <summary>
        /// Every public constructor ends here, so this is the only place fields are assigned.
        /// </summary>
        ClosureProviderInfo(Type taskType, string processId, string company, string employeeId, DateTime[] closureDates, DateTimeRange? range) {
            TaskType = taskType;
            ProcessId = processId;
            Company = company;
            EmployeeId = employeeId;
            ClosureDates = closureDates;
            Range = range;
        }
    }
}
