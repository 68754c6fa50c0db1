namespace Utils
{
	/// <summary>
	/// Periodo Semanal/Mensual/Anual de un valor informado
	/// </summary>
	public enum Period
	{
		Week,
		Month,
		Year,
		Day,
		Never,
		// The name the payroll compensation panel gives Never.
		No = Never,
		// The names the report generators and their column models give the same periods.
		None = Never,
		byWeek = Week,
		Weekly = Week,
		Semanal = Week,
		byMonth = Month,
		Monthly = Month,
		Mensual = Month,
		byYear = Year,
		Yearly = Year,
		Anual = Year,
		Anually = Year,
		// The small business payroll report starts from it before reading each column's period.
		Last = Never,
		// The names the accrual load settings form gives them.
		DAILY = Day,
		// The accrual report's name for it.
		Daily = Day,
		WEEKLY = Week,
		MONTHLY = Month,
		ANNUAL = Year,
		// The time check report's name for the weekly period of a balance.
		PayrollWeek = Week
	}

	/// <summary>
	/// Periodo no estandar
	/// </summary>
	public enum NSPeriod
	{
		Year,
		Month,
		Week,
		Day,
		Never
	}
}
