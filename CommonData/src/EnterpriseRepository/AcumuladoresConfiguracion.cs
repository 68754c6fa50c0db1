/*
 * Notice settings for an accumulator, identified by the employee that raises the notice together
 * with Periodo. The other fields take no part in equality or hashing.
 */
using System;

namespace CommonData.EnterpriseRepository
{
	public class AcumuladoresConfiguracion : IEquatable<AcumuladoresConfiguracion>
	{
		public string IdEmpleadoGeneraAviso { get; set; }
		public int Periodo { get; set; }
		public string IdEmpleadoRecibeAviso { get; set; }
		public int AvisoMensual { get; set; }
		public int AvisoSemanal { get; set; }
		public int AvisoAutomatico { get; set; }
		public string MomentoEnvio { get; set; }

		public bool Equals(AcumuladoresConfiguracion y)
		{
			return IdEmpleadoGeneraAviso == y.IdEmpleadoGeneraAviso &&
			       Periodo == y.Periodo;
		}

		public override int GetHashCode()
		{
			// Joins the two key fields into one string before hashing, so "E1" with Periodo 3
			// hashes as "E13".
			return (IdEmpleadoGeneraAviso + Periodo).GetHashCode();
		}
	}
}
