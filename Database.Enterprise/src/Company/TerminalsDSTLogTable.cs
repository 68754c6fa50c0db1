/*
 * Records daylight-saving changes per terminal serial number in TERMINALES_HISTORICO_DST. Each row
 * holds the date and time of the change plus the old and new UTC and DST values as reals. All
 * columns are added at 1.813 and are not-null, and no column is a primary key.
 */
namespace Database.Enterprise.Company
{
    using BD;

    public class TerminalsDSTLogTable : DbTable
    {
        public TerminalsDSTLogTable(Shared.Common.SoftwareType software)
            : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();

            m_tableName = "TERMINALES_HISTORICO_DST";

            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "NumeroSerie", DataType = DbType.String, Length = 50, CurrentVersion = 1.813, IsNotNull = true });
            AddColumn(new DBColumn { Name = "Fecha", DataType = DbType.String, Length = 8, CurrentVersion = 1.813, IsNotNull = true });
            // Hora is six characters here, against five in TERMINALES_CONEXIONES.
            AddColumn(new DBColumn { Name = "Hora", DataType = DbType.String, Length = 6, CurrentVersion = 1.813, IsNotNull = true });
            AddColumn(new DBColumn { Name = "Old_UTC", DataType = DbType.Real, CurrentVersion = 1.813, IsNotNull = true });
            AddColumn(new DBColumn { Name = "Old_DST", DataType = DbType.Real, CurrentVersion = 1.813, IsNotNull = true });
            AddColumn(new DBColumn { Name = "New_UTC", DataType = DbType.Real, CurrentVersion = 1.813, IsNotNull = true });
            AddColumn(new DBColumn { Name = "New_DST", DataType = DbType.Real, CurrentVersion = 1.813, IsNotNull = true });
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.TA; }
        }
    }
}
