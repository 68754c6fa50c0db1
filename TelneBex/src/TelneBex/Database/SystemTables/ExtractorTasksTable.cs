/*
 * Defines EXTRACTOR_TAREAS in the Extractor group, keyed by an integer Codigo, with a one-digit
 * Activo column that defaults to 0; EnterpriseDbManager registers it among its system tables.
 */
using System.Collections.Generic;

using BD;

namespace TelneBex.Database.SystemTables
{
    public class ExtractorTasksTable : BD.DbTable
    {
        public ExtractorTasksTable()
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "EXTRACTOR_TAREAS";

            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            this.AddColumn(new DBColumn
            {
                Name = "Codigo",
                DataType = DbType.Integer,
                Length = 3,
                Version = ExtractorTaskVersions.TABLA_INICIAL,
                IsPrimaryKey = true
            });

            // Activo carries a declared default of 0, the only default in this table.
            this.AddColumn(new DBColumn
            {
                Name = "Activo",
                DataType = DbType.Numeric,
                Length = 1,
                Version = ExtractorTaskVersions.TABLA_INICIAL,
                DefaultValue = 0
            });
        }

        public override BD.DbGroup DatabaseGroup
        {
            get { return DbGroup.Extractor; }
        }
    }
}
