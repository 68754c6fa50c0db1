/*
 * Tests TaskCoreExceptionData: its message text, how it splits the company string, and which
 * concrete exception BuildConcreteException picks for the failed task's type. It also tests the
 * provider the factory builds from TaskCoreProviderInfo, which fills in the process, company and
 * severity itself.
 */
using System;
using Shared.Common;
using Shared.Exceptions;
using Shared.Tasks.Exceptions;
using Xunit;

namespace Tests.SharedExceptions
{
    /// <summary>
    /// A task's error report: its text, its company and the exception it turns into, chosen by the
    /// task that failed.
    /// </summary>
    public class ExceptionDataTests
    {
        /// <summary>
        /// These empty classes are passed as the failed task, and the tests show that the exception
        /// picked depends on which of them is given.
        /// </summary>
        private class DBGarbageCollectionTask { }
        private class AutoClosureTask { }
        private class ClosureTaskManager { }
        private class OtherTask { }

        /// <summary>
        /// Only the task, company and severity vary; the process "proc-1", place Backup.Copy, the
        /// "disk full" reason and the description are the same every time.
        /// </summary>
        private static TaskCoreExceptionData Data(Type task, string company, ImportanceLevel severity = ImportanceLevel.High)
            => new TaskCoreExceptionData(task, "proc-1", company, "Backup", "Copy", severity, new Exception("disk full"), "copying the file");

        [Fact]
        public void ReportTextNamesSeverityProcessTaskPlaceDescriptionAndReason()
        {
            var nl = Environment.NewLine;
            var data = Data(typeof(OtherTask), "42:Acme");

            Assert.StartsWith("Error proc-1", data.Message);
            // The message starts with the severity word and the process, then on new lines gives
            // the task and its class.method, a "Description" heading with its text, and a "Reason"
            // heading with the exception message.
            Assert.Contains(nl + "at task OtherTask raised on Backup.Copy", data.Message);
            Assert.EndsWith(nl + "Description" + nl + "copying the file" + nl + "Reason" + nl + "disk full", data.Message);
            // Low severity writes "Warning" where high writes "Error".
            Assert.StartsWith("Warning", Data(typeof(OtherTask), "42:Acme", ImportanceLevel.Low).Message);

            // The company string is split at the colon into id and name; with no colon the whole
            // string is the id and the name is null.
            Assert.Equal(("42", "Acme"), (data.CompanyId, data.CompanyName));
            var alone = Data(typeof(OtherTask), "42");
            Assert.Equal(("42", null), (alone.CompanyId, alone.CompanyName));
        }

        [Fact]
        public void ConcreteExceptionFollowsTheFailedTask()
        {
            var database = Assert.IsType<DatabaseBattlecatException>(Data(typeof(DBGarbageCollectionTask), "42:Acme").BuildConcreteException());
            Assert.Equal(("3100", "proc-1", "42"), (database.ErrorCode, database.ProcessId, database.CompanyId));
            Assert.Equal("1200", Assert.IsType<ClosureException>(Data(typeof(AutoClosureTask), "42").BuildConcreteException()).ErrorCode);
            Assert.Equal("1000", Assert.IsType<ContinousTaskException>(Data(typeof(ClosureTaskManager), "42").BuildConcreteException()).ErrorCode);

            // With no task and no company the result is a WatchdogException that wraps the
            // original exception and has a null CompanyId.
            var general = Assert.IsType<WatchdogException>(Data(null, null).BuildConcreteException());
            Assert.Equal("disk full", general.InnerException.Message);
            Assert.Null(general.CompanyId);
        }

        [Fact]
        public void ProviderReportsWithItsInfoAndDefaultSeverity()
        {
            var provider = ExceptionDataProviderFactory.GetProvider<TaskCoreExceptionDataProvider, TaskCoreProviderInfo>(
                new TaskCoreProviderInfo(typeof(OtherTask), "proc-2", "7:Shop"));

            // The provider supplies the task type, process and company from its info, so the call
            // only names the place and the exception; severity defaults to Medium and the process
            // type to Task.
            var data = (TaskCoreExceptionData)provider.GetExceptionInfo("Mailer", "Send", new Exception("smtp down"));

            Assert.Equal((typeof(OtherTask), "proc-2", "7", ImportanceLevel.Medium), (data.TaskType, data.ProcessId, data.CompanyId, data.Severity));
            Assert.Equal(ProcessType.Task, data.Process);
        }
    }
}
