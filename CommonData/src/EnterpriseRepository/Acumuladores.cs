/*
 * Accumulator catalogue entry keyed by Codigo alone. Equality, hashing and ordering all use only
 * Codigo, and the description plays no part in any of them.
 */
using System;
using Shared;

namespace CommonData.EnterpriseRepository
{
	public class Acumuladores : IEquatable<Acumuladores>, IComparable<Acumuladores>, IComparable
	{
		public string Codigo { get; set; }
		public string Descripcion { get; set; }
		public bool Equals(Acumuladores other) => Codigo == other.Codigo;
		public override int GetHashCode() => Codigo.GetHashCode();

		public int CompareTo(object obj)
		{
			if (!(obj is Acumuladores))
			{
				throw new ArgumentException("Compared Object is not Acumuladores");
			}

			return CompareTo((Acumuladores)obj);
		}

		public int CompareTo(Acumuladores other)
		{
			// A null Codigo compares as empty, so it sorts first. The comparison is ordinal and
			// case-sensitive, so "B" sorts before "a".
			return string.Compare(Codigo ?? "" , other.Codigo ?? "", StringComparison.Ordinal);
		}
	}
}
