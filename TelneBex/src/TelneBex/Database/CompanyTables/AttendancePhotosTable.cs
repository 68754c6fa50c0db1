/*
 * Describes the per-company attendance photo table as a versioned list of column definitions, and
 * supplies the data steps that run when key columns change. The constructor adds column groups
 * oldest first. A column name that reappears in a later group is redeclared at the newer version
 * and names itself as SubtitutedField, while the earlier entry carries the matching
 * ObsoletedInVersion. Both update methods work inside the transaction they are given, on the
 * physical table named TableName followed by the company id, and report success as a bool.
 */
using System;
using System.Collections.Generic;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables {
    public class AttendancePhotosTable : DbTable {
        #region Constructors and initializators
        public AttendancePhotosTable() {
            m_columns = new List<DBColumn>();
            m_tableName = "FICHAJES_FOTOS";

            // The groups run in version order after m_columns and m_tableName are set, because the
            // later groups read m_tableName for SubtitutedTable.
            this.AddDefaultColumns();
            this.AddColumns1_651();
            this.AddColumns1_731();
        }

        public override DbGroup DatabaseGroup {
            get { return DbGroup.Attendance; }
        }

		private void AddDefaultColumns() {
			AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.Integer, Length = 5, Version = 1.59, IsPrimaryKey = false, IsNotNull = false, IsObsolete = true, ObsoletedInVersion = 1.651 });
			AddColumn(new DBColumn { Name = "HoraOriginal", DataType = DbType.Integer, Length = 6, IsNotNull = true, Version = 1.59, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.731 });
			AddColumn(new DBColumn { Name = "FechaOriginal", DataType = DbType.Integer, Length = 8, Version = 1.59, IsNotNull = true, IsObsolete = true, IsPrimaryKey = true, ObsoletedInVersion = 1.731 });
			AddColumn(new DBColumn { Name = "Foto", DataType = DbType.Binary, Version = 1.59 });
			AddColumn(new DBColumn { Name = "AuthenticationFailed", DataType = DbType.Boolean, Length = 1, Version = 1.59, IsPrimaryKey = false });
		}

		private void AddColumns1_651() {
			AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.Integer, Length = CodeLengths.EmployeeId, Version = 1.651, IsPrimaryKey = false, IsNotNull = false, SubtitutedField = "IdEmpleado", SubtitutedTable = m_tableName, AfterUpdateMethod = UpdateEmployeeCode, ObsoletedInVersion = 1.731, IsObsolete = true});
		}

		private void AddColumns1_731() {
			// From 1.731 the primary key moves from the date and time columns to IdFoto, and
			// UpdatePictureCode fills IdFoto for rows that already exist.
			AddColumn(new DBColumn { Name = "IdFoto", DataType = DbType.String, Length = 32, Version = 1.731, DefaultValue = 1, IsPrimaryKey = true, IsNotNull = true, AfterUpdateMethod = UpdatePictureCode });
			AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.Integer, Length = CodeLengths.EmployeeId, Version = 1.731, IsNotNull = false, SubtitutedField = "IdEmpleado", SubtitutedTable = m_tableName});
			AddColumn(new DBColumn { Name = "FechaOriginal", DataType = DbType.Integer, Length = 8, Version = 1.731, IsNotNull = false, SubtitutedField = "FechaOriginal", SubtitutedTable = m_tableName});
			AddColumn(new DBColumn { Name = "HoraOriginal", DataType = DbType.Integer, Length = 6, Version = 1.731, IsNotNull = false, SubtitutedField = "HoraOriginal", SubtitutedTable = m_tableName});
		}
		#endregion

		#region Table Modified Methods
		#region Version 1.561-1.615 Methods

		/// <summary>
		/// Left-pads the stored number to nine characters with zeros. On SQL Server, STR(123, 9)
		/// gives six spaces then 123, and REPLACE turns those spaces into zeros to give 000000123;
		/// on MySQL, LPAD gives the same result directly. Other server types skip the step and
		/// report success.
		/// </summary>
		private bool UpdateEmployeeCode(string companyId, IDB transaction) {
            if (IDB.CurrentServer == ServerType.SqlServer) {
                return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
            } else if (IDB.CurrentServer == ServerType.MySql) {
                return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
            } else
                return true;
        }

		private bool UpdatePictureCode(string companyId, IDB transaction) {
			// Reads every existing row and closes the reader before writing anything, so no save
			// runs while the result set is still open on the transaction.
			transaction.Query(string.Format("SELECT IdEmpleado, FechaOriginal, HoraOriginal FROM {0}{1}", this.TableName, companyId), true);
			
			List<string> values = new List<string>();
			List<string> select = new List<string>();
			bool bResult = !transaction.HasErrors;
			
			while(transaction.Read()) {
				// The row's position becomes its new IdFoto, so three rows get 0, 1 and 2. The
				// matching criteria pick each row by its old three-part key, with single quotes
				// doubled.
				values.Add(values.Count.ToString());
				select.Add(string.Format("IdEmpleado = '{0}' AND FechaOriginal = '{1}' AND HoraOriginal = '{2}'", transaction.GetString("IdEmpleado").Replace("'", "''"), transaction.GetString("FechaOriginal").Replace("'", "''"), transaction.GetString("HoraOriginal").Replace("'", "''")));
			}
			transaction.CloseReader();

			// Stops at the first failed save and returns false. With no rows it returns only
			// whether the select succeeded.
			for (int i = 0; bResult && i < values.Count; i++) {
				bResult = transaction.TransactionSave(m_tableName + companyId, new string[] { "IdFoto" }, new string[] { values[i] }, select[i]);
			}
			
			return bResult;
		}
		#endregion
		#endregion
	}
}
