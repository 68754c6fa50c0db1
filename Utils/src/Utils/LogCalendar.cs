namespace Utils
{
	/// <summary>
	/// Contiene la estructura de un cambio en los calendarios
	/// </summary>
	public struct LogCalendar
	{
		/// <summary>
		/// Valor de un calendario anterior al cambio
		/// </summary>
		public DayInfo OldValue;
		/// <summary>
		/// Valor de un calendario tras un cambio
		/// </summary>
		public DayInfo NewValue;
	}
}
