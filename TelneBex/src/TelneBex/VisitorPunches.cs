/*
 * Defines the VISITANTES_FICHAJES table of visitor punches, one row per visitor, date and time.
 */
using BD;
using System.Collections.Generic;
using NorreTra;

namespace TelneBex
{
    public class VisitorPunches : DbTable
    {    
        public VisitorPunches()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "VISITANTES_FICHAJES";

            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "IdVisitante", DataType = BD.DbType.CUSTOM_STRING, Length = 15, Version = Version.Version_1_0, IsPrimaryKey = true });
            // Fecha and Hora are 8- and 6-character strings that form the key with IdVisitante, so
            // a visitor cannot have two punches at the same date and time.
            AddColumn(new DBColumn { Name = "Fecha", DataType = BD.DbType.CUSTOM_STRING, Length = 8, IsPrimaryKey = true, Version = Version.Version_1_0 });
            AddColumn(new DBColumn { Name = "Hora", DataType = BD.DbType.CUSTOM_STRING, Length = 6, IsPrimaryKey = true, Version = Version.Version_1_0 });
            // Four characters, the width of Codigo in INCIDENCIAS; unlike the three columns below,
            // it is not marked not null.
            AddColumn(new DBColumn { Name = "IdIncidencia", DataType = BD.DbType.CUSTOM_STRING, Length = 4, Version = Version.Version_1_0 });
            // Three characters, the same width as IdTerminal in TERMINALES_A_ZONAS and
            // VISITANTES_ACCESOS.
            AddColumn(new DBColumn { Name = "IdTerminal", DataType = BD.DbType.CUSTOM_STRING, Length = 3, IsNotNull = true, Version = Version.Version_1_0 });
            // Ten characters, the same width as Tarjeta in VISITANTES.
            AddColumn(new DBColumn { Name = "Tarjeta", DataType = BD.DbType.CUSTOM_STRING, Length = 10, IsNotNull = true, Version = Version.Version_1_0 });
            AddColumn(new DBColumn { Name = "Denegado", DataType = BD.DbType.CUSTOM_INT, Length = 1, IsNotNull = true, Version = Version.Version_1_0 });
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.ENTERPRISE; }
        }
    }
}
