/*
 * Company row with a code, a description, labels for centre and location, and a BorrarFichajes
 * flag.
 */
using System;

namespace CommonData.LiteRepository
{
	public class LiteEmpresas : IEquatable<LiteEmpresas>
	{
		public string Codigo { get; set; }
		public string Descripcion { get; set; }
		public string EtiquetaCentro { get; set; }
		public string EtiquetaUbicacion { get; set; }
		public bool BorrarFichajes { get; set; }

		public bool Equals(LiteEmpresas other)
		{
			throw new NotImplementedException();
		}
	}
}
