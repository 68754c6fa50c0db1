/*
 * Declares the schema of the PERFILES_INCIDENCIAS_LIMITES table, which is renamed to PERF_INC_LIM
 * from version 1.5. The constructor first registers the original name at 1.000 and then calls
 * ChangeName1_50, which appends the renamed entry and overwrites m_tableName. After that it builds
 * the columns: the original 1.000 set, in which IdPerfil and Publico become obsolete at 1.13, and
 * then the 1.13 addition IdHorario. IdHorario names IdPerfil as the field it replaces.
 */
using Shared.Common;
using BD;
using DB.Clases;

namespace Database.Enterprise.Company
{
    public class ProfilesEventsLimitTable : DbTable
    {
        public ProfilesEventsLimitTable(SoftwareType software) : base(software)
        {
            // ChangeName1_50 appends to this same list, so the list has to exist before that call.
            this.m_tableNames = new System.Collections.Generic.List<DBTableName>();
            m_tableName = "PERFILES_INCIDENCIAS_LIMITES";
            // Se crea la tabla 'PERFILES_INCIDENCIAS_LIMITES' del módulo de Profiles
            this.m_tableNames.Add(new DBTableName(m_tableName, 1.000, IsSystemTable, DatabaseGroup, new DBColumn[0]));

            m_ShortTableName = "PERF_INC_LIM";
            // From here on m_tableName holds "PERF_INC_LIM", so every later step sees the renamed
            // table.
            ChangeName1_50();
            
            this.m_columns = new System.Collections.Generic.List<DBColumn>();
            AddDefaultColumns();
            AddColumns1_13();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "Indice", DataType = DbType.DOUBLE, Length = 8, CurrentVersion = 1.000, IsPrimaryKey = true });
            // IdPerfil and Publico stay in the list with ObsoletedInVersion 1.13, so their
            // definitions still describe schemas older than that version.
            AddColumn(new DBColumn { Name = "IdPerfil", DataType = DbType.TEXT, Length = 5, CurrentVersion = 1.000, IsObsolete = true, ObsoletedInVersion = 1.13 });
            AddColumn(new DBColumn { Name = "Publico", DataType = DbType.NUMERIC, Length = 1, CurrentVersion = 1.000, IsObsolete = true, ObsoletedInVersion = 1.13 });
            AddColumn(new DBColumn { Name = "IdIncidencia", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "Desde", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "Hasta", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "IdTipoDia", DataType = DbType.TEXT, Length = 1, CurrentVersion = 1.000 });
        }

        private void AddColumns1_13()
        {
            // IdHorario takes over from IdPerfil at 1.13. It is one character shorter (4 versus 5)
            // and takes its table reference from base.TableName.
            AddColumn(new DBColumn { Name = "IdHorario", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.13, SubtitutedField = "IdPerfil", SubtitutedTable = base.TableName });
        }

        private void ChangeName1_50()
        {
            m_tableName = "PERF_INC_LIM";
            this.m_tableNames.Add(new DBTableName(m_tableName, 1.5, IsSystemTable, DatabaseGroup, new DBColumn[0]));
        }

        /// <summary>
        /// The same group is returned by WorkdayRoundingsTable.
        /// </summary>
        public override DbGroup DatabaseGroup => DbGroup.ProfilesEventsLimitTable;
    }
}
