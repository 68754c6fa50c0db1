using System;

namespace CommonData.LiteRepository
{
	/// <summary>
	/// A period in which a Lite employee has no access (table EMPLEADOS_SIN_ACCESO); an employee
	/// may have several.
	/// </summary>
	public class LiteEmpleadosSinAcceso : IEquatable<LiteEmpleadosSinAcceso>
	{
		public string IdEmpleado { get; set; }
		public DateTime Desde { get; set; }
		public DateTime Hasta { get; set; }

		public bool Equals(LiteEmpleadosSinAcceso other) =>
			other != null && IdEmpleado == other.IdEmpleado && Desde == other.Desde && Hasta == other.Hasta;

		public override bool Equals(object obj) => Equals(obj as LiteEmpleadosSinAcceso);

		public override int GetHashCode() => (IdEmpleado?.GetHashCode() ?? 0) ^ Desde.GetHashCode() ^ Hasta.GetHashCode();
	}
}
