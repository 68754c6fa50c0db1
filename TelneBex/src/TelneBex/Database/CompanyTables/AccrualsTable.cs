/*
 * Defines the ACUMULADORES table of accrual codes and descriptions, together with its data steps.
 * The constructor adds the 1.00 columns and then a 1.691 Codigo that replaces the obsolete one and
 * runs UpdateAccrualCodes after its update. UpdateAccrualCodes applies the UpdateTable rewrite to
 * this table and then to the Valor columns of the ReportColunn and ReportFormulaColumns tables, so
 * accrual codes match across all three. Each step chains on a bool and stops at the first failure.
 */
using System;
using BD;
using TelneBex.Idioma;

namespace TelneBex.Database.CompanyTables
{
	public class AccrualsTable : DbTable
	{
		public AccrualsTable()
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();
			m_tableName = "ACUMULADORES";
			
			AddDefaultColumns();
			AddColumns1_71();
			
			// InsertDefaults writes the seed rows, and its codes already use the four-character
			// form that UpdateTable produces.
			m_insertDefaultsMethod = InsertDefaults;
		}
		
		private void AddDefaultColumns()
		{
			// The original four-character Codigo stays declared but is obsolete from 1.691, where
			// AddColumns1_71 declares its replacement.
			AddColumn(new DBColumn() {Name = "Codigo", DataType = DbType.Character, Length = 4, Version = 1.00, IsPrimaryKey = true, ObsoletedInVersion = 1.691, IsObsolete = true});
			AddColumn(new DBColumn() {Name = "Descripcion", DataType = DbType.Character, Length = 30, Version = 1.00});
		}
		
		private void AddColumns1_71()
		{
			// The replacement key column takes its length from NorreTra.CodeLengths.AccrualId, is
			// non-null, and names the Codigo column of this same table as the field it
			// substitutes.
			AddColumn(
				new DBColumn
				{
					Name = "Codigo",
					DataType = DbType.Character,
					Length = NorreTra.CodeLengths.AccrualId,
					Version = 1.691,
					IsPrimaryKey = true,
					IsNotNull = true,
					SubtitutedField = "Codigo",
					SubtitutedTable = TableName,
					AfterUpdateMethod = UpdateAccrualCodes
				}
			);
		}

		/// <summary>
		/// Runs once per company. Each table name is the base TableName with companyId appended.
		/// The report tables get a Tipo = 'Accruals' filter so that only accrual references stored
		/// in Valor are rewritten.
		/// </summary>
		private bool UpdateAccrualCodes(string companyId, IDB transaction)
		{
			string mainCode;
			bool success = UpdateTable(TableName + companyId, transaction, "Codigo", string.Empty);
			
			if(success)
			{
				mainCode = new ReportColunn().TableName + companyId;
				success = UpdateTable(mainCode, transaction, "Valor", " AND Tipo = 'Accruals'");
			}

			if(success)
			{
				mainCode = new ReportFormulaColumns().TableName + companyId;

				success = UpdateTable(mainCode, transaction, "Valor", " AND Tipo = 'Accruals'");
			}

			return success;
		}

