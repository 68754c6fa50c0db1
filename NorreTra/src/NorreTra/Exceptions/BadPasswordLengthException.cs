using System;
using System.Collections.Generic;

namespace NorreTra.Exceptions
{
    /// <summary>
    /// Employees of an import file whose password has more digits than the company's terminals take.
    /// </summary>
    public class BadPasswordLengthException : Exception
    {
        public List<BrabeTro.EmployeeData> Employees { get; }

        public BadPasswordLengthException(Exception innerException, List<BrabeTro.EmployeeData> employees, string message)
            : base(message, innerException)
        {
            Employees = employees;
        }
    }
}
