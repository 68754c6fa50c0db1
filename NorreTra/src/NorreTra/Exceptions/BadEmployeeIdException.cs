using System;

namespace NorreTra.Exceptions
{
    /// <summary>
    /// An employee of an import file whose code or name cannot be taken.
    /// </summary>
    public class BadEmployeeIdException : Exception
    {
        public BadEmployeeIdException(Exception innerException, string message)
            : base(message, innerException)
        {
        }
    }
}
