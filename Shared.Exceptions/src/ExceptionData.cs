/*
 * Holds the context of a failure and turns it into text. That context is the process, task type,
 * class, method, severity, wrapped exception and description. Subclasses implement
 * BuildConcreteException and may add header lines through GetHeaderDatas. GetMessage joins a
 * header built from this context with a reason section taken from the description and the wrapped
 * exception's full message. The process id and task type can be changed after construction, and
 * the header reads them each time it is built.
 */
namespace Shared.Exceptions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common.Extensions;
    using Shared.Common;
    using Shared.Common.Extensions;

    public abstract class ExceptionData
    {
        private Type m_taskType;
        private string m_processId;

        public abstract Exception BuildConcreteException();

        /// <summary>
        /// An empty description is stored as null. With a null exception the three-part Stack
        /// concatenation yields an empty string rather than null, because null operands concatenate
        /// as empty.
        /// </summary>
        protected ExceptionData(Enum process, Type taskType, string processId, string className, string methodName, ImportanceLevel severity, Exception exception, string description)
        {
            Process = process;
            SetProcessId(processId);
            SetTaskType(taskType);
            ClassName = className;
            MethodName = methodName;
            Severity = severity;
            ConcreteException = exception;
            Description = string.IsNullOrEmpty(description) ? null : description;
            Stack = exception?.GetStack() + (exception != null ? Environment.NewLine : string.Empty) + exception?.StackTrace;
        }

        public Enum Process { get; }
        public string ProcessId => m_processId;
        public Type TaskType => m_taskType;
        public string ClassName { get; }
        public string MethodName { get; }
        public ImportanceLevel Severity { get; }
        public Exception ConcreteException { get; }
        public string Stack { get; }
        public string Description { get; }
        public string Message { get; protected set; }

        /// <summary>
        /// Public so the task type can be set after construction; the constructor also routes
        /// through it.
        /// </summary>
        public void SetTaskType(Type taskType)
        {
            m_taskType = taskType;
        }

        public void SetProcessId(string processId)
        {
            m_processId = processId;
        }

        /// <summary>
        /// The subclass lines follow the common severity and task lines, and the class and method
        /// names are appended after them.
        /// </summary>
        private string GetHeader()
        {
            var headerData = GetHeaderDatas();
            var header = GetCommonHeaders();

            if (headerData != null)
            {
                header.AddRange(headerData);
            }

            var message = Accumulate(header.ToArray()).IfNullAndQuoted() +
                          " raised on " + ClassName
                          + MethodName.IfNullAndQuoted(".", null, string.Empty);
            return message;
        }

        /// <summary>
        /// Drops null entries, formats the rest and joins them with newlines, so ("a", null, 5)
        /// becomes "a", a newline and "5". A null array gives null.
        /// </summary>
        private string Accumulate(params object[] strings)
        {
            if (strings == null)
            {
                return null;
            }

            return string.Join(Environment.NewLine, strings.Where(s => s != null).Select(s => $"{s}"));
        }

        private List<object> GetCommonHeaders()
        {
            var headers = new List<object>();
            // Only the enum's zero value is labelled Warning; any other severity is labelled
            // Error.
            var severity = Severity == default(ImportanceLevel) ? "Warning" : "Error";
            headers.Add(severity + " " + ToStringExtensions.IfNullAndQuoted(string.IsNullOrEmpty(ProcessId),
                Process?.ToString() ?? string.Empty, ProcessId ?? string.Empty, null, "in", null, false));

            // The task line is added only when a task type has been set.
            if (TaskType != null)
            {
                headers.Add("at task " + TaskType.Name);
            }
            return headers;
        }

        /// <summary>
        /// Hook for subclasses; returning null adds no lines to the header.
        /// </summary>
        protected virtual List<object> GetHeaderDatas()
        {
            return null;
        }

        /// <summary>
        /// Builds optional Description and Reason sections, each introduced by a labelled line; the
        /// reason comes from the wrapped exception's full message.
        /// </summary>
        private string GetReason()
        {
            var description = Description.IfNullAndQuoted(
                Environment.NewLine + "Description" + Environment.NewLine);
            var reason = (ConcreteException?.GetFullMessage())
                .IfNullAndQuoted(Environment.NewLine + "Reason" + Environment.NewLine);

            return (description + reason).IfNullAndQuoted();
        }

        /// <summary>
        /// Puts the header first and the reason second, rebuilt on each call from the current
        /// property values.
        /// </summary>
        protected string GetMessage()
        {
            var header = GetHeader();
            var reason = GetReason();

            return header.IfNullAndQuoted() + reason.IfNullAndQuoted();
        }
    }
}
