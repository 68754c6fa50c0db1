/*
 * Employee access settings for one terminal: an access flag, an integer access type, three time
 * band ids and a group id.
 */
using System;

namespace CommonData.LiteRepository
{
	public class LiteEmpleadosAcceso : IEquatable<LiteEmpleadosAcceso>
	{
		public string IdEmpleado { get; set; }
		public string IdTerminal { get; set; }
		public bool TieneAcceso { get; set; }
		public int TipoAcceso { get; set; }
		public string IdFranja1 { get; set; }
		public string IdFranja2 { get; set; }
		public string IdFranja3 { get; set; }
		public string IdGrupo { get; set; }

		public bool Equals(LiteEmpleadosAcceso other)
		{
			throw new NotImplementedException();
		}
	}
}
