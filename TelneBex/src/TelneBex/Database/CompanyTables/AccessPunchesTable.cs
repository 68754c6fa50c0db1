/*
 * Declares the access punch table as a list of versioned columns. Each column is tagged with the
 * version that adds it and, when replaced, the version that obsoletes it. The constructor
 * registers the column groups in version order. Each later group re-adds a column under the same
 * name, with SubtitutedField pointing at itself, so the column keeps its data while its length or
 * nullability changes. Some replacements carry an update method that rewrites the stored codes
 * into the new format through the transaction it is given.
 */
using System;

namespace TelneBex.Database.CompanyTables
{	
	public class AccessPunchesTable : BD.DbTable
	{
		public AccessPunchesTable()
		{
			// The list and the table name are set first because the AddColumn calls below fill the
			// list, and the replacement columns read the table name for SubtitutedTable.
			m_columns = new System.Collections.Generic.List<BD.DBColumn>();
			m_tableName = "FICHAJES_ACCESO";
			
			// Called in version order. IdUbicacion, for instance, is defined at 1.0, replaced at
			// 1.22 as nullable, then replaced at 1.784 with the department code length.
			AddDefaultColumns();
			AddColumn1_22();
			AddColumns1_641();
			this.Addcolumns1_784();
		}

		#region Columns
		private void AddDefaultColumns()
		{
			// Employee, date and time form the key. This IdEmpleado is the 1.0 definition that
			// AddColumns1_641 supersedes.
			this.AddColumn(new BD.DBColumn(){Name = "IdEmpleado", DataType=BD.DbType.Text, Length=5, Version=1.0d, IsPrimaryKey=true, ObsoletedInVersion=1.641, IsObsolete=true});
			this.AddColumn(new BD.DBColumn(){Name = "Fecha", DataType=BD.DbType.Text, Length=8, IsPrimaryKey=true, Version=1.0d});
			this.AddColumn(new BD.DBColumn(){Name = "Hora", DataType=BD.DbType.Text, Length=6, IsPrimaryKey=true, Version=1.0d});
			this.AddColumn(new BD.DBColumn(){Name = "Tarjeta", DataType=BD.DbType.Text, Length=10, Version=1.0d});
			this.AddColumn(new BD.DBColumn(){Name = "IdUbicacion", DataType=BD.DbType.Text, Length=2, IsNotNull=true, Version=1.0d, IsObsolete=true, ObsoletedInVersion = 1.22});
			this.AddColumn(new BD.DBColumn(){Name = "IdCentro", DataType=BD.DbType.Text, Length=2, IsNotNull=true, Version=1.0d, IsObsolete=true, ObsoletedInVersion = 1.22});
			this.AddColumn(new BD.DBColumn(){Name = "IdIncidencia", DataType=BD.DbType.Text, Length=4, IsNotNull=true, Version=1.0d});
			this.AddColumn(new BD.DBColumn(){Name = "IdTerminal", DataType=BD.DbType.Text, Length=3, Version=1.0d, IsNotNull=true});
			this.AddColumn(new BD.DBColumn(){Name = "Denegado", DataType=BD.DbType.Boolean, Length=1, DefaultValue=0, Version=1.0d});
		}
		
		private void AddColumn1_22()
		{
			this.AddColumn(new BD.DBColumn(){Name = "IdUbicacion", DataType=BD.DbType.Text, Length=2, Version=1.22, SubtitutedField="IdUbicacion", SubtitutedTable=this.TableName, IsNotNull = false, IsObsolete=true, ObsoletedInVersion=1.784});
			this.AddColumn(new BD.DBColumn(){Name = "IdCentro", DataType=BD.DbType.Text, Length=2, Version=1.22, SubtitutedField="IdCentro", SubtitutedTable=this.TableName, IsNotNull = false, IsObsolete=true, ObsoletedInVersion=1.784});
		}
		
		private void AddColumns1_641()
		{
			this.AddColumn(new BD.DBColumn(){Name = "IdEmpleado", 
				                DataType=BD.DbType.Text, 
				                Length=NorreTra.CodeLengths.EmployeeId, 
				                Version=1.641, 
				                IsPrimaryKey=true, 
				                IsNotNull=true, 
				                SubtitutedField = "IdEmpleado", 
				                SubtitutedTable = m_tableName, 
				                AfterUpdateMethod = new BD.UpdateMethod(UpdateEmployeeCodes)});
		}
		#endregion
		
		#region Update functions
		/// <summary>
		/// Left-pads every stored IdEmpleado to 9 characters with zeros, in the company table named
		/// by appending companyId to the table name. On SQL Server, STR(x, 9) right-aligns the
		/// value with spaces and REPLACE turns them into zeros, so 123 becomes 000000123; MySQL's
		/// LPAD gives the same. For any other server nothing runs and true is returned.
		/// </summary>
		private bool UpdateEmployeeCodes(string companyId, BD.IDB transaction)
		{
			switch(BD.IDB.CurrentServer)
			{
				case BD.ServerType.SQLServer:
					return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
				case BD.ServerType.MySQL:
					return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
				default:
					return true;
			}				
		}
		
		private void Addcolumns1_784()
		{
			this.AddColumn(new BD.DBColumn(){Name = "IdUbicacion", DataType=BD.DbType.Text, Length= NorreTra.CodeLengths.DepartmentId, Version=1.784, SubtitutedField="IdUbicacion", SubtitutedTable=this.TableName, IsNotNull = false, AfterUpdateMethod = new BD.UpdateMethod(UpdateDepartment1_784)});
			this.AddColumn(new BD.DBColumn(){Name = "IdCentro", DataType=BD.DbType.Text, Length= NorreTra.CodeLengths.CenterId, Version=1.784, SubtitutedField="IdCentro", SubtitutedTable=this.TableName, IsNotNull = false, AfterUpdateMethod = new BD.UpdateMethod(UpdateCentre1_784)});
		}
		
		private bool UpdateDepartment1_784(string companyId, BD.IDB transaction)
		{
			return LPADColumn("IdUbicacion", NorreTra.CodeLengths.DepartmentId, companyId, transaction);
		}
		
		private bool UpdateCentre1_784(string companyId, BD.IDB transaction)
		{
			// Pads IdCentro using the centre code length (CodeLengths.CenterId), matching the
			// length the column itself is declared with.
			return LPADColumn("IdCentro", NorreTra.CodeLengths.CenterId, companyId, transaction);
		}
		#endregion
		
		public override BD.DbGroup DatabaseGroup {
			get {
				return BD.DbGroup.Fichaje;
			}
		}
	}
}
