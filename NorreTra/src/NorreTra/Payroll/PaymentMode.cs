namespace NorreTra.Payroll
{
    /// <summary>
    /// How a payroll line (COSTES_LINEAS.TipoPrecio) is priced: set by hand (0), at one of the
    /// employee's five cost levels (1-5), or at a percentage of one of them (6-10). The payroll
    /// form and the payroll report name the values differently.
    /// </summary>
    public enum PaymentMode
    {
        Manual = 0,
        Cost1 = 1,
        Cost2 = 2,
        Cost3 = 3,
        Cost4 = 4,
        Cost5 = 5,
        PercentCost1 = 6,
        PercentCost2 = 7,
        PercentCost3 = 8,
        PercentCost4 = 9,
        PercentCost5 = 10,

        ManualSet = Manual,
        EmployeePayroll1 = Cost1,
        EmployeePayroll2 = Cost2,
        EmployeePayroll3 = Cost3,
        EmployeePayroll4 = Cost4,
        EmployeePayroll5 = Cost5,
        EmployeePercentage1 = PercentCost1,
        EmployeePercentage2 = PercentCost2,
        EmployeePercentage3 = PercentCost3,
        EmployeePercentage4 = PercentCost4,
        EmployeePercentage5 = PercentCost5,
    }
}
