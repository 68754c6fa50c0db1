/*
 * Cost concept definition with timing, action, minimum and weight settings. Two entries are equal,
 * and hash alike, when their Codigo matches, whatever their other values are.
 */
using System;
using Shared;

namespace CommonData.EnterpriseRepository
{
	public class CostesConceptos : IEquatable<CostesConceptos>
	{
		public string Codigo { get; set; }
		public string Descripcion { get; set; }
		public bool TiempoReal { get; set; }
		public int Tiempo { get; set; }
		public int Accion { get; set; }
		public int TiempoAccion { get; set; }
		public int Minimo { get; set; }
		public int TiempoMinimo { get; set; }
		public int Peso { get; set; }

		public bool Equals(CostesConceptos y)
		{
			return Codigo == y.Codigo;
		}

		public override int GetHashCode()
		{
			return Codigo.GetHashCode();
		}
	}
}
