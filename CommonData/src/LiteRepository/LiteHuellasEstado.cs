/*
 * Holds an integer Estado for one fingerprint, named by IdHuella and IdEmpleado, on the terminal
 * IdTerminal.
 */
using System;

namespace CommonData.LiteRepository
{
	public class LiteHuellasEstado : IEquatable<LiteHuellasEstado>
	{
		public string IdTerminal { get; set; }
		public int Estado { get; set; }
		public string IdEmpleado { get; set; }
		public string IdHuella { get; set; }

		public bool Equals(LiteHuellasEstado other)
		{
			throw new NotImplementedException();
		}
	}
}
