/*
 * Declares the extractor tasks table. Its Codigo key changes at 1.809 from a short number to a
 * three-character string: the old column is marked obsolete, and the new one names the same field
 * of this table as its substituted source.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Data;

using BD;
using DbType = BD.DbType;
using Shared.Common;

#endregion

namespace TelneBex.Database.SystemTables {
    public class ExtractorTasksTable : DbTable {

        #region Constructor

        public ExtractorTasksTable(SoftwareType software) : base(software) {
            m_companyField = "Codigo";
            m_isSystemTable = true;
            m_columns = new List<DBColumn>();
            // The name is set before AddColumns_1809 runs, because that method reads TableName for
            // the substituted table.
            m_tableName = "EXTRACTOR_TAREAS";
            AddDefaultColumns();
            AddColumns_1809();
        }

        #endregion

        #region Override methods

        public override DbGroup DatabaseGroup { get { return DbGroup.Extractors; } }

        #endregion

        #region Private methods

        void AddDefaultColumns() {
            AddColumn(new DBColumn() {
                Name = "Codigo", DataType = DbType.Short, Length = 3, CurrentVersion = 1.0, IsPrimaryKey = true, ObsoletedInVersion = 1.809, IsObsolete = true
            });
            AddColumn(new DBColumn() {
                Name =  "Activo", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, DefaultValue = 0
            });
        }

        void AddColumns_1809() {
            AddColumn(new DBColumn() {
                Name = "Codigo", DataType = DbType.String, Length = 3, CurrentVersion = 1.809, IsPrimaryKey = true, SubtitutedField = "Codigo", SubtitutedTable = TableName
            });
        }

        #endregion
    }
}
