/*
 * Work centre entry whose equality and hash depend only on Codigo, so entries with the same code
 * collapse into one in sets.
 */
using System;
using Shared;

namespace CommonData.EnterpriseRepository
{
	public class Centros : IEquatable<Centros>
	{
		public string Codigo { get; set; }
		public string Descripcion { get; set; }

		public bool Equals(Centros y)
		{
			return Codigo == y.Codigo;
		}

		public override int GetHashCode()
		{
			return Codigo.GetHashCode();
		}
	}
}
