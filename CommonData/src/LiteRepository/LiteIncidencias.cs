/*
 * Incidence row with a code, a description, an Apertura flag, an integer type and a Valorada flag.
 */
using System;

namespace CommonData.LiteRepository
{
	public class LiteIncidencias : IEquatable<LiteIncidencias>
	{
		public string Codigo { get; set; }
		public string Descripcion { get; set; }
		public bool Apertura { get; set; }
		public int TipoIncidencia { get; set; }
		public bool Valorada { get; set; }
		public bool Equals(LiteIncidencias other)
		{
			throw new NotImplementedException();
		}
	}
}
