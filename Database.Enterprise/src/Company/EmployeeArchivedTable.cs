/*
 * Describes the EMPLEADOS_ARCHIVADOS table in the General group. AddDefaultColumns creates every
 * column at InitialVersion, keyed on the required IdEmpleado, with Nombre and Fecha also required.
 * AddColumns1_812 then follows with a Serial IdPeticion that takes over from the 32-character text
 * IdPeticion, which is marked obsolete at 1.812. The constructor calls the two methods in version
 * order.
 */
using BD;
using CommonData.CodeLenghts;
using Shared.Common;

namespace Database.Enterprise.Company
{
	/// <summary>
	/// ARCHIVO DE APLICACIÓN
	/// Tabla de trabajadores archivados, es decir, los empleados que a pesar de estar dados de baja para trabajar,
	/// están dados de alta para acceder a la aplicación
	/// </summary>
	public class EmployeeArchivedTable : DbTable
	{
		/// <summary>
		/// Shared creation version for every column in AddDefaultColumns; the Serial IdPeticion
		/// uses its own literal 1.812.
		/// </summary>
		private const double InitialVersion = 1.81;

		/// <summary>
		/// Constructor
		/// </summary>
		public EmployeeArchivedTable(SoftwareType software)
			: base(software)
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();
			m_tableName = "EMPLEADOS_ARCHIVADOS";
			// Runs before AddColumns1_812 so the text IdPeticion is registered ahead of its Serial
			// replacement.
			AddDefaultColumns();

			AddColumns1_812();
		}

		private void AddDefaultColumns ()
		{
			AddColumn(new DBColumn
				          {
						  Name = "IdEmpleado",
						  DataType = DbType.Text,
						  Length = CodeLengths.EmployeeId,
						  CurrentVersion = InitialVersion,
						  IsNotNull = true,
						  IsPrimaryKey = true
					  });
			AddColumn(new DBColumn
				          {
						  Name = "Nombre",
						  DataType = DbType.Text,
						  Length = 40,
						  CurrentVersion = InitialVersion,
						  IsNotNull = true
					  });
			AddColumn(new DBColumn
				          {
						  Name = "Apellidos",
						  DataType = DbType.Text,
						  Length = 255,
						  CurrentVersion = InitialVersion,
						  IsNotNull = false
					  });
			AddColumn(new DBColumn
				          {
						  Name = "IdCentro",
						  DataType = DbType.Text,
						  Length = CodeLengths.CenterId,
						  CurrentVersion = InitialVersion
					  });
			AddColumn(new DBColumn
				          {
						  Name = "IdCalendario",
						  DataType = DbType.Text,
						  Length = CodeLengths.CalendarId,
						  CurrentVersion = InitialVersion
					  });
			AddColumn(new DBColumn
				          {
						  Name = "IdPerfil",
						  DataType = DbType.Text,
						  Length = CodeLengths.ProfileId,
						  CurrentVersion = InitialVersion
					  });
			// IdHorario and IdResponsable use a literal length of 9 rather than a CodeLengths
			// value.
			AddColumn(new DBColumn {Name = "IdHorario", DataType = DbType.Text, Length = 9, CurrentVersion = InitialVersion});
			AddColumn(new DBColumn {Name = "IdResponsable", DataType = DbType.Text, Length = 9, CurrentVersion = InitialVersion});
			AddColumn(new DBColumn
				          {
						  Name = "Fecha",
						  DataType = DbType.Text,
						  Length = 8,
						  CurrentVersion = InitialVersion,
						  IsNotNull = true
					  });
			// The text form of IdPeticion is still added so the column's history stays in the
			// list. It is obsolete at 1.812, where AddColumns1_812 re-adds the name as Serial with
			// no length.
			AddColumn(new DBColumn
				          {
						  Name = "IdPeticion",
						  DataType = DbType.Text,
						  Length = 32,
						  CurrentVersion = InitialVersion,
						  IsObsolete = true,
						  ObsoletedInVersion = 1.812
					  });
			// The length comes from CodeLengths.DepartmentId, and the column accepts null.
			AddColumn(new DBColumn
				          {
						  Name = "IdUbicacion",
						  DataType = DbType.Text,
						  Length = CodeLengths.DepartmentId,
						  CurrentVersion = InitialVersion,
						  IsNotNull = false
					  });
		}

		private void AddColumns1_812()
		{
			AddColumn(new DBColumn
				          {
						  Name = "IdPeticion",
						  DataType = DbType.Serial,
						  CurrentVersion = 1.812
					  });
		}

		#region Overrides of DbTable

		public override DbGroup DatabaseGroup
		{
			get { return DbGroup.General; }
		}

		#endregion
	}
}
