/*
 * Calendar profile keyed by Codigo. Equality, hashing and ordinal ordering all use Codigo alone.
 */
using System;
using Shared;

namespace CommonData.EnterpriseRepository
{
	public class CalendarioPerfil : IEquatable<CalendarioPerfil>, IComparable<CalendarioPerfil>, IComparable
	{
		public string Descripcion { get; set; }
		public DateTime PrimerDia { get; set; }
		public int Metodo { get; set; }
		public string UltimoPais { get; set; }
		public string Codigo { get; set; }

		public bool Equals(CalendarioPerfil y)
		{
			return Codigo == y.Codigo;
		}

		public override int GetHashCode()
		{
			return Codigo.GetHashCode();
		}
		
		public int CompareTo(object obj)
		{
			if (!(obj is CalendarioPerfil))
			{
				throw new ArgumentException("Compared Object is not CalendarioPerfil");
			}

			return CompareTo((CalendarioPerfil)obj);
		}

		public int CompareTo(CalendarioPerfil other)
		{
			// A null Codigo compares as an empty string, so it sorts first. The comparison is
			// ordinal and case-sensitive, so "B" sorts before "a".
			return string.Compare(Codigo ?? "" , other.Codigo ?? "", StringComparison.Ordinal);
		}
	}
}
