/*
 * Declares the schema of the HORARIO_INCIDENCIAS table. The 1.000 definitions of
 * IdIncidenciaActualizar and IdIncidenciaControlar become obsolete at 1.35 and are redeclared at
 * that version, each naming itself as the substituted field in the same table. The primary key
 * changes with this step: at 1.000 IdIncidenciaActualizar is part of the key, and from 1.35
 * IdIncidenciaControlar takes its place and becomes NOT NULL.
 */
using System.Collections.Generic;
using BD;
using DB.Clases;
using Shared.Common;

namespace Database.Enterprise.Company
{
    public class WorkdayEvents : DbTable
    {
        public WorkdayEvents(SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            m_tableName = "HORARIO_INCIDENCIAS";
            AddDefaultColumns();
            AddColumns1_35();
        }

        private void AddColumns1_35()
        {
            // From 1.35, IdIncidenciaActualizar keeps its type and length but is no longer part of
            // the key.
            AddColumn(new DBColumn { Name = "IdIncidenciaActualizar", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.35, SubtitutedField = "IdIncidenciaActualizar", SubtitutedTable = m_tableName });
            // From 1.35 the key is IdHorario, Maximo and IdIncidenciaControlar. The column is NOT
            // NULL because it is now part of the key.
            AddColumn(new DBColumn { Name = "IdIncidenciaControlar", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.35, IsPrimaryKey = true, IsNotNull = true, SubtitutedField = "IdIncidenciaControlar", SubtitutedTable = m_tableName });
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "IdHorario", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "IdIncidenciaActualizar", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.35 });
            AddColumn(new DBColumn { Name = "Tiempo", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000 });
            // Maximo belongs to the primary key in every version defined here.
            AddColumn(new DBColumn { Name = "Maximo", DataType = DbType.NUMERIC, Length = 1, CurrentVersion = 1.000, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "IdIncidenciaControlar", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000, IsObsolete = true, ObsoletedInVersion = 1.35 });
            AddColumn(new DBColumn { Name = "TiempoReal", DataType = DbType.NUMERIC, Length = 1, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "ForzarMinimo", DataType = DbType.NUMERIC, Length = 1, CurrentVersion = 1.000 });
        }

        public override DbGroup DatabaseGroup => DbGroup.WorkdayTable;
    }
}
