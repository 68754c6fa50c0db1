using System;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Common.Extensions
{
    /// <summary>
    /// Texts of an exception for the logs and the error reports.
    /// </summary>
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Type, message and stack trace of the exception and of each inner one; null gives null.
        /// </summary>
        public static string ExceptionToString(this Exception exception)
        {
            return exception?.ToString();
        }

        /// <summary>
        /// The stack text stored in the exception's Data under "Stack", or null.
        /// </summary>
        public static string GetStack(this Exception exception)
        {
            return exception?.Data["Stack"] as string;
        }

        /// <summary>
        /// The messages of the exception and of its inner exceptions, one a line, outermost
        /// first; an aggregate gives those of all its inner exceptions.
        /// </summary>
        public static string GetFullMessage(this Exception exception)
        {
            var messages = new List<string>();
            AddMessages(exception, messages);
            return string.Join(Environment.NewLine, messages.Where(m => !string.IsNullOrEmpty(m)));
        }

        /// <summary>
        /// The message of the innermost exception; null gives null.
        /// </summary>
        public static string GetDeeperMessage(this Exception exception)
        {
            while (exception?.InnerException != null)
                exception = exception.InnerException;
            return exception?.Message;
        }

        /// <summary>
        /// Whether a reply that failed with this exception still reached the other side: not when
        /// the exception, or one inside it, is a failure of the connection itself (HTTP listener,
        /// socket, stream or a closed response).
        /// </summary>
        public static bool WasResponseDelivered(this Exception exception)
        {
            for (var e = exception; e != null; e = e.InnerException)
            {
                if (e is System.Net.HttpListenerException || e is System.Net.Sockets.SocketException
                    || e is System.IO.IOException || e is ObjectDisposedException)
                    return false;
            }
            return true;
        }

        private static void AddMessages(Exception exception, List<string> messages)
        {
            if (exception == null) return;
            messages.Add(exception.Message);
            if (exception is AggregateException aggregate)
            {
                foreach (var inner in aggregate.InnerExceptions)
                    AddMessages(inner, messages);
            }
            else
            {
                AddMessages(exception.InnerException, messages);
            }
        }
    }
}
