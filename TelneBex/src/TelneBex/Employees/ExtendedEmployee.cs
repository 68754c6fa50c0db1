/*
 * Adds five cost figures and a miscellaneous profile to the base employee; NSEmployeeManager fills
 * them from the Coste columns and PERFILES_VARIOS.
 */
using NorreTra.EmployeeSpace;
using TelneBex.EmployeeSpace;

namespace TelneBex.Employees
{
    public class ExtendedEmployee : Employee
    {
        public double Cost1;
        public double Cost2;
        public double Cost3;
        public double Cost4;
        public double Cost5;
        
        /// <summary>
        /// Stays null until loaded; GetExtendedEmployee queries the profile only when it finds null
        /// here.
        /// </summary>
        private ProfileMiscellaneous m_ProfileMiscellaneous;

        public ProfileMiscellaneous ProfileMiscellaneous
        {
            get { return m_ProfileMiscellaneous; }
            set { m_ProfileMiscellaneous = value; }
        }
    }
}
