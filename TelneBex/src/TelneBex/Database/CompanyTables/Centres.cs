/*
 * Declares the centre table: a code and a description. At version 1.784 the Codigo key is replaced
 * with itself at the centre code length, and UpdateCentreCode then pads the existing codes through
 * LPADColumn to that same length.
 */
using System;

namespace TelneBex.Database.CompanyTables
{
	public class Centres : BD.DbTable
	{
		public Centres()
		{
			m_columns = new System.Collections.Generic.List<BD.DBColumn>();
			m_tableName = "CENTROS"; 
			
			AddDefaultColumns();
			AddColumns1_784();
		}
		
		private void AddDefaultColumns()
		{
			// The 1.0 key column, obsolete from 1.784 in favour of the definition in
			// AddColumns1_784.
			this.AddColumn(new BD.DBColumn(){Name = "Codigo", DataType=BD.DbType.Text, Length=NorreTra.CodeLengths.CenterId, Version=1.0d, IsPrimaryKey=true, IsObsolete=true, ObsoletedInVersion=1.784});
			this.AddColumn(new BD.DBColumn(){Name = "Descripcion", DataType=BD.DbType.Text, Length=50, Version=1.0d});
		}
		
		private void AddColumns1_784()
		{
			this.AddColumn(new BD.DBColumn(){Name = "Codigo", 
                            DataType=BD.DbType.Text, 
                            Length=NorreTra.CodeLengths.CenterId, 
                            Version=1.784, 
                            IsPrimaryKey=true,
                            SubtitutedField="Codigo", 
                            SubtitutedTable = m_tableName,
                            AfterUpdateMethod = new BD.UpdateMethod(UpdateCentreCode) });
		}
		
		private bool UpdateCentreCode(string companyId, BD.IDB transaction)
		{
            return LPADColumn("Codigo", NorreTra.CodeLengths.CenterId, companyId, transaction);
		}
		
		public override BD.DbGroup DatabaseGroup {
			get {
				return BD.DbGroup.Centers;
			}
		}
	}
}
