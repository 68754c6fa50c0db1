/*
 * Declares the ACUMULADORES table schema, its code migration and its seed rows. Codigo starts as
 * four-character text, is obsoleted at 1.691 and is redeclared at 1.71 with a size of
 * CodeLengths.AccrualId. That redeclared column's AfterUpdateMethod, UpdateAccrualCodes, rewrites
 * stored codes through UpdateTable in this table and in two report tables. The constructor also
 * registers InsertDefaults as the callback that seeds ten rows into a company table.
 */
using System.Collections.Generic;
using Shared.Common;
using BD;
using CommonData.CodeLenghts;

namespace Database.Enterprise.Company
{
	public class AccrualsTable : DbTable
	{
		public AccrualsTable(SoftwareType software) : base(software)
		{
			m_columns = new List<DBColumn>();
			m_tableName = "ACUMULADORES";

			AddDefaultColumns();
			AddColumns1_71();

			// InsertDefaults is only stored here, not called. Whoever invokes it must supply a
			// company id and an open transaction.
			m_insertDefaultsMethod = InsertDefaults;
		}

		private void AddDefaultColumns()
		{
			AddColumn(new DBColumn() { Name = "Codigo", DataType = DbType.Text, Length = 4, CurrentVersion = 1, IsPrimaryKey = true, ObsoletedInVersion = 1.691, IsObsolete = true});
			AddColumn(new DBColumn() { Name = "Descripcion", DataType = DbType.Text, Length = 30, CurrentVersion = 1 });
		}

		private void AddColumns1_71()
		{
			AddColumn(new DBColumn() { Name = "Codigo", DataType = DbType.Text, Length = CodeLengths.AccrualId, CurrentVersion = 1.71, IsPrimaryKey = true, IsNotNull = true, SubtitutedField = "Codigo", SubtitutedTable = TableName, AfterUpdateMethod = UpdateAccrualCodes});
		}

		/// <summary>
		/// Runs UpdateTable three times in order, each only if the previous one succeeded, and
		/// returns false at the first failure. The first run targets this table's Codigo column
		/// with no filter. The next two target the Valor column of the ReportColunn and
		/// ReportFormulaColumns tables, limited to rows whose Tipo is 'Accruals'. Every table name
		/// is that table's TableName plus companyId, so the same company is migrated throughout.
		/// </summary>
		private bool UpdateAccrualCodes(double version, string companyId, IDB transaction)
		{
			bool executed = UpdateTable(TableName + companyId,  transaction, "Codigo", string.Empty);

			if (executed)
			{
				executed = UpdateTable(new Company.ReportColunn(m_software).TableName + companyId, transaction, "Valor", " AND Tipo = 'Accruals'");
			}

			if (executed)
			{
				executed = UpdateTable(new Company.ReportFormulaColumns(m_software).TableName + companyId, transaction, "Valor", " AND Tipo = 'Accruals'");
			}

			return executed;
		}

		/// <summary>
		/// furtherCondtion is appended straight after each WHERE clause, so it must be empty or
		/// begin with ' AND '.
		/// </summary>
		private bool UpdateTable(string name, IDB transaction, string accrualIdColumn, string furtherCondtion)
		{
			// A missing table counts as success, so the chain in UpdateAccrualCodes goes on for
			// companies that lack one of the report tables.
			if (!transaction.TransactionTableExists(name, false))
			{
				return true;
			}

			// Renames the short codes one at a time, by exact match only: 'S1' becomes 'S001', and
			// so on up to 'S9', which becomes 'S009'. These renames run before padding because the
			// padding statement skips values that start with 'S'.
			bool executed = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = 'S001' WHERE " + accrualIdColumn + " = 'S1'" + furtherCondtion);
			if (executed)
			{
				executed = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = 'S002' WHERE " + accrualIdColumn + " = 'S2'" + furtherCondtion);
			}

			if (executed)
			{
				executed = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = 'S003' WHERE " + accrualIdColumn + " = 'S3'" + furtherCondtion);
			}

			if (executed)
			{
				executed = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = 'S004' WHERE " + accrualIdColumn + " = 'S4'" + furtherCondtion);
			}

			if (executed)
			{
				executed = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = 'S005' WHERE " + accrualIdColumn + " = 'S5'" + furtherCondtion);
			}

			if (executed)
			{
				executed = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = 'S006' WHERE " + accrualIdColumn + " = 'S6'" + furtherCondtion);
			}

			if (executed)
			{
				executed = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = 'S007' WHERE " + accrualIdColumn + " = 'S7'" + furtherCondtion);
			}

			if (executed)
			{
				executed = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = 'S008' WHERE " + accrualIdColumn + " = 'S8'" + furtherCondtion);
			}

			if (executed)
			{
				executed = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = 'S009' WHERE " + accrualIdColumn + " = 'S9'" + furtherCondtion);
			}

			// Runs only when the renames succeeded. It zero-pads only codes that do not start with
			// 'S', to 4 characters, for example '12' becomes '0012'. Servers other than SQL Server
			// and MySQL skip this step.
			if (!executed)
			{
				return false;
			}
			switch (IDB.CurrentServer)
			{
				case ServerType.SqlServer:
					executed = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = REPLACE(STR(" + accrualIdColumn + ", 4), SPACE(1), '0') WHERE " + accrualIdColumn + "  NOT LIKE 'S%'" + furtherCondtion);
					break;
				case ServerType.MySql:
					executed = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = LPAD(" + accrualIdColumn + ", 4, '0') WHERE " + accrualIdColumn + "  NOT LIKE 'S%'" + furtherCondtion);
					break;
				default:
					executed = true;
					break;
			}

			return executed;
		}

		/// <summary>
		/// Seeds code '0000' and codes S001 to S009 with texts from Language.Texts, already in the
		/// four-character form the 1.71 migration produces. Each SaveValue runs only if the
		/// previous one succeeded, and the first failure is returned.
		/// </summary>
		private bool InsertDefaults(string companyId, IDB transaction)
		{
			bool executed;
			string[] fields = new string[] { "Codigo", "Descripcion" };
            executed = SaveValue(transaction, companyId, fields, new string[] { "0000", Language.Texts.Work });
			if (executed) { executed = SaveValue(transaction, companyId, fields, new string[] { "S001", Language.Texts.EarlyEntry }); }
			if (executed) { executed = SaveValue(transaction, companyId, fields, new string[] { "S002", Language.Texts.LateEntry }); }
			if (executed) { executed = SaveValue(transaction, companyId, fields, new string[] { "S003", Language.Texts.LackTime }); }
			if (executed) { executed = SaveValue(transaction, companyId, fields, new string[] { "S004", Language.Texts.InjustifiedAbsence }); }
			if (executed) { executed = SaveValue(transaction, companyId, fields, new string[] { "S005", Language.Texts.ExtraHours }); }
			if (executed) { executed = SaveValue(transaction, companyId, fields, new string[] { "S006", Language.Texts.ExcessTime1 }); }
			if (executed) { executed = SaveValue(transaction, companyId, fields, new string[] { "S007", Language.Texts.ExcessTime2 }); }
			if (executed) { executed = SaveValue(transaction, companyId, fields, new string[] { "S008", Language.Texts.ExcessTime3 }); }
			if (executed) { executed = SaveValue(transaction, companyId, fields, new string[] { "S009", Language.Texts.ExcessTime4 }); }

			return executed;
		}

        public override DbGroup DatabaseGroup => DbGroup.LaborRules;
    }
}
