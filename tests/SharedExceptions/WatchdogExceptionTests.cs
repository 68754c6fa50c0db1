/*
 * Checks what error handlers read from WatchdogException and its subclasses. A subclass built
 * without a code reports a fixed code of its own, and a code passed to the constructor replaces
 * it. Process, company, terminal, importance and inner exception come back as given. Stack is
 * taken first from explicit text, then from the inner exception's trace, then from the trace of
 * the place where the exception was built.
 */
using System;
using Shared.Common;
using Shared.Exceptions;
using Shared.Tasks.Exceptions;
using Xunit;

namespace Tests.SharedExceptions
{
    /// <summary>
    /// The code, process, company and stack that the error handlers read from a WatchdogException.
    /// </summary>
    public class WatchdogExceptionTests
    {
        [Fact]
        public void EachKindReportsItsOwnCodeOverTheGeneralOne()
        {
            var inner = new Exception("cause");

            Assert.Equal("1000", new WatchdogException("m", inner, ImportanceLevel.High, "p", "c", "t").ErrorCode);
            Assert.Equal("1200", new ClosureException("m", inner, ImportanceLevel.High, "p", "c", "t").ErrorCode);
            Assert.Equal("1201", new EmployeeClosureException("m", inner, ImportanceLevel.High, "p", "c", "t").ErrorCode);
            Assert.Equal("1204", new CalendarClosureException("m", inner, "s", ImportanceLevel.High, "p", "c", "t").ErrorCode);
            Assert.Equal("1205", new CalendarGenerationException("m", ImportanceLevel.High, "p", "c").ErrorCode);
            Assert.Equal("3230", new CardTaskException("m", inner, ImportanceLevel.High, "p", "c", "t").ErrorCode);
            Assert.Equal("3400", new AutoSynchronizationException("m", inner, "s", ImportanceLevel.High, "p", "c", "t").ErrorCode);
            // Passing "7" as the second argument replaces ClosureException's own code of 1200, and
            // ProcessException takes "7" the same way.
            Assert.Equal("7", new ClosureException("m", "7", inner, ImportanceLevel.High, "p", "c", "t").ErrorCode);
            Assert.Equal("7", new ProcessException("m", "7", inner, ImportanceLevel.High, "p", "c", "t").ErrorCode);

            var closure = new PunchClosureException("m", inner, ImportanceLevel.Severe, "proc", "company", "term");
            Assert.Equal(("proc", "company", "term", ImportanceLevel.Severe), (closure.ProcessId, closure.CompanyId, closure.TerminalId, closure.ImportanceLevel));
            Assert.Same(inner, closure.InnerException);
        }

        [Fact]
        public void StackIsTheGivenTextElseTheCauseTraceElseWhereItWasBuilt()
        {
            // The cause is thrown and caught so that its StackTrace is set, because an exception
            // that is never thrown has a null trace.
            Exception thrown;
            try { throw new InvalidOperationException("cause"); }
            catch (Exception e) { thrown = e; }

            Assert.Equal("given", new WatchdogException("m", "1", thrown, "given", ImportanceLevel.High, "p", "c", "t").Stack);
            Assert.Equal(thrown.StackTrace, new WatchdogException("m", "1", thrown, "", ImportanceLevel.High, "p", "c", "t").Stack);

            // With no text and no cause, Stack holds the trace at construction, so its first line
            // names this test method.
            var built = new WatchdogException("m", null, ImportanceLevel.High, "p", "c", "t");
            Assert.Contains(nameof(StackIsTheGivenTextElseTheCauseTraceElseWhereItWasBuilt), built.Stack.Split('\n')[0]);
        }
    }
}
