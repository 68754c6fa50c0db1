/*
 * Defines the PERFILES_COSTES table as a list of versioned column definitions, plus the data
 * migrations that run when two of its columns are replaced. The constructor fills m_columns in
 * version order: first the version-1 columns, then the four-character IdCoste added at 1.55, then
 * an IdPerfil column whose width comes from CodeLengths.ProfileId. Each replacement column names
 * the column it substitutes and carries an AfterUpdateMethod callback. Every callback receives a
 * company id and an open IDB transaction, works on the physical table named by the base name with
 * that id appended, and reports success as a bool.
 */
using System.Collections.Generic;
using NorreTra;
using BD;

namespace TelneBex.Database.CompanyTables
{
    public class ProfilePayrollTable : DbTable
    {
        #region Constructores

        public ProfilePayrollTable()
        {
            // A new list per instance, so each table object holds only its own column definitions.
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "PERFILES_COSTES";
            m_ShortTableName = "PERF_COST";

            AddDefaultColumns();
            AddColumn1_55();
            AddColumns1_641();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn
            {
                Name = "Indice",
                DataType = DbType.NUMERICO,
                Length = 8,
                Version = 1,
                IsPrimaryKey = true
            }
            );

            // The original nine-character IdPerfil stays defined but is flagged obsolete at 1.641;
            // AddColumns1_641 adds its replacement under the same name.
            AddColumn(new DBColumn
            {
                Name = "IdPerfil",
                DataType = DbType.CADENA,
                Length = 9,
                Version = 1,
                ObsoletedInVersion = 1.641,
                IsObsolete = true
            }
            );
            AddColumn(new DBColumn
            {
                Name = "Publico",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1
            }
            );
            // Three-character IdCoste, retired at 1.55 and superseded by the four-character column
            // of the same name in AddColumn1_55.
            AddColumn(new DBColumn
            {
                Name = "IdCoste",
                DataType = DbType.CADENA,
                Length = 3,
                Version = 1,
                IsObsolete = true,
                ObsoletedInVersion = 1.55
            }
            );
            AddColumn(new DBColumn
            {
                Name = "IdTipoDia",
                DataType = DbType.CADENA,
                Length = 1,
                Version = 1
            }
            );
        }

        private void AddColumn1_55()
        {
            // Keeps the name IdCoste, widens it to 4 characters and points
            // SubtitutedField/SubtitutedTable at the old column in this same table;
            // UpdateToColumn1_55 then rewrites the existing codes.
            AddColumn(new DBColumn
            {
                Name = "IdCoste",
                DataType = DbType.CADENA,
                Length = 4,
                Version = 1.55,
                SubtitutedField = "IdCoste",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = UpdateToColumn1_55
            });
        }

        /// <summary>
        /// Zero-pads every stored cost code to four characters. All non-null IdCoste values are
        /// read into memory and the reader is closed before any update is sent, then one
        /// TransactionSave runs per value. Example: a stored '12' becomes '0012'; a value that is
        /// already four characters long is written back unchanged, since PadLeft never truncates.
        /// </summary>
        private bool UpdateToColumn1_55(System.String companyId, IDB transaction)
        {
            var fields = new System.String[] { "IdCoste" };
            string conditions = "IdCoste = '{0}'";
            List<string> idCostes;
            bool result;

            idCostes = new List<System.String>();
            transaction.Query("SELECT IdCoste FROM " + m_tableName + companyId + " WHERE IdCoste IS NOT NULL", true);
            while (transaction.Read())
            {
                idCostes.Add(transaction.GetString("IdCoste"));
            }
            transaction.CloseReader();
            // A failed SELECT leaves result false, so no updates run and false is returned; an
            // empty result set returns true.
            result = !transaction.HasErrors;

            // Stops at the first failed save and returns false; saves already made are not undone
            // in this method.
            for (int i = 0; result && i < idCostes.Count; i++)
            {
                var values = new System.String[] { idCostes[i].PadLeft(4, '0') };

                // Rows are matched by their old value, with single quotes doubled so a code
                // containing ' stays inside the SQL string literal.
                result = transaction.TransactionSave(m_tableName + companyId, fields, values, System.String.Format(conditions, idCostes[i].Replace("'", "''")));
            }

            return result;
        }

        private void AddColumns1_641()
        {
            AddColumn(new DBColumn
            {
                Name = "IdPerfil",
                DataType = DbType.CADENA,
                Length = CodeLengths.ProfileId,
                Version = 1.671,
                SubtitutedField = "IdPerfil",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = UpdateEmployeeCode
            }
            );
        }

        /// <summary>
        /// Sets IdPerfil in every row of this company's table to its value left-padded with '0' to
        /// nine characters, e.g. 123 becomes 000000123. The SQL text depends on IDB.CurrentServer.
        /// </summary>
        private bool UpdateEmployeeCode(System.String companyId, IDB transaction)
        {
            bool ret;
            switch (IDB.CurrentServer)
            {
                case ServerType.ACCESS:
                    ret = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdPerfil = REPLACE(STR(IdPerfil, 9), SPACE(1), '0')");
                    break;
                case ServerType.SQLSERVER:
                    ret = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdPerfil = LPAD(IdPerfil, 9, '0')");
                    break;
                // Any other server type runs no statement and reports success.
                default:
                    ret = true;
                    break;
            }

            return ret;
        }
        #endregion

        #region Propiedades

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.KERNEL_ENTERPRISE; }
        }

        #endregion
    }
}
