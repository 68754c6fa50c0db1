/*
 * Defines the TAREAS_CONFIGURACION table, which reports the TABLAS_PRINCIPALES group. The
 * constructor sets the table name and a fresh column list, then registers three columns, all
 * introduced in version 1.59.
 */
using BD;
using CommonData;
using CommonData.CodeLenghts;
using System.Collections.Generic;
using Utils;

namespace Database.Enterprise.Company
{
    public class AutomatedTasks : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.TABLAS_PRINCIPALES; }
        }

        public AutomatedTasks(Shared.Common.SoftwareType software) : base(software)
        {
            m_columns = new List<DBColumn>();
            m_tableName = "TAREAS_CONFIGURACION";

            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            // Codigo is the only primary key and is a BIGINT, so each row is identified by a
            // number rather than a padded text code.
            AddColumn(new DBColumn
            {
                Name = "Codigo",
                DataType = DbType.BIGINT,
                Length = 8,
                CurrentVersion = 1.59,
                IsPrimaryKey = true
            });

            AddColumn(new DBColumn
            {
                Name = "Nombre",
                DataType = DbType.CHAR,
                Length = 60,
                CurrentVersion = 1.59
            });

            AddColumn(new DBColumn
            {
                Name = "Tipo",
                DataType = DbType.CHAR,
                Length = 2,
                CurrentVersion = 1.59
            });
        }
    }
}
