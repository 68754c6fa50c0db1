/*
 * Describes the CENTROS table as a list of versioned columns, grouped by the schema version that
 * adds them. The constructor creates the column list and sets the table name before any AddColumn
 * call, because AddColumns1_784 reads m_tableName.
 */
using BD;

using CommonData.CodeLenghts;

namespace Database.Enterprise.Company
{
    public class Centres : DbTable
    {
        public Centres()
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "CENTROS";
            
            AddDefaultColumns();
            AddColumns1_784();
        }

        private void AddDefaultColumns()
        {
            // The version 1 key column is kept but flagged obsolete from 1.784, when the
            // definition below takes its place.
            AddColumn(new DBColumn{Name="Codigo", DataType=DbType.String, Length = CodeLengths.CenterId, Version=1, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.784D});
            AddColumn(new DBColumn{Name="Descripcion", DataType=DbType.String, Length=50, Version=1});
        }

        private void AddColumns1_784()
        {
            AddColumn(new DBColumn{ Name = "Codigo", DataType = DbType.String, Length = CodeLengths.CenterId, Version = 1.784, IsPrimaryKey = true, SubtitutedField = "Codigo", SubtitutedTable = m_tableName, AfterUpdateMethod = UpdateCentreCode});
        }

        private bool UpdateCentreCode(string companyId, IDB transaction)
        {
            // Passes the column name, CodeLengths.CenterId, the company and the open transaction
            // to LPADColumn and returns its result.
            return LPADColumn("Codigo", CodeLengths.CenterId, companyId, transaction);
	    }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.Company; }
        }
    }
}
