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
		Never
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
