/*
 * Incidence applied to a calendar over a date range. Equality and hashing use only FechaInicio and
 * IdCalendario, so two rows that start at the same moment on the same calendar count as one.
 */
using System;

namespace CommonData.EnterpriseRepository
{
	public class CalendarioIncidencias : IEquatable<CalendarioIncidencias>
	{
		public DateTime FechaInicio { get; set; }
		public DateTime FechaFin { get; set; }
		public string IdIncidencia { get; set; }
		public int AplicarDias { get; set; }
		public string IdCalendario { get; set; }
		public bool Equals(CalendarioIncidencias y)
		{
			return FechaInicio == y.FechaInicio && IdCalendario == y.IdCalendario;
		}

		public override int GetHashCode()
		{
			return $"{FechaInicio}{IdCalendario}".GetHashCode();
		}
	}
}
