/*
 * Declares the users table across its versions and, through SetUserCompany, moves each user's
 * company access into the companyId column added in 1.11. Column methods run in version order. At
 * 1.792, namehash and pass grow from 32 to 64 characters: the old definitions are marked obsolete,
 * and new ones are substituted from the same fields. SetUserCompany reads every non-root user with
 * their company rows and buffers the changes while the readers are open. It then saves those
 * changes and clears the privilege rows of non-root users.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using BD;
using DbType = BD.DbType;
using Shared.Common;

namespace TelneBex.Database.SystemTables {
    public class UsersTable : DbTable {

        public UsersTable(SoftwareType software) : base(software) {
            m_companyField = "companyid";
            m_isSystemTable = true;
            m_columns = new List<DBColumn>();
            m_tableName = "users";
            AddDefaultColumns();
            AddColumns1_11();
            AddColumns1_792();
            AddColumns1_801();
        }

        #region Override methods

        public override DbGroup DatabaseGroup { get { return DbGroup.Enterprise; } }

        #endregion

        #region Private methods

        void AddDefaultColumns() {
            AddColumn(new DBColumn() { Name = "id", DataType = DbType.Int, Length = 8, CurrentVersion = 1.0, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "name", DataType = DbType.String, Length = 55, CurrentVersion = 1.0 });
            AddColumn(new DBColumn() { Name = "root", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0 });
            AddColumn(new DBColumn() { Name = "namehash", DataType = DbType.String, Length = 32, CurrentVersion = 1.0, IsObsolete = true, ObsoletedInVersion = 1.792});
            AddColumn(new DBColumn() { Name = "pass", DataType = DbType.String, Length = 32, CurrentVersion = 1.0, IsObsolete = true, ObsoletedInVersion = 1.792});
        }

        void AddColumns1_11() {
            // companyId takes its data from privileges_companies.company and has SetUserCompany
            // attached as its AfterUpdateMethod.
            AddColumn(new DBColumn() {
                Name = "companyId", DataType = DbType.String, Length = 3, CurrentVersion = 1.11,
                SubtitutedField = "company", SubtitutedTable = "privileges_companies", AfterUpdateMethod = SetUserCompany
            });
            AddColumn(new DBColumn() {
                Name = "template", DataType = DbType.Bool, Length = 1, DefaultValue = 0, CurrentVersion = 1.11
            });
            AddColumn(new DBColumn() {
                Name = "privilege_web", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.11
            });
            AddColumn(new DBColumn() {
                Name = "privilege_software", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.11, DefaultValue = 1
            });
        }

        void AddColumns1_43() {
            AddColumn(new DBColumn() {
                Name = "id", DataType = DbType.Int, IsPrimaryKey = true, Length = 8, CurrentVersion = 1.43,
                SubtitutedField = "id", SubtitutedTable = m_tableName
            });
        }

        void AddColumns1_792() {
            AddColumn(new DBColumn() {
                Name = "namehash", DataType = DbType.String, Length = 64, CurrentVersion = 1.792,
                SubtitutedField = "namehash", SubtitutedTable = m_tableName
            });

            AddColumn(new DBColumn() {
                Name = "pass", DataType = DbType.String, Length = 64, CurrentVersion = 1.792,
                SubtitutedField = "pass", SubtitutedTable = m_tableName
            });
        }

        void AddColumns1_801() {
            AddColumn(new DBColumn() {
                Name = "idgroup", DataType = DbType.Int, Length = 8, CurrentVersion = 1.801
            });

            AddColumn(new DBColumn() {
                Name = "employee", DataType = DbType.String, Length = 9, CurrentVersion = 1.801
            });
        }

        /// <summary>
        /// For a non-root user 7 with qualifying company rows A01, B02 and C03, user 7 gets
        /// companyId A01. Two copies of user 7 are also queued, one with B02 and one with C03, each
        /// with root 0.
        /// </summary>
        bool SetUserCompany(double version, string companyId, IDB transaction) {
            IDB current = IDB.Create();
            IDB trans = IDB.Create();
            bool ok;

            Tuple<string, string[], string[]> created = new Tuple<string, string[], string[]>(m_tableName, new string[] { }, new string[] { });
            List<Tuple<string, string[], string[]>> tempTableIdentities = new List<Tuple<string, string[], string[]>>(new[] { created });
            tempTableIdentities.Clear();
            List<Tuple<string, string>> pendingCompanies = new List<Tuple<string, string>>();

            // current is pointed at the outer connection, so its getters read the user row while
            // trans holds that user's company rows.
            current = transaction;

            // Root users are not read, so their company rows produce no update and no copy.
            transaction.Query("SELECT id, name, namehash, pass FROM users WHERE root = 0", true);
            ok = !transaction.HasErrors;

            while (transaction.Read() && ok) {
                // Company rows whose employee is 'x' or empty are skipped; the id is read with
                // GetInt and placed into the SQL as a number.
                trans.Query(string.Format("SELECT company FROM privileges_companies WHERE id = {0} AND (employee <> 'x' AND employee <> '')", current.GetInt("Id")));
                ok = !trans.HasErrors;

                // The first qualifying company goes to the existing user through a companyId
                // update that runs later.
                if (trans.Read()) {
                    pendingCompanies.Add(new Tuple<string, string>(trans.GetString("company"), current.GetString("id")));
                }

                // Each further company row becomes a queued copy of the user with that company and
                // root "0"; no id is among the copied fields.
                while (ok && trans.Read()) {
                    string[] fields = new[] { "name", "namehash", "pass", "companyId", "root" };
                    string[] values = new[] { current.GetString("name"), current.GetString("namehash"), current.GetString("pass"), trans.GetString("company"), "0" };

                    tempTableIdentities.Add(new Tuple<string, string[], string[]>(m_tableName, fields, values));
                }
                trans.CloseReader();
            }

            transaction.CloseReader();

            // Saves run only after both readers are closed and stop at the first failure. Each
            // user's companyId update runs before the copied users are added.
            for (int i = 0; ok && i < pendingCompanies.Count; i++) {
                ok = transaction.TransactionSave(m_tableName, new[] { "companyId" }, new[] { pendingCompanies[i].Item1 }, "id = " + pendingCompanies[i].Item2, false);
            }
            for (int i = 0; ok && i < tempTableIdentities.Count; ok = transaction.TransactionSave(tempTableIdentities[i].Item1, tempTableIdentities[i].Item2, tempTableIdentities[i].Item3, false), i++) {
            }

            if (ok) {
                // Deletes run only if every save succeeded. The subquery selects non-root user
                // ids, which by now include the copies just saved.
                ok = transaction.TransactionDelete("privileges_companies", "id IN (SELECT id FROM users WHERE root <> 1)");
            }

            if (ok) {
                // Because ok carries the result of every step, the return value is false as soon
                // as any query, save or delete has failed.
                ok = transaction.TransactionDelete("privileges_terminals", "id IN (SELECT id FROM users WHERE root <> 1)");
            }

            return ok;
        }

        #endregion
    }
}
