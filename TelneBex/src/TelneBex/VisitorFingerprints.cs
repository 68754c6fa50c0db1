/*
 * Defines the VISITANTES_HUELLAS table, one stored record per visitor and finger.
 */
using BD;
using System.Collections.Generic;
using NorreTra;

namespace TelneBex
{
    public class VisitorFingerprints : DbTable
    {    
        public VisitorFingerprints()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "VISITANTES_HUELLAS";

            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "IdVisitante", DataType = BD.DbType.CUSTOM_STRING,  Length = 15, Version = Version.Version_1_0, IsPrimaryKey = true });
            // Forms the key together with IdVisitante, so a visitor has at most one row per Dedo
            // value.
            AddColumn(new DBColumn { Name = "Dedo",        DataType = BD.DbType.CUSTOM_INT,     Length = 1, Version = Version.Version_1_0, IsPrimaryKey = true });
            // A blob of length 2000 holding the stored data for that visitor and finger.
            AddColumn(new DBColumn { Name = "Cadena",      DataType = BD.DbType.CUSTOM_BLOB,    Length = 2000, Version = Version.Version_1_0 });            
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.ENTERPRISE; }
        }
    }
}
