/*
 * Holds an integer Estado for the entry with Codigo on the terminal IdTerminal.
 */
using System;

namespace CommonData.LiteRepository
{
	public class LiteEmpleadosEstado : IEquatable<LiteEmpleadosEstado>
	{
		public string IdTerminal { get; set; }
		public int Estado { get; set; }
		public string Codigo { get; set; }

		public bool Equals(LiteEmpleadosEstado other)
		{
			throw new NotImplementedException();
		}
	}
}
