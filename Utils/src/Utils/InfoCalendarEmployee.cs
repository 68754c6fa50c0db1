namespace Utils
{
	/// <summary>
	/// Información de de calendario
	/// </summary>
	public struct InfoCalendarEmployee
	{
		/// <summary>
		/// Identificador del Empleado
		/// </summary>
		public string IdEmployee;
		/// <summary>
		/// Identificador de Calendario
		/// </summary>
		public string IdCalendar;
	}
}
