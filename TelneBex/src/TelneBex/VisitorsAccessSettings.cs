/*
 * Defines the VISITANTES_ACCESOS table of entries that link a visitor to a terminal, with an
 * Acceso value, a type and three 2-character option codes.
 */
using BD;
using System.Collections.Generic;
using NorreTra;

namespace TelneBex
{
    public class VisitorsAccessSettings : DbTable
    {    
        public VisitorsAccessSettings()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "VISITANTES_ACCESOS";

            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            // A 64-character Id is the only key, so the same visitor and terminal pair may appear
            // in several rows.
            AddColumn(new DBColumn { Name = "Id", DataType = BD.DbType.CUSTOM_STRING, Length = 64, Version = Version.Version_1_0, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "IdVisitante", DataType = BD.DbType.CUSTOM_STRING, Length = 15, Version = Version.Version_1_0 });
            // Three characters, matching IdTerminal in TERMINALES_A_ZONAS.
            AddColumn(new DBColumn { Name = "IdTerminal", DataType = BD.DbType.CUSTOM_STRING, Length = 3, Version = Version.Version_1_0 });
            AddColumn(new DBColumn { Name = "Acceso", DataType = BD.DbType.CUSTOM_INT, Length = 1, Version = Version.Version_1_0 });
            AddColumn(new DBColumn { Name = "Tipo", DataType = BD.DbType.CUSTOM_INT, Length = 1, Version = Version.Version_1_0 });
            // Opcion1 to Opcion3 share the same 2-character string definition.
            AddColumn(new DBColumn { Name = "Opcion1", DataType = BD.DbType.CUSTOM_STRING, Length = 2, Version = Version.Version_1_0 });
            AddColumn(new DBColumn { Name = "Opcion2", DataType = BD.DbType.CUSTOM_STRING, Length = 2, Version = Version.Version_1_0 });
            AddColumn(new DBColumn { Name = "Opcion3", DataType = BD.DbType.CUSTOM_STRING, Length = 2, Version = Version.Version_1_0 });
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.ENTERPRISE; }
        }
    }
}
