/*
 * Defines the users table and the migration that ties each user to one company. Version 1.11 adds
 * companyId, which substitutes the company column of privileges_companies and runs SetUserCompany
 * as its after-update step. SetUserCompany reads non-root users and finds the companies whose
 * privilege rows name an employee. It writes the first company onto the existing user and inserts
 * a copy of the user for each further company. It then clears the privilege rows of every non-root
 * user in both privilege tables.
 */
using System.Collections.Generic;
using System.Linq;
using BD;

namespace TelneBex.Database.SystemTables
{
	public class UsersTable : DbTable
	{
		public UsersTable()
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();
			m_tableName = "users";
			
			AddDefaultColumns();
			AddColumns1_11();
		}
		
		private void AddDefaultColumns()
		{
			AddColumn(new DBColumn() {Name = "id", DataType = DbType.Int64, Length = 8, Version = 1.00, IsPrimaryKey = true});
			AddColumn(new DBColumn() {Name = "name", DataType = DbType.Character, Length = 55, Version = 1.00});
			AddColumn(new DBColumn() {Name = "root", DataType = DbType.Boolean, Length = 1, Version = 1.00});
			// namehash and pass are 32-character fields, copied unchanged into each duplicated
			// user.
			AddColumn(new DBColumn() {Name = "namehash", DataType = DbType.Character, Length = 32, Version = 1.00});
			AddColumn(new DBColumn() {Name = "pass", DataType = DbType.Character, Length = 32, Version = 1.00});
		}
		
		private void AddColumns1_11()
		{
			// Filled by SetUserCompany from privileges_companies, not from a default value.
			AddColumn(new DBColumn() {
			          	Name = "companyId", DataType = DbType.Character, Length = 3, Version = 1.11,
			          	SubtitutedField = "company", SubtitutedTable = "privileges_companies",
			          	AfterUpdateMethod = SetUserCompany
			          });
			AddColumn(new DBColumn() {
			          	Name = "template", DataType = DbType.Boolean, Length = 1, 
			          	DefaultValue = 0, Version = 1.11
			          });
			AddColumn(new DBColumn() {Name = "privilege_web", DataType = DbType.Boolean, Length = 1, Version = 1.11});
			// privilege_software has a default of 1, while privilege_web has none.
			AddColumn(new DBColumn() {Name = "privilege_software", DataType = DbType.Boolean, Length = 1, Version = 1.11, DefaultValue = 1});
		}
		
		private void AddColumns1_43()
		{
			AddColumn(new DBColumn() {Name = "id", DataType = DbType.Int64, IsPrimaryKey = true, Length = 8, Version = 1.43, 
				SubtitutedField = "id", SubtitutedTable = m_tableName});
		}
		
		private bool SetUserCompany(string companyId, IDB transaction)
		{
			bool success = true;
			
			// u is a separate IDB used for the inner privileges query while the users reader on
			// transaction stays open. t is then pointed at transaction and reads the current user
			// row.
			IDB t = IDB.Create();
			IDB u = IDB.Create();
			List<Triplet<string, string[], string[]>> transactions =
				new[]{new Triplet<string, string[], string[]>(m_tableName, new string[]{}, new string[]{})}.ToList();
			transactions.Clear();
			List<Triplet<string, string[], string[]>> companyBackups = new List<Triplet<string, string[], string[]>>();
			List<System.Tuple<string, string>> pendingCompanies = new List<System.Tuple<string, string>>();
				
			t = transaction;
				
			// Only users with root = 0 are read. Root users get no companyId here, and the root <>
			// 1 test in the final deletes leaves their privilege rows in place.
			transaction.Query("SELECT id, name, namehash, pass FROM users WHERE root = 0", true);

			success = !transaction.HasErrors;
			while(transaction.Read() && success)
			{

				// Rows whose employee is 'x', empty or NULL fail these comparisons, so only
				// companies with a linked employee count.
				u.Query(string.Format("SELECT company FROM privileges_companies WHERE id = {0} AND (employee <> 'x' AND employee <> '')", 
				                t.GetInt("Id")));
				success = !u.HasErrors;

				if(!u.Read())
				{
					// If so then the user does not have an associated employee
					u.CloseReader();
					continue;
				}
				
				// We only need modify the current one, once the users reader is closed
				pendingCompanies.Add(new System.Tuple<string, string>(u.GetString("company"), t.GetString("id")));

				// if success, we perform a backup of the value because we need
				// to write the company value in for the privileges_companies table
				// which is done after the current table is dropped.
				if(success)
				{
					companyBackups.Add(
							new Triplet<string, string[], string[]>(m_tableName,
							               new string[]{"companyId"},
							               new string[]{u.GetString("company")})
						);
				}

				// duplicate the user for every further company he has privileges in
				while(success && u.Read())
				{
					// For example, user 5 with rows for companies 001, 002 and 003 keeps id 5 with
					// companyId 001. Two new users rows with the same name, namehash and pass and
					// root 0 are queued for 002 and 003.
					transactions.Add(
							new Triplet<string, string[], string[]>(m_tableName,
							               new string[]{"name", "namehash", "pass", "companyId", "root"},
							               new string[]{t.GetString("name"), t.GetString("namehash"), t.GetString("pass"), u.GetString("company"), "0"})
						);
				}
				
				u.CloseReader();
			}
			transaction.CloseReader();
			
			// Updates and inserts run only after the user reader is closed, and they stop at the
			// first failure.
			for(int i = 0; success && i < pendingCompanies.Count; i++)
			{
				// Sets companyId on the existing user, matched by its id.
				success = transaction.TransactionSave(m_tableName, new string[]{"companyId"}, new string[]{pendingCompanies[i].Item1}, "id = " + pendingCompanies[i].Item2);
			}
			for(int i = 0; success && i < transactions.Count; success = transaction.TransactionSave(transactions[i].Table, transactions[i].Fields, transactions[i].Values), i++)
			{
			}

			if(success)
			{
				// Privilege rows of non-root users are removed only after every update and insert
				// has succeeded.
				success = transaction.TransactionDelete(UserPrivilegesCompaniesTable.Name, "id IN (SELECT id FROM users WHERE root <> 1)");
			}
			if(success)
			{
				success = transaction.TransactionDelete(UsersPrivilegesTerminalsTable.Name, "id IN (SELECT id FROM users WHERE root <> 1)");
			}
			return success;
		}
		
		public override BD.DbGroup DatabaseGroup
		{
			get { return BD.DbGroup.CompaniesGroup; }
		}
	}
}
