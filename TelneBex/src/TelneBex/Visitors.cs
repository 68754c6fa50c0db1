/*
 * Defines the VISITANTES table of visitor records: code, card, name, surnames, two phone columns,
 * an IdReponsable code and a VisitaCargada id.
 */
using BD;
using System.Collections.Generic;
using NorreTra;

namespace TelneBex
{
    public class Visitors : DbTable
    {   
        public Visitors()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "VISITANTES";

            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            // Codigo is not part of the key, and nothing here declares it unique.
            AddColumn(new DBColumn { Name = "Codigo", DataType = BD.DbType.CUSTOM_STRING, Length = 5, Version = Version.Version_1_0 });
            AddColumn(new DBColumn { Name = "Tarjeta", DataType = BD.DbType.CUSTOM_STRING, Length = 10, Version = Version.Version_1_0 });
            AddColumn(new DBColumn { Name = "Nombre", DataType = BD.DbType.CUSTOM_STRING, Length = 40, Version = Version.Version_1_0 });
            AddColumn(new DBColumn { Name = "Apellidos", DataType = BD.DbType.CUSTOM_STRING, Length = 60, Version = Version.Version_1_0 });
            AddColumn(new DBColumn { Name = "Telefono", DataType = BD.DbType.CUSTOM_STRING, Length = 15, Version = Version.Version_1_0 });
            AddColumn(new DBColumn { Name = "Movil", DataType = BD.DbType.CUSTOM_STRING, Length = 15, Version = Version.Version_1_0 });
            // NIF is the only key column; its 15-character width matches IdVisitante in the other
            // visitor tables.
            AddColumn(new DBColumn { Name = "NIF", DataType = BD.DbType.CUSTOM_STRING, Length = 15, Version = Version.Version_1_0, IsPrimaryKey = true });
            // Five characters, the same width as Codigo.
            AddColumn(new DBColumn { Name = "IdReponsable", DataType = BD.DbType.CUSTOM_STRING, Length = 5, Version = Version.Version_1_0 });
            // 64 characters, the width of Id in VISITANTES_VISITAS.
            AddColumn(new DBColumn { Name = "VisitaCargada", DataType = BD.DbType.CUSTOM_STRING, Length = 64, Version = Version.Version_1_0 });            
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.ENTERPRISE; }
        }
    }
}
