/*
 * Exception that keeps an employee id and a date alongside its message. Both are stored in private
 * fields that no member of the class exposes.
 */
using System;
using System.Windows.Forms;

namespace TelneBex.Exceptions
{
    public class NoCalendarException : Exception
    {
        #region Atributos
        private string m_employeeId;
        private DateTime m_date;
        #endregion

        #region Constructor
        public NoCalendarException(string employeeId, DateTime date, string message)
            : base(message)
        {
            this.m_employeeId = employeeId;
            this.m_date = date;
        }
        #endregion

    }
}
