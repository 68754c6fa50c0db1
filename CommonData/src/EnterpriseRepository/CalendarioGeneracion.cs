/*
 * Describes one numbered slot of a calendar's generation pattern; entries are equal and ordered by
 * position first, then calendar id, while day type and variant fields play no part.
 */
using System;

namespace CommonData.EnterpriseRepository
{
	/// <summary>
	/// One position in a calendar generation pattern.
	/// </summary>
	public class CalendarioGeneracion : IEquatable<CalendarioGeneracion>, IComparable<CalendarioGeneracion>, IComparable
	{
		public int Posicion { get; set; }
		public string IdTipoDia { get; set; }
		public string IdVariante { get; set; }
		public int TipoVariante { get; set; }
		public string IdCalendario { get; set; }

		public bool Equals(CalendarioGeneracion y)
		{
			return Posicion == y.Posicion && IdCalendario == y.IdCalendario;
		}

		public override int GetHashCode()
		{
			// Joins position and id as text, so equal entries hash alike.
			return $"{Posicion}{IdCalendario}".GetHashCode();
		}
		
		public int CompareTo(object obj)
		{
			if (!(obj is CalendarioGeneracion))
			{
				throw new ArgumentException("Compared Object is not CalendarioGeneracion");
			}

			return CompareTo((CalendarioGeneracion)obj);
		}

		public int CompareTo(CalendarioGeneracion other)
		{
			// Position is compared as a number, then the calendar id as text.
			int cmp = Posicion.CompareTo(other.Posicion);
			// The ordinal compare puts a null calendar id before any other id.
			return cmp != 0 ? cmp : string.Compare(IdCalendario, other.IdCalendario, StringComparison.Ordinal);
		}
	}
}
