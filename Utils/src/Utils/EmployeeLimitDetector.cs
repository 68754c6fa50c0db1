/*
 * Checks whether the number of employees across all companies in the database has reached the
 * limit read from the current licence. It uses the injected DbManagerBase to list the companies,
 * then counts the rows of each company's table, whose name is EMPLEADOS followed by the company
 * string.
 */
namespace Utils
{
    using BD;
    using System.Collections.Generic;

    public class EmployeeLimitDetector
    {
        private DbManagerBase m_dbManager;

        public EmployeeLimitDetector(DbManagerBase dbManager)
        {
            m_dbManager = dbManager;
        }

        /* Con esta funcion detectamos si se ha alcanzado el limite máximo de empleados establecidos por nuestra licencia de ChronosWeb
         * sumando los empleados de todas las empresas de la base de datos.
            Retorna un bool
            True se ha alcanzado el máximo
            False no se a alcanzado el máximo*/
        public bool ReachedMaximumLimitForGivenLicense(IDB transaction = null)
        {
            m_dbManager.GetCompanyTable();
            long employees = 0L;
            int limit = Licences.CurrentApp.licence.EmployeesLimit();
            // A limit of zero is treated as no limit, so nothing is counted.
            if (limit == 0) { return false; }
            List<string> companies = m_dbManager.LoadCompanies((IDB)null);
            foreach (string company in companies)
            {
                // Counts are summed in a long; example: companies with 40 and 65 employees against
                // a limit of 100 give 105, so the limit counts as reached.
                employees += IDB.Scalar("SELECT COUNT(*) FROM EMPLEADOS" + company);
            }
            // Hitting the limit exactly also returns true.
            return limit <= employees;
        }
    }
}
