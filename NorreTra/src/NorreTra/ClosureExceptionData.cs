/*
 * Turns a failure in a closure task into exception data for the shared exception framework. The
 * constructor splits the combined company string and then builds the message.
 * BuildConcreteException picks the exception class from the simple name of the task type.
 * GetHeaderDatas returns the phrases that describe the employee, dates and range involved. If
 * TaskType is null or its name is not recognised, a generic WatchdogException is produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonData.PushSDK.Labels;
using Shared.Common;
using Shared.Exceptions;

namespace NorreTra
{
    public class ClosureExceptionData : ExceptionData
    {
        public string CompanyId { get; }
        public string CompanyName { get; }
        public string EmployeeId { get; }
        public DateTime[] ClosureDates { get; }
        public DateTimeRange? Range { get; }

        public ClosureExceptionData(Type taskType, string processId,
            string company, string employee, DateTime[] closureDates, DateTimeRange? range, string className, string methodName,
            ImportanceLevel severity, Exception exception, string description)
            : base(ProcessType.ClosureProcess, taskType , processId, className, methodName, severity, exception, description) {
            // The company string is split on LCommon.TwoDots. The first part becomes CompanyId and
            // the second becomes CompanyName. A missing part gives null, and a null company leaves
            // both null.
            var datas = company?.Split(LCommon.TwoDots);
            CompanyId = datas?.ElementAtOrDefault(0);
            CompanyName = datas?.ElementAtOrDefault(1);
            EmployeeId = employee;
            ClosureDates = closureDates;
            Range = range;
            Message = GetMessage();
        }

        public override Exception BuildConcreteException() {
            // The match uses Type.Name with no namespace, so any type named "PunchClosureTask"
            // gives a PunchClosureException. A null TaskType becomes an empty string and falls
            // through to WatchdogException.
            switch (TaskType?.Name ?? string.Empty) {
                case "GeneralClosureTask":
                    return new GeneralClosureException(Message, ConcreteException, Stack,
                        Severity, ProcessId, CompanyId, null);
                case "CalendarClosureTask":
                    return new CalendarClosureException(Message, ConcreteException, Stack,
                        Severity, ProcessId, CompanyId, null);
                case "EmployeeCalendarClosureTask":
                    return new EmployeeClosureException(Message, ConcreteException, Stack,
                        Severity, ProcessId, CompanyId, null);
                case "SystemClosureTask":
                    return new ClosureException(Message, ConcreteException, Stack,
                        Severity, ProcessId, CompanyId, null);
                case "PunchClosureTask":
                    return new PunchClosureException(Message, ConcreteException, Stack,
                        Severity, ProcessId, CompanyId, null);
            }
            return new WatchdogException(Message, ConcreteException, Stack, Severity, ProcessId, CompanyId, null);
        }

        /// <summary>
        /// Returns an empty list when there is no employee, no usable date and no non-zero range.
        /// Dates use the culture's short "d" format.
        /// </summary>
        protected override List<object> GetHeaderDatas() {
            var headerDatas = new List<object>();
            // At Exception Header
            if (!string.IsNullOrEmpty(EmployeeId)) { headerDatas.Add($"for employee {EmployeeId}"); }
            if (ClosureDates != null && ClosureDates.Any()) {
                if (ClosureDates.Length == 1) {
                    // DateTime.MinValue is skipped only when it is the single date. In a list of
                    // two or more dates, every entry is printed, MinValue included.
                    if (ClosureDates[0] != DateTime.MinValue) {
                        headerDatas.Add($"at date {ClosureDates[0]:d}");
                    }
                } else {
                    headerDatas.Add($"at dates {string.Join(",", ClosureDates.Select(date => $"{date:d}"))}");
                }
            }
            if (Range.HasValue) {
                // A range equal to DateTimeRange.Zero counts as no range, so no phrase is added.
                if (Range.Value != DateTimeRange.Zero) {
                    headerDatas.Add($"at range {Range.Value.ToString(false).ToLowerInvariant()}");
                }
            }
            return headerDatas;
        }
    }
}
