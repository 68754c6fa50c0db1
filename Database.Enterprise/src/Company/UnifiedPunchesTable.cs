/*
 * Defines FICHAJES_BACKUP, a flat record of clock punches. It holds the employee id and name,
 * original and current date, time and incident code, UTC offset, terminal, center, department,
 * coordinates, card and three flags. Every column comes in at 1.81 and none is a primary key, so
 * the table definition does not prevent duplicate rows. The TableConfiguration attribute registers
 * it for FileConfigurator's "archivo" group, with tableType set to this class and isPrivate true.
 */
namespace Database.Enterprise.Company
{
    using BD;
    using CommonData.CodeLenghts;
    using DB;

    [TableConfiguration(Shared.Common.SoftwareType.FileConfigurator, group: "archivo", tableType: typeof(UnifiedPunchesTable), isPrivate: true)]
    public class UnifiedPunchesTable : DbTable
    {
        /// <summary>
        /// Version applied to every column of this table.
        /// </summary>
        private const double InitialVersion = 1.81;

        public UnifiedPunchesTable(Shared.Common.SoftwareType software)
            : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();

            m_tableName = "FICHAJES_BACKUP";

            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            // IdEmpleado and IdTerminal are the only text columns that must be filled; Nombre and
            // Apellidos are explicitly nullable.
            AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.String, Length = CodeLengths.EmployeeId, CurrentVersion = InitialVersion, IsNotNull = true });
            AddColumn(new DBColumn { Name = "Nombre", DataType = DbType.String, Length = 40, CurrentVersion = InitialVersion, IsNotNull = false });
            AddColumn(new DBColumn { Name = "Apellidos", DataType = DbType.String, Length = 255, CurrentVersion = InitialVersion, IsNotNull = false });
            AddColumn(new DBColumn { Name = "Estado", DataType = DbType.Int, Length = 1, CurrentVersion = InitialVersion });
            // Original and current values are kept side by side for date, time and incident. Dates
            // are eight-character text and times six.
            AddColumn(new DBColumn { Name = "FechaOriginal", DataType = DbType.String, Length = 8, CurrentVersion = InitialVersion });
            AddColumn(new DBColumn { Name = "Fecha", DataType = DbType.String, Length = 8, CurrentVersion = InitialVersion });
            AddColumn(new DBColumn { Name = "FechaValor", DataType = DbType.String, Length = 8, CurrentVersion = InitialVersion });
            AddColumn(new DBColumn { Name = "HoraOriginal", DataType = DbType.String, Length = 6, CurrentVersion = InitialVersion });
            AddColumn(new DBColumn { Name = "Hora", DataType = DbType.String, Length = 6, CurrentVersion = InitialVersion });
            AddColumn(new DBColumn { Name = "UTC", DataType = DbType.Real, CurrentVersion = InitialVersion, IsNotNull = true, DefaultValue = 0 });
            AddColumn(new DBColumn { Name = "IdIncidenciaOriginal", DataType = DbType.String, Length = 4, CurrentVersion = InitialVersion });
            AddColumn(new DBColumn { Name = "IdIncidencia", DataType = DbType.String, Length = 4, CurrentVersion = InitialVersion });
            AddColumn(new DBColumn { Name = "IdTerminal", DataType = DbType.String, Length = 3, CurrentVersion = InitialVersion, IsNotNull = true });
            // Center and department lengths come from CodeLengths, so IdUbicacion has the same
            // length as Codigo in UBICACIONES.
            AddColumn(new DBColumn { Name = "IdCentro", DataType = DbType.String, Length = CodeLengths.CenterId, CurrentVersion = InitialVersion });
            AddColumn(new DBColumn { Name = "IdUbicacion", DataType = DbType.String, Length = CodeLengths.DepartmentId, CurrentVersion = InitialVersion });
            // Latitud and Longitud are reals that default to 0, even though a Length of 50 is also
            // given.
            AddColumn(new DBColumn { Name = "Latitud", DataType = DbType.Real, Length = 50, CurrentVersion = InitialVersion, DefaultValue = 0});
            AddColumn(new DBColumn { Name = "Longitud", DataType = DbType.Real, Length = 50, CurrentVersion = InitialVersion, DefaultValue = 0 });
            AddColumn(new DBColumn { Name = "Tarjeta", DataType = DbType.String, Length = 10, CurrentVersion = InitialVersion });
            // Virtual, Cerrado and Denegado are one-digit integer flags that default to 0.
            AddColumn(new DBColumn { Name = "Virtual", DataType = DbType.Int, Length = 1, CurrentVersion = InitialVersion, DefaultValue = 0 });
            AddColumn(new DBColumn { Name = "Cerrado", DataType = DbType.Int, Length = 1, CurrentVersion = InitialVersion, DefaultValue = 0 });
            AddColumn(new DBColumn { Name = "Denegado", DataType = DbType.Int, Length = 1, DefaultValue = 0, CurrentVersion = InitialVersion });
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.PF; }
        }
    }
}
