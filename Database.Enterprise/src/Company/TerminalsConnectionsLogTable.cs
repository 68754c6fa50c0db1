/*
 * Logs terminal connection events in TERMINALES_CONEXIONES, with all columns added at 1.813. Code,
 * date, time, UTC offset and state together form the primary key. A terminal can therefore record
 * many entries as long as any one of those values differs.
 */
namespace Database.Enterprise.Company
{
    using BD;

    public class TerminalsConnectionsLogTable : DbTable
    {
        public TerminalsConnectionsLogTable(Shared.Common.SoftwareType software)
            : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();

            m_tableName = "TERMINALES_CONEXIONES";

            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.String, Length = 3, CurrentVersion = 1.813, IsPrimaryKey = true, IsNotNull = true });
            // Fecha is eight characters and Hora five, both stored as text rather than as date or
            // time types.
            AddColumn(new DBColumn { Name = "Fecha", DataType = DbType.String, Length = 8, CurrentVersion = 1.813, IsPrimaryKey = true, IsNotNull = true });
            AddColumn(new DBColumn { Name = "Hora", DataType = DbType.String, Length = 5, CurrentVersion = 1.813, IsPrimaryKey = true, IsNotNull = true });
            // Utc is a real that defaults to 0 and sits in the key. Estado is also a key column
            // but is not marked not-null.
            AddColumn(new DBColumn { Name = "Utc", DataType = DbType.Real, DefaultValue = 0, CurrentVersion = 1.813, IsPrimaryKey = true, IsNotNull = true });
            AddColumn(new DBColumn { Name = "Estado", DataType = DbType.String, Length = 1, CurrentVersion = 1.813, IsPrimaryKey = true });
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.TA; }
        }
    }
}
