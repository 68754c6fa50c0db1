/*
 * Exception carrying only a caller-supplied message. Message returns that text instead of the base
 * message, and no inner exception is kept.
 */
using System;

namespace Communication.Exceptions
{
    public class BadTerminalModelException : Exception
    {
        private string m_message;

        public BadTerminalModelException(string message)
        {
            m_message = message;
        }

        public override string Message
        {
            get
            {
                return m_message;
            }
        }
    }
}
