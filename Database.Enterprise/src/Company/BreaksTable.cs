/*
 * Defines the INTERRUPCIONES table, which reports the HORARIOS_CALENDARIOS group. The constructor
 * sets the table name and a fresh column list, then registers every column in one pass. All
 * columns are at version 1.000, so this table has no later column changes.
 */
using BD;
using CommonData.CodeLenghts;
using System.Collections.Generic;

namespace Database.Enterprise.Company
{
    public class BreaksTable : DbTable
    {
        public BreaksTable(Shared.Common.SoftwareType software) : base(software)
        {
            m_tableName = "INTERRUPCIONES";
            m_columns = new List<DBColumn>();

            AddDefaultColumns();
        }

        #region Funciones privadas

        private void AddDefaultColumns()
        {
            // A two-character Codigo is the only primary key. None of the other columns sets a
            // not-null rule or a default.
            AddColumn(new DBColumn
            {
                Name = "Codigo", DataType = DbType.CHAR, Length = 2, CurrentVersion = 1.000,
                IsPrimaryKey = true
            });

            AddColumn(new DBColumn
            {
                Name = "Descripcion", DataType = DbType.CHAR, Length = 30, CurrentVersion = 1.000
            });

            // The remaining six columns form two identical slots, suffixed 1 and 2. Each slot is a
            // four-character start, end and Incidencia value.
            AddColumn(new DBColumn
            {
                Name = "HoraInicio1", DataType = DbType.CHAR, Length = 4, CurrentVersion = 1.000
            });

            AddColumn(new DBColumn
            {
                Name = "HoraFin1", DataType = DbType.CHAR, Length = 4, CurrentVersion = 1.000
            });

            AddColumn(new DBColumn
            {
                Name = "Incidencia1", DataType = DbType.CHAR, Length = 4, CurrentVersion = 1.000
            });

            AddColumn(new DBColumn
            {
                Name = "HoraInicio2", DataType = DbType.CHAR, Length = 4, CurrentVersion = 1.000
            });

            AddColumn(new DBColumn
            {
                Name = "HoraFin2", DataType = DbType.CHAR, Length = 4, CurrentVersion = 1.000
            });

            AddColumn(new DBColumn
            {
                Name = "Incidencia2", DataType = DbType.CHAR, Length = 4, CurrentVersion = 1.000
            });
        }

        #endregion

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.HORARIOS_CALENDARIOS; }
        }
    }
}
