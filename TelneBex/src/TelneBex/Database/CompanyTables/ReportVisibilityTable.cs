/*
 * Declares the LISTADOS_VISIBILIDAD report table, which pairs a numeric configuration id with a
 * numeric user id, both present since version 1.37. The two columns together form the key, so each
 * configuration and user pair is stored at most once; the table has no default rows.
 */
using System.Collections.Generic;

using BD;

namespace TelneBex.Database.CompanyTables
{
    public class ReportVisibilityTable : DbTable
    {
        public ReportVisibilityTable()
            : base()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "LISTADOS_VISIBILIDAD";
            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn()
            {
                Name = "IdConfiguracion",
                DataType = DbType.Number,
                Length = 8,
                Version = 1.37,
                IsPrimaryKey = true
            });

            AddColumn(new DBColumn()
            {
                Name = "IdUsuario",
                DataType = DbType.Number,
                Length = 8,
                Version = 1.37,
                IsPrimaryKey = true
            });
        }

        public override DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.Reports;
            }
        }
    }
}
