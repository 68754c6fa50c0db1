/*
 * Defines the privileges_companies table in the CompaniesGroup: one row per user id holding
 * boolean permission flags. It grows through version-specific column groups at 1.11, 1.34 and
 * 1.772, plus a replacement employee column. The constructor calls each Add method in turn.
 * UpdateEmployeeCodes runs after the employee column is replaced and left-pads existing values to
 * nine characters on Access and MySQL. UsersTable uses the Name constant when it moves each user's
 * company into users and clears these rows.
 */
using BD;

namespace TelneBex.Database.SystemTables
{
	public class UserPrivilegesCompaniesTable : DbTable
	{
		/// <summary>
		/// Public so other tables can refer to it; UsersTable deletes rows through it.
		/// </summary>
		public const string Name = "privileges_companies";
		
		public UserPrivilegesCompaniesTable()
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();
			m_tableName = Name;
			
			AddDefaultColumns();
			AddColumns1_11();
			AddColumns1_34();
			AddColumns1_541();
			AddColumns1_772();
		}
		
		private void AddDefaultColumns()
		{
			// With company obsolete from 1.11, id is the only remaining key column declared here.
			AddColumn(new DBColumn() {Name = "id", DataType = DbType.Int64, Length = 8, Version = 1.00, IsPrimaryKey = true});
			// Obsolete at 1.11, when UsersTable adds companyId substituting this column and
			// SetUserCompany copies its values.
			AddColumn(new DBColumn() {Name = "company", DataType = DbType.Character, Length = 3, Version = 1.00, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.11});
			// Obsolete at 1.641, where AddColumns1_541 declares employee again at nine characters.
			// SetUserCompany treats 'x' and an empty value as no employee.
			AddColumn(new DBColumn() {Name = "employee", DataType = DbType.Character, Length = 5, Version = 1.00, IsNotNull = false, IsObsolete = true, ObsoletedInVersion = 1.641});
			// Every 1.00 permission flag is a non-null boolean. The later groups declare theirs
			// without IsNotNull.
			AddColumn(new DBColumn() {Name = "empl_priv", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "empl_acc_all", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "empl_acc_department", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "empl_acc_center", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "empl_acc_supervisor", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "checks_maintenance", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "checks_process", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "comm_get", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "comm_day", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "comm_maintenance", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "terminals_priv", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "reports_master", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "reports_accrued", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "reports_checks", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "reports_timecost", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "enterprise_priv", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "config_priv", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "backup_make", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "backup_restore", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "checks_date_time", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "checks_event", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn() {Name = "checks_add", DataType = DbType.Boolean, Length = 1, Version = 1.00, IsNotNull = true});
		}
		
		/// <summary>
		/// Employee-section flags added at 1.11.
		/// </summary>
		private void AddColumns1_11()
		{
			AddColumn(new DBColumn() {Name = "employee_data", DataType = DbType.Boolean, Length = 1, Version = 1.11});
			AddColumn(new DBColumn() {Name = "employee_profile", DataType = DbType.Boolean, Length = 1, Version = 1.11});
			AddColumn(new DBColumn() {Name = "employee_calendar", DataType = DbType.Boolean, Length = 1, Version = 1.11});
			AddColumn(new DBColumn() {Name = "employee_duty_time", DataType = DbType.Boolean, Length = 1, Version = 1.11});
			AddColumn(new DBColumn() {Name = "employee_hiring_dismissals", DataType = DbType.Boolean, Length = 1, Version = 1.11});
			AddColumn(new DBColumn() {Name = "employee_terminal", DataType = DbType.Boolean, Length = 1, Version = 1.11});
			AddColumn(new DBColumn() {Name = "employee_notes", DataType = DbType.Boolean, Length = 1, Version = 1.11});
		}
		
		/// <summary>
		/// Log flags added at 1.34.
		/// </summary>
		private void AddColumns1_34()
		{
			AddColumn(new DBColumn() {Name = "log_punches", DataType = DbType.Boolean, Length = 1, Version = 1.34});
			AddColumn(new DBColumn() {Name = "log_access_punches", DataType = DbType.Boolean, Length = 1, Version = 1.34});
			AddColumn(new DBColumn() {Name = "log_daily_log", DataType = DbType.Boolean, Length = 1, Version = 1.34});
			AddColumn(new DBColumn() {Name = "log_payroll", DataType = DbType.Boolean, Length = 1, Version = 1.34});
			AddColumn(new DBColumn() {Name = "log_weekly_accruals", DataType = DbType.Boolean, Length = 1, Version = 1.34});
			AddColumn(new DBColumn() {Name = "log_monthly_accruals", DataType = DbType.Boolean, Length = 1, Version = 1.34});
			AddColumn(new DBColumn() {Name = "log_weekly_payroll", DataType = DbType.Boolean, Length = 1, Version = 1.34});
		}

		/// <summary>
		/// Declares the column with Version 1.641, the same version at which the five-character
		/// employee column becomes obsolete, and substitutes that column by name.
		/// </summary>
		private void AddColumns1_541()
		{
			AddColumn(new DBColumn
			{
				Name = "employee", 
				DataType = DbType.Character, 
				Length = 9, 
				Version = 1.641,
				SubtitutedField = "employee",
				SubtitutedTable = m_tableName,
				AfterUpdateMethod = UpdateEmployeeCodes
			});
		}
		
		/// <summary>
		/// Updates the single shared table, because TableName gets no company suffix and companyId
		/// plays no part. '42' becomes '000000042' under either padding form, and other servers
		/// return true unchanged.
		/// </summary>
		private bool UpdateEmployeeCodes(string companyId, IDB transaction)
		{
			switch(IDB.CurrentServer)
			{
				case ServerType.MSAccessServer:
					// STR right-aligns the value in nine characters and the padding spaces are
					// replaced by zeros.
					return transaction.TransactionalNonQuery(
						"UPDATE " + TableName + " SET employee = REPLACE(STR(employee, 9), SPACE(1), '0')");
				case ServerType.MySqlServer:
					return transaction.TransactionalNonQuery(
						"UPDATE " + TableName + " SET employee = LPAD(employee, 9, '0')");
				default:
					// In firebird update was not required as it was filled with zeros in the first place
					return true;
			}
		}
		
		/// <summary>
		/// One further flag added at 1.772.
		/// </summary>
		private void AddColumns1_772()
		{
			AddColumn(new DBColumn() {Name = "report_formulas", DataType = DbType.Boolean, Length = 1, Version = 1.772});
		}
		
		public override BD.DbGroup DatabaseGroup
		{
			get { return BD.DbGroup.CompaniesGroup; }
		}
	}
}
