/*
 * Inserts hiring and dismissal rows for one employee into the company's EMPLEADOS_ALTABAJA table.
 * It then asks StatesManager.SetHiringDismissals to fill an EmployeeDeviceInfo from them and
 * checks the hiring date, dismissal date and expiration policy that it sets. The base class
 * supplies the company code and the Sql helper, and the collection attribute keeps these tests
 * from running alongside the others that use IDB's static connection.
 */
using BD;
using CommonData.Devices;
using Communication.DeviceClasses;
using TelneBex.Communication;
using Tests.NorreTra;
using Xunit;

namespace Tests.TelneBex
{
    /// <summary>
    /// What the employee form sends the terminals about an employee's hirings and dismissals
    /// (EMPLEADOS_ALTABAJA, whose dates alternate hiring and dismissal), on MariaDB.
    /// </summary>
    [Collection("BD.IDB")]
    public class StatesManagerTests : EnterpriseCompanyDatabase
    {
        /// <summary>
        /// Rows are inserted in the order given, so a test can pass dates out of order. A false
        /// result from SetHiringDismissals fails the test with IDB.Err.Description as the message.
        /// </summary>
        private EmployeeDeviceInfo HiringDismissals(params string[] dates)
        {
            foreach (string date in dates)
                Sql($"INSERT INTO EMPLEADOS_ALTABAJA{m_company} (IdEmpleado, Fecha) VALUES ('000000007', '{date}')");
            var employee = new EmployeeDeviceInfo(m_company, null) { Code = "000000007" };
            Assert.True(new StatesManager(m_company).SetHiringDismissals(employee), IDB.Err.Description);
            return employee;
        }

        [Fact]
        public void TheLastHiringAndTheDismissalAfterItAreSent()
        {
            // Sorted, the four dates read hire, dismissal, hire, dismissal. The third is the
            // latest hiring and the fourth is the dismissal after it, and having a dismissal date
            // makes the policy Date.
            var employee = HiringDismissals("20220101", "20200101", "20210101", "20230101");
            Assert.Equal("20220101", employee.HiringDate);
            Assert.Equal("20230101", employee.DismissalDate);
            Assert.Equal(EmployeeExpirationPolicy.Date, employee.ExpirationPolicy);
        }

        [Fact]
        public void AHiredEmployeeHasNoDismissalDate()
        {
            // Sorted, the three dates end on a hiring with nothing after it, so the employee is
            // still hired.
            var employee = HiringDismissals("20200101", "20210101", "20220101");
            Assert.Equal("20220101", employee.HiringDate);
            Assert.Null(employee.DismissalDate);
        }

        [Fact]
        public void AnEmployeeNeverHiredNeverExpires()
        {
            // With no rows there is no hiring at all, and the policy falls back to Unlimited.
            var employee = HiringDismissals();
            Assert.Null(employee.HiringDate);
            Assert.Equal(EmployeeExpirationPolicy.Unlimited, employee.ExpirationPolicy);
        }
    }
}
