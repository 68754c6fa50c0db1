/*
 * Plain property holder for one miscellaneous profile: its code, public flag, payroll method and
 * no-punch event code.
 */
using TelneBex.Payroll;

namespace TelneBex.EmployeeSpace
{
    public class ProfileMiscellaneous
    {
        #region Propiedades
        public string Code { get; set; }
        public bool IsPublic { get; set; }
        public PayrollMethod PayrollMethod { get; set; }
        public string NoPunchEvent { get; set; }
        #endregion

        public ProfileMiscellaneous()
        {
        }
    }
}
