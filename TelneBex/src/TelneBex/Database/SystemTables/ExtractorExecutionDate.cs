/*
 * Declares the TAREAS_FECHAS system table: one row per text code of up to 255 characters, holding
 * a Fecha and a Hora, all from version 1.19. Fecha and Hora are stored as 8- and 6-character text
 * rather than as date or time types. The table belongs to the System group and has no default
 * rows.
 */
using BD;
using System.Windows.Forms;

namespace TelneBex.Database.SystemTables
{
    internal class ExtractorExecutionDate : DbTable
    {

        public ExtractorExecutionDate()
            : base()
        {
            m_columns = new System.Collections.Generic.List<BD.DBColumn>();
            m_tableName = "TAREAS_FECHAS";
            AddDefaultColumns();
        }

        // Columnas por defecto
        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn()
            {
                Name = "Codigo",
                DataType = DbType.Text,
                Length = 255,
                Version = 1.19,
                IsPrimaryKey = true
            });

            AddColumn(new DBColumn()
            {
                Name = "Fecha",
                DataType = DbType.Text,
                Length = 8,
                Version = 1.19
            });

            AddColumn(new DBColumn()
            {
                Name = "Hora",
                DataType = DbType.Text,
                Length = 6,
                Version = 1.19
            });
        }
        
        public override DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.System;
            }
        }
    }   
}
