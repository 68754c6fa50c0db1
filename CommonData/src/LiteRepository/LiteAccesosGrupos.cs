/*
 * Access group on a terminal that refers to up to three time bands through IdFranja1 to IdFranja3.
 * Equality compares Codigo only.
 */
using System;

namespace CommonData.LiteRepository
{
	public class LiteAccesosGrupos : IEquatable<LiteAccesosGrupos>
	{
		public string Codigo { get; set; }
		public string IdTerminal { get; set; }
		public string Descripcion { get; set; }
		public string IdFranja1 { get; set; }
		public string IdFranja2 { get; set; }
		public string IdFranja3 { get; set; }
		public bool Equals(LiteAccesosGrupos other)
		{
			return Codigo == other.Codigo;
		}
	}
}
