/*
 * Clock-in record with employee, date, time of day as a TimeSpan, incidence, terminal, card,
 * location and centre. It also holds a denied flag, an integer movement and a type string.
 */
using System;

namespace CommonData.LiteRepository
{
	public class LiteFichajes : IEquatable<LiteFichajes>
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
		public string TipoFichaje { get; set; }

		public bool Equals(LiteFichajes other)
		{
			throw new NotImplementedException();
		}
	}
}
