/*
 * Exception whose Message returns the text given to its constructor, kept in its own field instead
 * of the base Exception.
 */
using System;





namespace Communication.Exceptions
{
    public class BadTerminalModelException : Exception
    {
        string m_message;

        public BadTerminalModelException( string message ) 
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