		/// <summary>
		/// Returns true without changes when the table does not exist, so a company lacking a
		/// report table is not a failure. furtherCondtion is appended verbatim after the WHERE
		/// test, so it must be empty or begin with " AND".
		/// </summary>
		private bool UpdateTable(string name, IDB transaction, string accrualIdColumn, string furtherCondtion)
		{
			if(!transaction.TransactionTableExists(name))
			{
				return true;
			}
			
			// Renames the system codes S1 to S9 one at a time to three-digit forms, for example S4
			// to S004. Each statement runs only if all earlier ones succeeded.
			bool success = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = 'S001' WHERE " + accrualIdColumn + " = 'S1'" + furtherCondtion);
			if(success)
			{
				success = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = 'S002' WHERE " + accrualIdColumn + " = 'S2'" + furtherCondtion);
			}
			if(success)
			{
				success = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = 'S003' WHERE " + accrualIdColumn + " = 'S3'" + furtherCondtion);
			}
			if(success)
			{
				success = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = 'S004' WHERE " + accrualIdColumn + " = 'S4'" + furtherCondtion);
			}
			if(success)
			{
				success = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = 'S005' WHERE " + accrualIdColumn + " = 'S5'" + furtherCondtion);
			}
			if(success)
			{
				success = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = 'S006' WHERE " + accrualIdColumn + " = 'S6'" + furtherCondtion);
			}
			if(success)
			{
				success = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = 'S007' WHERE " + accrualIdColumn + " = 'S7'" + furtherCondtion);
			}
			if(success)
			{
				success = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = 'S008' WHERE " + accrualIdColumn + " = 'S8'" + furtherCondtion);
			}
			if(success)
			{
				success = transaction.TransactionalNonQuery("UPDATE " + name + " SET " + accrualIdColumn + " = 'S009' WHERE " + accrualIdColumn + " = 'S9'" + furtherCondtion);
			}

			// The padding step runs only when every rename above succeeded.
			if(!success)
			{
				return false;
			}
			// Numeric codes are left-padded with zeros to four characters. The NOT LIKE 'S%'
			// filter keeps the renamed system codes out of this step.
			switch(IDB.CurrentServer)
			{
				case ServerType.MSAccessServer:
					// STR right-aligns the value in a width of four and the spaces become zeros,
					// so '7' becomes '   7' and then '0007'.
					success = transaction.TransactionalNonQuery(
						"UPDATE " + name + " SET " + accrualIdColumn + " = REPLACE(STR(" + accrualIdColumn + ", 4), SPACE(1), '0') WHERE " + accrualIdColumn + "  NOT LIKE 'S%'" + furtherCondtion);
					break;
				case ServerType.MySqlServer:
					// LPAD fills on the left up to four characters, so '12' becomes '0012'.
					success = transaction.TransactionalNonQuery(
						"UPDATE " + name + " SET " + accrualIdColumn + " = LPAD(" + accrualIdColumn + ", 4, '0') WHERE " + accrualIdColumn + "  NOT LIKE 'S%'" + furtherCondtion);
					break;
				default:
					// In firebird, existing ids are filled just to the right desired number of digits
					success = true;
					break;
			}
			
			return success;
		}

		/// <summary>
		/// Seeds 0000 and S001 to S009 into the company's table, each with a description from
		/// Miscelanea. A failed save skips the remaining rows and returns false.
		/// </summary>
		private bool InsertDefaults(string companyId, IDB transaction)
		{
			string[] fields = {"Codigo", "Descripcion"};
			
			bool success = SaveValue(transaction, companyId, fields,
			                         new string[]{"0000", Miscelanea.Work});
			
			if(success)
			{
				success = SaveValue(transaction, companyId, fields,
				                    new string[]{"S001", Miscelanea.EarlyEntry});
			}
			
			if(success)
			{
				success = SaveValue(transaction, companyId, fields,
				                    new string[]{"S002", Miscelanea.LateEntry});
			}
			
			if(success)
			{
				success = SaveValue(transaction, companyId, fields,
				                    new string[]{"S003", Miscelanea.LackTime});
			}
			
			if(success)
			{
				success = SaveValue(transaction, companyId, fields,
				                    new string[]{"S004", Miscelanea.InjustifiedAbsence});
			}
			
			if(success)
			{
				success = SaveValue(transaction, companyId, fields,
				                    new string[]{"S005", Miscelanea.ExtraHours});
			}
			
			if(success)
			{
				success = SaveValue(transaction, companyId, fields,
				                    new string[]{"S006", Miscelanea.ExcessTime1});
			}
			
			if(success)
			{
				success = SaveValue(transaction, companyId, fields,
				                    new string[]{"S007", Miscelanea.ExcessTime2});
			}
			
			if(success)
			{
				success = SaveValue(transaction, companyId, fields,
				                    new string[]{"S008", Miscelanea.ExcessTime3});
			}
			if(success)
			{
				success = SaveValue(transaction, companyId, fields,
				                    new string[]{"S009", Miscelanea.ExcessTime4});
			}
			
			return success;
		}
		
		public override BD.DbGroup DatabaseGroup
		{
			get { return BD.DbGroup.Accruals; }
		}
	}
}
