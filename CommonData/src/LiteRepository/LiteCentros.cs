/*
 * Centre row with a code and a description. Two rows are equal when their Codigo values match.
 */
using System;

namespace CommonData.LiteRepository
{
	public class LiteCentros : IEquatable<LiteCentros>
	{
		public string Codigo { get; set; }
		public string Descripcion { get; set; }

		public bool Equals(LiteCentros other)
		{
			return Codigo == other.Codigo;
		}
	}
}
