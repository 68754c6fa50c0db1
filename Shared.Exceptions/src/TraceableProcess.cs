namespace Shared.Exceptions
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.ExceptionServices;
    using Shared.Common.Extensions;

    /// <summary>
    /// Base of the processes that gather the errors of a run instead of stopping at the first:
    /// CaptureException keeps each one, ProcessCapturedExceptions handles them at the end of the
    /// run (by default it rethrows the first, with its own stack). A process whose
    /// CaptureExceptionEvent or BuildExceptionEvent is subscribed hands its errors to the
    /// subscriber, so a parent process gathers the errors of its parts.
    /// </summary>
    public class TraceableProcess : IDisposable
    {
        public delegate void CaptureExceptionHandler(Exception exception);
        public delegate Exception BuildExceptionHandler(ExceptionData data);

        /// <summary>
        /// When set, each captured error is written to the log as it is captured.
        /// </summary>
        public static bool LogCapturedExceptions { get; set; }

        public event CaptureExceptionHandler CaptureExceptionEvent;
        public event BuildExceptionHandler BuildExceptionEvent;

        protected BlockingCollection<ExceptionDispatchInfo> m_exceptions;
        private int m_capturedCount;

        public TraceableProcess()
        {
            Initialize();
        }

        /// <summary>
        /// True when an error was captured since the run began, even once it has been processed.
        /// </summary>
        public bool HasErrors => m_capturedCount > 0;

        /// <summary>
        /// Begins a run: earlier errors are dropped and capturing is open again.
        /// </summary>
        protected virtual void Initialize()
        {
            m_exceptions = new BlockingCollection<ExceptionDispatchInfo>();
            m_capturedCount = 0;
        }

        public virtual void SubscribeEvents()
        {
        }

        public virtual void UnsubscribeEvents()
        {
        }

        /// <summary>
        /// Keeps the error for ProcessCapturedExceptions, or hands it to the subscribed parent.
        /// </summary>
        protected virtual void CaptureException(Exception e)
        {
            var handler = CaptureExceptionEvent;
            if (handler != null)
            {
                handler(e);
                return;
            }

            m_capturedCount++;
            if (LogCapturedExceptions)
                LogExtensions.LogInfo(e.ExceptionToString());
            if (!m_exceptions.IsAddingCompleted)
                m_exceptions.Add(ExceptionDispatchInfo.Capture(e));
        }

        /// <summary>
        /// Builds the concrete exception the data describes and captures it.
        /// </summary>
        protected void CaptureException(ExceptionData data)
        {
            CaptureException(BuildConcreteException(data));
        }

        /// <summary>
        /// The subscribed parent builds the exception when there is one, else the data does.
        /// </summary>
        protected virtual Exception BuildConcreteException(ExceptionData data)
        {
            var handler = BuildExceptionEvent;
            return handler != null ? handler(data) : data.BuildConcreteException();
        }

        /// <summary>
        /// Hands each error captured and not yet processed to ProcessCapturedException, in the
        /// order they were captured.
        /// </summary>
        protected void ProcessCapturedExceptions()
        {
            while (m_exceptions.TryTake(out var captured))
            {
                ProcessCapturedException(captured);
            }
        }

        /// <summary>
        /// Rethrows the error with the stack it was captured with.
        /// </summary>
        protected virtual void ProcessCapturedException(ExceptionDispatchInfo captured)
        {
            captured.Throw();
        }

        public virtual void Dispose()
        {
            m_exceptions?.Dispose();
        }
    }
}
