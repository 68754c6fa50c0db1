/*
 * Defines the HORARIO_COSTES table, keyed by day type, cost id and workday. In 1.5.8, IdCoste is
 * redeclared from 3 to 4 characters and made required. UpdateToColumn1_55 then left-pads every
 * stored cost id with zeros to fit the new width.
 */
using BD;
using System.Collections.Generic;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class WorkdayPayroll : DbTable
    {
        public WorkdayPayroll()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "HORARIO_COSTES";

            AddDefaultColumns();
            AddColumn1_55();
        }

        #region Column Definition
        #region Default Columns

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "IdTipoDia", DataType = BD.DbType.CUSTOM_STRING, Length = 1, Version = Version.Version_1_0, IsPrimaryKey = true });
            // The 3-character key column, obsolete from 1.5.8.
            AddColumn(new DBColumn { Name = "IdCoste", DataType = BD.DbType.CUSTOM_STRING, Length = 3, Version = Version.Version_1_0, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = Version.Version_1_5_8 });
            AddColumn(new DBColumn { Name = "IdHorario", DataType = BD.DbType.CUSTOM_STRING, Length = 4, Version = Version.Version_1_0, IsPrimaryKey = true });
        }

        #endregion

        #region Other versions

        private void AddColumn1_55()
        {
            AddColumn(new DBColumn { 
                                        Name = "IdCoste", 
                                        DataType = BD.DbType.CUSTOM_STRING, 
                                        Length = 4, 
                                        Version = Version.Version_1_5_8, 
                                        IsPrimaryKey = true, 
                                        IsNotNull = true, 
                                        SubtitutedField = "IdCoste", 
                                        SubtitutedTable = m_tableName, 
                                        AfterUpdateMethod = UpdateToColumn1_55 
                                    });
        }

        /// <summary>
        /// Reads every IdCoste into a list first, so the reader is closed before any update runs
        /// through the same transaction object, then updates one id at a time. A query error
        /// returns false before any update, and the loop stops at the first failed save.
        /// </summary>
        private bool UpdateToColumn1_55(string companyId, IDB transaction)
        {
            string[] fields = new string[] { "IdCoste" };
            string where = "IdCoste = '{0}'";

            List<string> ids = new List<string>();
            IDB data = transaction;
            data.Query("SELECT IdCoste FROM " + m_tableName + companyId, true);
            while (data.Read())
            {
                ids.Add(data.GetString("IdCoste"));
            }
            data.CloseReader();

            bool success = !data.HasErrors;
            for(int i=0; success && i < ids.Count; i++)
            {
                // PadLeft adds zeros up to four characters, so '12' becomes '0012' and '123'
                // becomes '0123'; ids of four or more characters stay as they are.
                string[] fieldValues = new string[] { ids[i].PadLeft(4, '0') };
                // The WHERE clause matches the original id with single quotes doubled, so every
                // row holding that id is updated.
                success = transaction.TransactionSave(m_tableName + companyId, fields, fieldValues, string.Format(where, ids[i].Replace("'", "''")));
            }

            return success;
        }

        #endregion
        #endregion

        #region Static methods

        #endregion

        #region Internal Class

        #endregion

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.WORKDAYS; }
        }
    }
}
