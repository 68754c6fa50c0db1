using System;

namespace NorreTra.Exceptions
{
    /// <summary>
    /// A line of an employee import file whose number of columns differs from its header's.
    /// </summary>
    public class BadNumberColumnsException : Exception
    {
        public BadNumberColumnsException(Exception innerException, string message)
            : base(message, innerException)
        {
        }
    }
}
