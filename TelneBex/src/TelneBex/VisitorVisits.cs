/*
 * Defines the VISITANTES_VISITAS table of visits, each with a visitor, a date range, and a
 * description and warnings stored as blobs.
 */
using BD;
using System.Collections.Generic;
using NorreTra;

namespace TelneBex
{
    public class VisitorVisits : DbTable
    {   
        public VisitorVisits()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "VISITANTES_VISITAS";

            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            // A 64-character key, the same width as VisitaCargada in VISITANTES and Id in
            // VISITANTES_ACCESOS.
            AddColumn(new DBColumn { Name = "Id",           DataType = BD.DbType.CUSTOM_STRING, Length = 64, Version = Version.Version_1_0, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "IdVisitante",  DataType = BD.DbType.CUSTOM_STRING, Length = 15, Version = Version.Version_1_0 });
            // FechaDesde and FechaHasta are 8-character strings, not date types.
            AddColumn(new DBColumn { Name = "FechaDesde",   DataType = BD.DbType.CUSTOM_STRING, Length = 8, Version = Version.Version_1_0 });
            AddColumn(new DBColumn { Name = "FechaHasta",   DataType = BD.DbType.CUSTOM_STRING, Length = 8, Version = Version.Version_1_0 });
            // Descripcion and Advertencias are blobs of length 2000 rather than bounded strings.
            AddColumn(new DBColumn { Name = "Descripcion",  DataType = BD.DbType.CUSTOM_BLOB,   Length = 2000, Version = Version.Version_1_0 });
            AddColumn(new DBColumn { Name = "Advertencias", DataType = BD.DbType.CUSTOM_BLOB,   Length = 2000, Version = Version.Version_1_0 });
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.ENTERPRISE; }
        }
    }
}
