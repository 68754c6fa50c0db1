namespace Utils
{
	/// <summary>
	/// Estructura de empleado y día para las salidas de informes
	/// </summary>
	public struct EmployeeDay
	{
		/// <summary>
		/// Identificador del Empleado
		/// </summary>
		public string IdEmployee;

		/// <summary>
		/// Fecha en formato yyyyMMdd
		/// </summary>
		public string Date;
	}
}
