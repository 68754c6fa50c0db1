/*
 * Defines the privileges_terminals table in the CompaniesGroup, holding a cancommunicate flag for
 * each user id and three-character terminal code.
 */
using BD;

namespace TelneBex.Database.SystemTables
{
	public class UsersPrivilegesTerminalsTable : DbTable
	{
		public const string Name = "privileges_terminals";
		
		public UsersPrivilegesTerminalsTable()
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();
			m_tableName = Name;
			
			AddDefaultColumns();
		}
		
		private void AddDefaultColumns()
		{
			// The key is id plus code, since company stopped being a key when it became obsolete
			// at 1.11. SetUserCompany clears the rows of non-root users here.
			AddColumn(new DBColumn() {Name = "id", DataType = DbType.Int64, Length = 8, Version = 1.00, IsPrimaryKey = true});
			AddColumn(new DBColumn() {Name = "company", DataType = DbType.Character, Length = 3, Version = 1.00, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.11});
			AddColumn(new DBColumn() {Name = "code", DataType = DbType.Character, Length = 3, Version = 1.00, IsPrimaryKey = true});
			AddColumn(new DBColumn() {Name = "cancommunicate", DataType = DbType.Boolean, Length = 1, Version = 1.00});
		}
		
		public override BD.DbGroup DatabaseGroup
		{
			get { return BD.DbGroup.CompaniesGroup; }
		}
	}
}
