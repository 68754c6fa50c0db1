/*
 * Defines a cost with method and rounding settings; equality and hashing use only Codigo, so
 * entries with the same code count as one.
 */
using System;
using Shared;

namespace CommonData.EnterpriseRepository
{
	/// <summary>
	/// A cost definition. Equality uses Codigo only.
	/// </summary>
	public class Costes : IEquatable<Costes>
	{
		public string Codigo { get; set; }
		public string Descripcion { get; set; }
		public int Metodo { get; set; }
		public int Redondeo { get; set; }

		public bool Equals(Costes y)
		{
			return Codigo == y.Codigo;
		}

		public override int GetHashCode()
		{
			return Codigo.GetHashCode();
		}
	}
}
