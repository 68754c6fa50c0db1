using System;
using Shared.Exceptions;
using Xunit;

namespace Tests.SharedExceptions
{
    /// <summary>
    /// A process gathers the errors of a run and handles them at its end; a part whose capture is
    /// subscribed hands its errors to its parent instead.
    /// </summary>
    public class TraceableProcessTests
    {
        private class Process : TraceableProcess
        {
            public void Adopt(Process part) => part.CaptureExceptionEvent += CaptureException;
            public void Fail(Exception e) => CaptureException(e);
            public void End() => ProcessCapturedExceptions();
        }

        [Fact]
        public void ErrorsOfAPartAreHandledOnceByItsParentInOrder()
        {
            var parent = new Process();
            var part = new Process();
            parent.Adopt(part);
            var first = new InvalidOperationException("first");
            var second = new TimeoutException("second");

            part.Fail(first);
            part.Fail(second);

            Assert.False(part.HasErrors);
            Assert.True(parent.HasErrors);
            Assert.Same(first, Assert.Throws<InvalidOperationException>(() => parent.End()));
            Assert.Same(second, Assert.Throws<TimeoutException>(() => parent.End()));
            parent.End();
            Assert.True(parent.HasErrors);
        }
    }
}
