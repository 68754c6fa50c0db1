/*
 * Calendar day entry keyed by Fecha, Publico and IdCalendario. Equality, hashing and ordering all
 * use these three fields and ignore the day type, variant, incidence, schedule and notes.
 */
using System;
using Shared;

namespace CommonData.EnterpriseRepository
{
	public class Calendario : IEquatable<Calendario>, IComparable<Calendario>, IComparable
	{
		public DateTime Fecha { get; set; }
		public int Publico { get; set; }
		public string IdTipoDia { get; set; }
		public string IdVariante { get; set; }
		public string IdIncidencia { get; set; }
		public string IdHorario { get; set; }
		public int? TipoVariante { get; set; }
		public string Observaciones { get; set; }
		public string IdCalendario { get; set; }

		public bool Equals(Calendario y)
		{
			return Fecha == y.Fecha && Publico == y.Publico && IdCalendario == y.IdCalendario;
		}

		public override int GetHashCode()
		{
			return (Fecha.ToString() + Publico + IdCalendario).GetHashCode();
		}
		
		public int CompareTo(object obj)
		{
			if (!(obj is Calendario))
			{
				throw new ArgumentException("Compared Object is not Calendario");
			}

			return CompareTo((Calendario)obj);
		}

		public int CompareTo(Calendario other)
		{
			// Builds a key of the date as yyyyMMdd, then Publico, then IdCalendario, and compares
			// it ordinally. The fixed-width date puts earlier days first, and only the date part
			// of Fecha is used here.
			return string.Compare($"{Fecha:yyyyMMdd}{Publico}{IdCalendario}", $"{other.Fecha:yyyyMMdd}{other.Publico}{other.IdCalendario}", StringComparison.Ordinal);
		}
	}
}
