/*
 * Defines LISTADOS_EMAIL, which links a task id to a report id through a composite key and stores
 * an output format for each pair. All three columns appear at version 1.771.
 */
namespace Database.Enterprise.Company
{
    using BD;
    public class EmailReportsTable : DbTable
    {
        public EmailReportsTable(Shared.Common.SoftwareType software)
            : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();

            m_tableName = "LISTADOS_EMAIL";

            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "IdTarea", DataType = DbType.BigInt, Length = 8, CurrentVersion = 1.771, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "Reporte", DataType = DbType.BigInt, Length = 8, CurrentVersion = 1.771, IsPrimaryKey = true });
            // Formato is given no Length, unlike the two BigInt key columns.
            AddColumn(new DBColumn { Name = "Formato", DataType = DbType.Int, CurrentVersion = 1.771 } );
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.RP; }
        }
    }
}
