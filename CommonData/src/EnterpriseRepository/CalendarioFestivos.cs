/*
 * Records a holiday date per calendar; two entries match when date and calendar id agree, whatever
 * their IdTipoDia.
 */
using System;
using Shared;

namespace CommonData.EnterpriseRepository
{
	/// <summary>
	/// A holiday date in a calendar.
	/// </summary>
	public class CalendarioFestivos : IEquatable<CalendarioFestivos>
	{
		public DateTime Fecha { get; set; }
		public string IdTipoDia { get; set; }
		public string IdCalendario { get; set; }

		public bool Equals(CalendarioFestivos y)
		{
			return Fecha == y.Fecha && IdCalendario == y.IdCalendario;
		}

		public override int GetHashCode()
		{
			// Hashes the same two fields that Equals compares.
			return (Fecha.ToString() + IdCalendario).GetHashCode();
		}
	}
}
