/*
 * Describes the BIOMETRIAS_ESTADO table for the BD group as a list of column definitions, each
 * tagged with the version in which it appears. The constructor first adds the base columns at
 * version 1.806 and then a second Algoritmo definition at 1.81. The first Algoritmo is a plain
 * not-null column marked obsolete in 1.81. The second joins the primary key, so from that version
 * the key covers employee, terminal, type, number, index and algorithm.
 */
namespace Database.Enterprise.Company
{
    using BD;
    using CommonData.CodeLenghts;

    public class BiometryStateTable : DbTable
    {
        /// <summary>
        /// Version given to every column that the constructor adds through AddDefaultColumns.
        /// </summary>
        private const double InitialVersion = 1.806;

        public BiometryStateTable(Shared.Common.SoftwareType software)
            : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();

            m_tableName = "BIOMETRIAS_ESTADO";

            // Runs before AddColumns1_810, so the obsolete Algoritmo entry is in m_columns ahead
            // of its key replacement.
            AddDefaultColumns(InitialVersion);

            AddColumns1_810();
        }

        private void AddDefaultColumns(double version = 1)
        {
            AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.String, Length = CodeLengths.EmployeeId, IsNotNull = true, IsPrimaryKey = true, CurrentVersion = version });
            AddColumn(new DBColumn { Name = "IdTerminal", DataType = DbType.String, Length = 3, CurrentVersion = version, IsNotNull = true, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "Tipo", DataType = DbType.Int, Length = 2, IsPrimaryKey = true, IsNotNull = true, CurrentVersion = version });
            AddColumn(new DBColumn { Name = "Numero", DataType = DbType.Int, Length = 2, IsPrimaryKey = true, IsNotNull = true, CurrentVersion = version });
            // Indice is part of the key but defaults to 0 when no value is given.
            AddColumn(new DBColumn { Name = "Indice", DataType = DbType.Int, Length = 2, IsPrimaryKey = true, IsNotNull = true, DefaultValue = 0, CurrentVersion = version });
            AddColumn(new DBColumn { Name = "Algoritmo", DataType = DbType.String, Length = 18, IsNotNull = true, CurrentVersion = version, IsObsolete = true, ObsoletedInVersion = 1.81 });
            AddColumn(new DBColumn { Name = "Estado", DataType = DbType.Int, Length = 1, DefaultValue = 1, CurrentVersion = version });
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
