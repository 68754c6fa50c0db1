/*
 * Variant applied to a calendar from FechaInicio to FechaFin. Equality and hashing use only
 * FechaInicio and IdCalendario, so IdVariante, TipoVariante and FechaFin do not tell entries
 * apart.
 */
using System;

namespace CommonData.EnterpriseRepository
{
	public class CalendarioVariantes : IEquatable<CalendarioVariantes>
	{
		public DateTime FechaInicio { get; set; }
		public DateTime FechaFin { get; set; }
		public string IdVariante { get; set; }
		public int TipoVariante { get; set; }
		public string IdCalendario { get; set; }

		public bool Equals(CalendarioVariantes y)
		{
			return FechaInicio == y.FechaInicio && IdCalendario == y.IdCalendario;
		}

		public override int GetHashCode()
		{
			return $"{FechaInicio}{IdCalendario}".GetHashCode();
		}
	}
}
