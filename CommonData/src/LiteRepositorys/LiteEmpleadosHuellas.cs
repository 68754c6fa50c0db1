/*
 * Fingerprint entry for an employee: finger number Dedo, the string Cadena and the integer
 * Algoritmo.
 */
using System;

namespace CommonData.LiteRepositorys
{
	public class LiteEmpleadosHuellas : IEquatable<LiteEmpleadosHuellas>
	{
		public string IdEmpleado { get; set; }
		public int Dedo { get; set; }
		public string Cadena { get; set; }
		public int Algoritmo { get; set; }

		public bool Equals(LiteEmpleadosHuellas other)
		{
			throw new NotImplementedException();
		}
	}
}
