/*
 * Holds a task result that counts punches and keeps a duplicate-free list of employee ids; the
 * constructor creates the empty list, so AddEmployee can be called at once.
 */
using Communication.DeviceClasses;
using System.Collections.Generic;

namespace BrabeTro
{
    public class DownloadCheckResultItem : TaskExecResultItem
    {
        #region Atributos

        private int m_nPunches;
        private List<string> m_employees;

        #endregion Atributos

        #region Propiedades

        public int PunchesCount
        {
            get { return m_nPunches; }
            set { m_nPunches = value; }
        }

        public List<string> Employees
        {
            get { return m_employees; }
            set { m_employees = value; }
        }

        #endregion Propiedades

        #region Operaciones

        /// <summary>
        /// The Contains check is linear, and adding "0042" twice keeps one entry. If Employees is
        /// set to null, this throws.
        /// </summary>
        public void AddEmployee(string employeeId)
        {
            if (!Employees.Contains(employeeId))
                Employees.Add(employeeId);
        }

        #endregion Operaciones

        #region Constructores

        public DownloadCheckResultItem()
        {
            m_employees = new List<string>();
        }

        #endregion Constructores
    }
}
