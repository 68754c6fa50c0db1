/*
 * Links an employee to a group. The pair IdEmpleado and IdGrupo is the identity used for equality,
 * hashing and ordering.
 */
using System;
using Shared;

namespace CommonData.EnterpriseRepository
{
	public class EmpleadosGrupos : IEquatable<EmpleadosGrupos>, IComparable<EmpleadosGrupos>, IComparable
	{
		public string IdEmpleado { get; set; }
		public string IdGrupo { get; set; }
		public bool Equals(EmpleadosGrupos other) => IdEmpleado == other.IdEmpleado && IdGrupo == other.IdGrupo;
		public override int GetHashCode() => (IdEmpleado + IdGrupo).GetHashCode();

		public int CompareTo(object obj)
		{
			if (!(obj is EmpleadosGrupos))
			{
				throw new ArgumentException("Compared Object is not EmpleadosGrupos");
			}

			return CompareTo((EmpleadosGrupos)obj);
		}

		public int CompareTo(EmpleadosGrupos other)
		{
			// Each id is left-aligned and space-padded to three characters, then the keys are
			// compared ordinally. For example, "1","B" gives "1  B  " and "12","A" gives "12 A  ".
			// At the second character a space is lower than '2', so the first pair sorts first.
			return string.Compare($"{IdEmpleado,-3}" + $"{IdGrupo,-3}", $"{other.IdEmpleado,-3}" + $"{other.IdGrupo,-3}", StringComparison.Ordinal);
		}
	}
}
