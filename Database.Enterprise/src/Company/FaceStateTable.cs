/*
 * Defines CARAS_ESTADO, which holds a state per employee, terminal and face, with Estado
 * defaulting to 1. All columns come in at 1.809, and the table is flagged obsolete at 1.81. Unlike
 * the face and fingerprint tables, it has no data-copy hook.
 */
namespace Database.Enterprise.Company
{
    using BD;
    using CommonData.CodeLenghts;

    public class FaceStateTable : DbTable
    {
        public FaceStateTable(Shared.Common.SoftwareType software)
            : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();

            m_tableName = "CARAS_ESTADO";

            AddDefaultColumns();

            DeleteTable1_810();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.String, Length = CodeLengths.EmployeeId, CurrentVersion = 1.809, IsNotNull = true, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "IdTerminal", DataType = DbType.String, Length = 3, CurrentVersion = 1.809, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "IdCara", DataType = DbType.String, Length = 3, CurrentVersion = 1.809, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "Estado", DataType = DbType.Int, Length = 1, DefaultValue = 1, CurrentVersion = 1.809 });
        }

        /// <summary>
        /// Sets only the obsolete flag and version, with no BeforeUpdateMethod, so existing state
        /// rows are not carried anywhere.
        /// </summary>
        private void DeleteTable1_810()
        {
            m_IsObsolete = true;
            m_ObsoletedInVersion = 1.81;
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.BD; }
        }
    }
}
