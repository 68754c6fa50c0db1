/*
 * Declares two company tables. Calendar variants are keyed by calendar and start date, and hold an
 * end date, a variant id and a boolean type that defaults to 1. At version 1.641 the calendar
 * column is replaced with itself at the calendar code length, and existing codes are zero-padded.
 * Attendance periods hold one row per two-character month, with four-character from and to values.
 */
using System;

namespace TelneBex.Database.CompanyTables
{
	public class CalendarVariantsTable : BD.DbTable
	{
		public CalendarVariantsTable()
		{
			m_columns = new System.Collections.Generic.List<BD.DBColumn>();
			m_tableName = "CALENDARIO_VARIANTES";
			
			AddDefaultColumns();
			AddColumns1_641();
		}

		private void AddDefaultColumns()
		{
			// The 1.0 calendar column takes the profile code length. It is obsolete from 1.641,
			// where AddColumns1_641 redefines it.
			this.AddColumn(new BD.DBColumn(){Name = "IdCalendario", DataType=BD.DbType.Text, Length=NorreTra.CodeLengths.ProfileId, Version=1.0d, IsPrimaryKey=true, IsObsolete=true, ObsoletedInVersion=1.641});
			this.AddColumn(new BD.DBColumn(){Name = "FechaInicio", DataType=BD.DbType.Text, Length=8, Version=1.0d, IsPrimaryKey=true});
			this.AddColumn(new BD.DBColumn(){Name = "FechaFin", DataType=BD.DbType.Text, Length=8, Version=1.0d});
			this.AddColumn(new BD.DBColumn(){Name = "IdVariante", DataType=BD.DbType.Text, Length=1, Version=1.0d});
			this.AddColumn(new BD.DBColumn(){Name = "TipoVariante", DataType=BD.DbType.Boolean, Length=1, Version=1.0d, DefaultValue=1});
		}

		private void AddColumns1_641()
		{
			// Substituting a column with itself keeps its name and data while its length changes
			// to CodeLengths.CalendarId; UpdateCalendarId then pads the existing codes.
			this.AddColumn(new BD.DBColumn(){Name = "IdCalendario", 
				                DataType=BD.DbType.Text, 
				                Length=NorreTra.CodeLengths.CalendarId, 
				                Version=1.641, 
                                IsPrimaryKey=true, 
                                IsNotNull=true, 
				                SubtitutedField = "IdCalendario", 
				                SubtitutedTable = m_tableName, 
				                AfterUpdateMethod = new BD.UpdateMethod(UpdateCalendarId)});
		}
		
		/// <summary>
		/// Same padding as for employee codes. On SQL Server, STR right-aligns the value to 9
		/// characters and the spaces become zeros; on MySQL, LPAD pads it to 9, so 42 becomes
		/// 000000042. Any other server leaves the data untouched and reports success.
		/// </summary>
		private bool UpdateCalendarId(string companyId, BD.IDB transaction)
		{
			switch(BD.IDB.CurrentServer)
			{
				case BD.ServerType.SQLServer:
					return transaction.TransactionalNonQuery("UPDATE " + m_tableName + companyId + " SET IdCalendario = REPLACE(STR(IdCalendario, 9), SPACE(1), '0')");
				case BD.ServerType.MySQL:
					return transaction.TransactionalNonQuery("UPDATE " + m_tableName + companyId + " SET IdCalendario = LPAD(IdCalendario, 9, '0')");
				default:
					return true;
			}
		}
		
		public override BD.DbGroup DatabaseGroup {
			get {
				return BD.DbGroup.CalendarVariants;
			}
		}
	}
	
	public class AttendancePeriodsTable : BD.DbTable
	{
		public AttendancePeriodsTable()
		{
			m_columns = new System.Collections.Generic.List<BD.DBColumn>();
			m_tableName = "PERIODOS_PRESENCIA"; 
			
			AddDefaultColumns();
		}
		
		private void AddDefaultColumns()
		{
			this.AddColumn(new BD.DBColumn(){Name = "Mes", DataType=BD.DbType.Text, Length=2, Version=1.0d, IsPrimaryKey=true});
			this.AddColumn(new BD.DBColumn(){Name = "Desde", DataType=BD.DbType.Text, Length=4, Version=1.0d});
			this.AddColumn(new BD.DBColumn(){Name = "Hasta", DataType=BD.DbType.Text, Length=4, Version=1.0d});
		}
		public override BD.DbGroup DatabaseGroup {
			get {
				return BD.DbGroup.AttPeriods;
			}
		}
	}
}
