/*
 * Describes TAREAS_FECHAS, a system table in the extractors group that keeps one last-run date and
 * time per task code. All three columns come in at 1.19.
 */
using System;
using System.Collections.Generic;
using System.Data;

using BD;
using DbType = BD.DbType;
using Shared.Common;

namespace TelneBex.Database.SystemTables {
    /// <summary>
    /// Stores the last run date and time for each extractor task code, kept in strings of 8 and 6
    /// characters.
    /// </summary>
    public class ExtractorExecutionDate : DbTable {

        /// <summary>
        /// The constructor sets the name and columns directly; no rename, old layout or Adapt hook
        /// is recorded, so the table has one layout only.
        /// </summary>
        public ExtractorExecutionDate(SoftwareType software) : base(software) {
            m_isSystemTable = true;
            m_columns = new List<DBColumn>();
            m_tableName = "TAREAS_FECHAS";
            AddDefaultColumns();
        }

        void AddDefaultColumns() {
            // Codigo alone is the primary key, so each task code holds at most one date and time
            // pair.
            AddColumn(new DBColumn() {
                Name = "Codigo", DataType = DbType.String, Length = 255, CurrentVersion = 1.19, IsPrimaryKey = true
            });
            AddColumn(new DBColumn() {
                Name = "Fecha", DataType = DbType.String, Length = 8, CurrentVersion = 1.19
            });
            AddColumn(new DBColumn() {
                Name = "Hora", DataType = DbType.String, Length = 6, CurrentVersion = 1.19
            });
        }

        public override DbGroup DatabaseGroup {
            get { return DbGroup.Extractors; }
        }
    }
}
