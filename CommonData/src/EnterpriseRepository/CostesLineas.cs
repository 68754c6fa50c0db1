/*
 * One price line of a cost, with a Desde–Hasta range, a concept, a price type and a price kept as
 * text. Equality requires Desde, IdCosteConcepto and IdCoste all to match.
 */
using System;
using Shared;

namespace CommonData.EnterpriseRepository
{
	public class CostesLineas : IEquatable<CostesLineas>
	{
		public string IdCoste { get; set; }
		public string Desde { get; set; }
		public string Hasta { get; set; }
		public string IdCosteConcepto { get; set; }
		public int TipoPrecio { get; set; }
		public string Precio { get; set; }
		public bool Equals(CostesLineas y)
		{
			return Desde == y.Desde && IdCosteConcepto == y.IdCosteConcepto && IdCoste == y.IdCoste;
		}

		public override int GetHashCode()
		{
			return $"{Desde}{IdCosteConcepto}{IdCosteConcepto}".GetHashCode();
		}
	}
}
