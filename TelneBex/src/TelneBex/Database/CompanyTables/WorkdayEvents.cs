/*
 * Defines the HORARIO_INCIDENCIAS table, which links a workday to the events it updates and
 * controls, with time and limit settings. The constructor registers the 1.0 columns first and the
 * 1.3.5 redefinitions second, although the regions appear in the reverse order. In 1.3.5 the key
 * moves from IdIncidenciaActualizar to IdIncidenciaControlar, which also becomes required.
 */
using BD;
using System.Collections.Generic;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class WorkdayEvents : DbTable
    {
        public WorkdayEvents()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "HORARIO_INCIDENCIAS";

           AddDefaultColumns();
           AddColumns1_35();
        }

        #region Column Definition
        #region Other Versions

        private void AddColumns1_35()
        {
            // Redeclared without the primary-key flag it carried in 1.0.
            AddColumn(new DBColumn { Name = "IdIncidenciaActualizar", DataType = BD.DbType.CUSTOM_STRING, Length = 4, Version = Version.Version_1_3_5, SubtitutedField = "IdIncidenciaActualizar", SubtitutedTable = m_tableName });
            // Now part of the key and not null; in 1.0 this column was neither.
            AddColumn(new DBColumn { Name = "IdIncidenciaControlar", DataType = BD.DbType.CUSTOM_STRING, Length = 4, Version = Version.Version_1_3_5, IsPrimaryKey = true, IsNotNull = true, SubtitutedField = "IdIncidenciaControlar", SubtitutedTable = m_tableName });
        }

        #endregion

        #region Default Columns

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "IdHorario", DataType = BD.DbType.CUSTOM_STRING, Length = 4, Version = Version.Version_1_0, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "IdIncidenciaActualizar", DataType = BD.DbType.CUSTOM_STRING, Length = 4, Version = Version.Version_1_0, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = Version.Version_1_3_5 });
            AddColumn(new DBColumn { Name = "Tiempo", DataType = BD.DbType.CUSTOM_STRING, Length = 4, Version = Version.Version_1_0 });
            // Maximo is part of the key, so the same IdHorario and event can hold one row per
            // Maximo value.
            AddColumn(new DBColumn { Name = "Maximo", DataType = BD.DbType.CUSTOM_INT, Length = 1, Version = Version.Version_1_0, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "IdIncidenciaControlar", DataType = BD.DbType.CUSTOM_STRING, Length = 4, Version = Version.Version_1_0, IsObsolete = true, ObsoletedInVersion = Version.Version_1_3_5 });
            AddColumn(new DBColumn { Name = "TiempoReal", DataType = BD.DbType.CUSTOM_INT, Length = 1, Version = Version.Version_1_0 });
            AddColumn(new DBColumn { Name = "ForzarMinimo", DataType = BD.DbType.CUSTOM_INT, Length = 1, Version = Version.Version_1_0 });
        }

        #endregion
        #endregion

        #region Static methods

        #endregion

        #region Internal Class

        #endregion

        public override DbGroup DatabaseGroup
        {
            // Same WORKDAYS group as HORARIO_COSTES.
            get { return DbGroup.WORKDAYS; }
        }
    }
}
