/*
 * Plain data record of one employee (personal data, workplace, card, password and cut-off
 * settings), compared by its code alone.
 */
using System;

namespace CommonData.LiteRepository
{
	/// <summary>
	/// An employee as the Lite edition keeps it (table EMPLEADOS of each company).
	/// </summary>
	public class LiteEmpleados : IEquatable<LiteEmpleados>
	{
		public string Codigo { get; set; }
		public string Nombre { get; set; }
		public string Apellidos { get; set; }
		public string Alias { get; set; }
		public string DNI { get; set; }
		public DateTime Nacimiento { get; set; }
		public string Direccion { get; set; }
		public string CP { get; set; }
		public string Poblacion { get; set; }
		public string Provincia { get; set; }
		public string Telefono { get; set; }
		public string Movil { get; set; }
		public string Mail { get; set; }
		public string Foto { get; set; }
		public string IdCentro { get; set; }
		public string IdUbicacion { get; set; }
		public string Tarjeta { get; set; }
		public string Password { get; set; }
		public int Privilegios { get; set; }
		public string HoraCorte { get; set; }
		public int TipoCorte { get; set; }

		/// <summary>
		/// Identity is the code only: two records with the same Codigo are equal even if every
		/// other field differs, and two with a null Codigo are equal too. The hash follows the same
		/// rule, giving 0 for null. Codigo must not change while the object sits in a hash set or
		/// serves as a dictionary key.
		/// </summary>
		public bool Equals(LiteEmpleados other) => other != null && Codigo == other.Codigo;

		public override bool Equals(object obj) => Equals(obj as LiteEmpleados);

		public override int GetHashCode() => Codigo?.GetHashCode() ?? 0;
	}
}
