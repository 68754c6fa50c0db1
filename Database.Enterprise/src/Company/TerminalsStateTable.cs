/*
 * Defines TERMINALES_ESTADO, which holds one state per terminal keyed by IdTerminal. Both columns
 * are added at 1.815, and Estado defaults to 1.
 */
namespace Database.Enterprise.Company
{
    using BD;
    using CommonData.CodeLenghts;

    public class TerminalsStateTable : DbTable
    {
        public TerminalsStateTable(Shared.Common.SoftwareType software)
            : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();

            m_tableName = "TERMINALES_ESTADO";

            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            // The key length comes from CodeLengths.DeviceId, while the other terminal tables here
            // use a literal 3.
            AddColumn(new DBColumn { Name = "IdTerminal", DataType = DbType.String, Length = CodeLengths.DeviceId, CurrentVersion = 1.815, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "Estado", DataType = DbType.Int, Length = 1, DefaultValue = 1, CurrentVersion = 1.815 });
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.TA; }
        }
    }
}
