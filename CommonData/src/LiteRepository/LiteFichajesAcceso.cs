/*
 * Access event record with the same fields as the clock-in record except TipoFichaje. The date and
 * the time of day are kept apart in Fecha and in Hora, a TimeSpan.
 */
using System;

namespace CommonData.LiteRepository
{
	public class LiteFichajesAcceso : IEquatable<LiteFichajesAcceso>
	{
		public string IdEmpleado { get; set; }

		public DateTime Fecha { get; set; }

		public TimeSpan Hora { get; set; }

		public string IdIncidencia { get; set; }
		public string IdTerminal { get; set; }
		public string Tarjeta { get; set; }
		public string IdUbicacion { get; set; }
		public string IdCentro { get; set; }
		public bool Denegado { get; set; }
		public int Movimiento { get; set; }

		public bool Equals(LiteFichajesAcceso other)
		{
			throw new NotImplementedException();
		}
	}
}
