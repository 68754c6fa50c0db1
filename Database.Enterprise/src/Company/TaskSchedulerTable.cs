/*
 * Defines the TAREAS_PROGRAMADAS table of scheduled tasks, which reports the TAREAS_PROGRAMADAS
 * group. The class is tagged with a TableConfiguration attribute for the STD software type. The
 * constructor passes 1.808 into AddDefaultColumns, which stamps that version on every column, so
 * all seven columns appear together.
 */
using BD;
using CommonData;
using CommonData.CodeLenghts;
using System.Collections.Generic;
using Utils;

namespace Database.Enterprise.Company
{
    [DB.TableConfiguration(Shared.Common.SoftwareType.STD, configurationType: "archivo")]
    public class TaskSchedulerTable : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.TAREAS_PROGRAMADAS; }
        }

        /// <summary>
        /// Constructor de la tabla
        /// </summary>
        public TaskSchedulerTable(Shared.Common.SoftwareType software) : base(software)
        {
            m_columns = new List<DBColumn>();
            m_tableName = "TAREAS_PROGRAMADAS";

            AddDefaultColumns(1.808);
        }

        #region Adicionar columnas

        /// <summary>
        /// Changing the version argument moves every column at once. Usuario, Intervalo, Accion,
        /// Tipo and UTC together form a five-column primary key. The same user can therefore hold
        /// several tasks that differ in any of the other four.
        /// </summary>
        private void AddDefaultColumns(double version)
        {
            AddColumn(new DBColumn
            {
                Name = "Usuario",
                DataType = DbType.BIGINT,
                CurrentVersion = version,
                IsPrimaryKey = true
            });

            AddColumn(new DBColumn
            {
                Name = "Intervalo",
                DataType = DbType.CHAR,
                Length = 256,
                CurrentVersion = version,
                IsPrimaryKey = true
            });

            AddColumn(new DBColumn
            {
                Name = "Accion",
                DataType = DbType.CHAR,
                Length = 30,
                CurrentVersion = version,
                IsPrimaryKey = true
            });

            AddColumn(new DBColumn
            {
                Name = "Tipo",
                DataType = DbType.CHAR,
                Length = 40,
                CurrentVersion = version,
                IsPrimaryKey = true
            });

            AddColumn(new DBColumn
            {
                Name = "Lenguaje",
                DataType = DbType.CHAR,
                Length = 5,
                CurrentVersion = version
            });

            // UTC is a BIT key column that must be set and defaults to 0.
            AddColumn(new DBColumn
            {
                Name = "UTC",
                DataType = DbType.BIT,
                CurrentVersion = version,
                IsPrimaryKey = true,
                IsNotNull = true,
                DefaultValue = 0
            });

            // Timestamp is fourteen characters and, like Lenguaje, stays outside the key.
            AddColumn(new DBColumn
            {
                Name = "Timestamp",
                DataType = DbType.CHAR,
                Length = 14,
                CurrentVersion = version
            });
        }

        #endregion
    }
}
