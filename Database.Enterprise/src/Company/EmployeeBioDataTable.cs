/*
 * Defines EMPLEADOS_BIOMETRIAS, which holds biometric templates per employee keyed by type, number
 * and index, and by algorithm from 1.81 on. The TableConfiguration attribute places it in the
 * "archivo" group for the FileConfigurator software type. Base columns come in at 1.805, and
 * Algoritmo starts as a plain column, is marked obsolete at 1.81 and is redefined as a key by
 * AddColumns1_810. EmployeeFingerprintTable and EmployeeFacesTable copy their rows into this table
 * as their own tables become obsolete.
 */
namespace Database.Enterprise.Company
{
    using BD;
    using CommonData.CodeLenghts;
    using DB;

    [TableConfiguration(Shared.Common.SoftwareType.FileConfigurator, group: "archivo")]
    public class EmployeeBioDataTable : DbTable
    {
        /// <summary>
        /// Version passed to AddDefaultColumns for every base column.
        /// </summary>
        private const double InitialVersion = 1.805;

        public EmployeeBioDataTable(Shared.Common.SoftwareType software)
            : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();

            m_tableName = "EMPLEADOS_BIOMETRIAS";

            AddDefaultColumns(InitialVersion);

            AddColumns1_810();
        }

        private void AddDefaultColumns(double version = 1)
        {
            AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.String, Length = CodeLengths.EmployeeId, IsNotNull = true, IsPrimaryKey = true, CurrentVersion = version });
            AddColumn(new DBColumn { Name = "Tipo", DataType = DbType.Int, Length = 2, IsPrimaryKey = true, IsNotNull = true, CurrentVersion = version });
            AddColumn(new DBColumn { Name = "Numero", DataType = DbType.Int, Length = 2, IsPrimaryKey = true, IsNotNull = true, CurrentVersion = version });
            AddColumn(new DBColumn { Name = "Indice", DataType = DbType.Int, Length = 2, IsPrimaryKey = true, IsNotNull = true, DefaultValue = 0, CurrentVersion = version });
            AddColumn(new DBColumn { Name = "Algoritmo", DataType = DbType.String, Length = 18, IsNotNull = true, CurrentVersion = version, IsObsolete = true, ObsoletedInVersion = 1.81 });
            AddColumn(new DBColumn { Name = "Formato", DataType = DbType.Int, Length = 2, IsNotNull = true, DefaultValue = 0, CurrentVersion = version });
            // Cadena holds the template as wide text of up to 2000 characters. Face photos copied
            // from EMPLEADOS_CARAS arrive here Base64-encoded.
            AddColumn(new DBColumn { Name = "Cadena", DataType = DbType.WideString, Length = 2000, IsNotNull = true, CurrentVersion = version });
            // Defaults to 0, and both copy routines in the fingerprint and face tables write 0
            // here for every row.
            AddColumn(new DBColumn { Name = "BajoCoaccion", DataType = DbType.Int, Length = 1, DefaultValue = 0, CurrentVersion = version });
        }

        private void AddColumns1_810()
        {
            AddColumn(new DBColumn { Name = "Algoritmo", DataType = DbType.String, Length = 18, IsNotNull = true, IsPrimaryKey = true, CurrentVersion = 1.81 });
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.BD; }
        }
    }
}
