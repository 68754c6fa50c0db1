using BD;
using System.Collections.Generic;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class EventsAccrualsTable : DbTable
    {
        public EventsAccrualsTable()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "INCIDENCIAS_ACUMULADORES";

            AddDefaultColumns();
            AddColumns1_681();

            m_insertDefaultsMethod = InsertDefaults;
        }

        #region Column Definition
        #region Default Columns

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "IdIncidencia", DataType = BD.DbType.CUSTOM_STRING, Length = 4, Version = 1.0, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "IdAcumulador", DataType = BD.DbType.CUSTOM_STRING, Length = 4, IsPrimaryKey = true, Version = 1.0, ObsoletedInVersion=NorreTra.Version.Version_1_6_8_1, IsObsolete=true });
            AddColumn(new DBColumn { Name = "Operacion", DataType = BD.DbType.CUSTOM_INT, Length = 2, Version = 1.0, IsNotNull = true });       
        }

        /// <summary>
        /// Seeds ten rows: code 0000 and S001 to S009, each mapped to the accumulator with the same
        /// code and Operacion 0. Each SaveValue call runs only if the previous one returned true.
        /// The first failure therefore skips the remaining rows and false is returned; a failure on
        /// S003, for example, leaves S004 to S009 unsaved.
        /// </summary>
        private bool InsertDefaults(string companyId, IDB transaction)
        {
            bool result = false;
            // Every value array below follows this order: event, accumulator, operation.
            string[] fields = new string[] { "IdIncidencia", "IdAcumulador", "Operacion" };
            
            result = SaveValue(transaction, companyId, fields, new string[] { "0000", "0000", "0" });             
            
            if (result)            
                result = SaveValue(transaction, companyId, fields, new string[] { "S001", "S001", "0" });  
            
            if (result)            
                result = SaveValue(transaction, companyId, fields, new string[] { "S002", "S002", "0" });  
            
            if (result)            
                result = SaveValue(transaction, companyId, fields, new string[] { "S003", "S003", "0" });  
            
            if (result)            
                result = SaveValue(transaction, companyId, fields, new string[] { "S004", "S004", "0" });  
           
            if (result)            
                result = SaveValue(transaction, companyId, fields, new string[] { "S005", "S005", "0" });  
            
            if (result)            
                result = SaveValue(transaction, companyId, fields, new string[] { "S006", "S006", "0" });  
           
            if (result)            
                result = SaveValue(transaction, companyId, fields, new string[] { "S007", "S007", "0" });  
            
            if (result)            
                result = SaveValue(transaction, companyId, fields, new string[] { "S008", "S008", "0" });  
            
            if (result)            
                result = SaveValue(transaction, companyId, fields, new string[] { "S009", "S009", "0" });
            return result;
        }
        
        #endregion

        #region Other version
        private void AddColumns1_681()
        {
            // Length comes from CodeLengths.AccrualId instead of the fixed 4 of the obsolete
            // column, and UpdateAccrualCodes runs after the change to convert the stored codes.
            AddColumn(new DBColumn { Name = "IdAcumulador", DataType = BD.DbType.CUSTOM_STRING, Length = NorreTra.CodeLengths.AccrualId, Version = Version.Version_1_6_8_1, IsPrimaryKey = true, IsNotNull = true,
                SubtitutedField="IdAcumulador", SubtitutedTable = m_tableName, AfterUpdateMethod = UpdateAccrualCodes});
        }

        /// <summary>
        /// The queries run in sequence through the given transaction, and the chain stops at the
        /// first one that returns false. Each query targets the table name with companyId appended.
        /// </summary>
        private bool UpdateAccrualCodes(string companyId, IDB transaction)
        {
            
            // The nine short system codes S1 to S9 are mapped first, so a row holding 'S3' becomes
            // 'S003' before any padding runs.
            bool res = transaction.TransactionalNonQuery(string.Format("UPDATE {0}{1} SET IdAcumulador = 'S001' WHERE IdAcumulador = 'S1'", TableName, companyId));
            if (res) res = transaction.TransactionalNonQuery(string.Format("UPDATE {0}{1} SET IdAcumulador = 'S002' WHERE IdAcumulador = 'S2'", TableName, companyId));
            if (res) res = transaction.TransactionalNonQuery(string.Format("UPDATE {0}{1} SET IdAcumulador = 'S003' WHERE IdAcumulador = 'S3'", TableName, companyId));
            if (res) res = transaction.TransactionalNonQuery(string.Format("UPDATE {0}{1} SET IdAcumulador = 'S004' WHERE IdAcumulador = 'S4'", TableName, companyId));
            if (res) res = transaction.TransactionalNonQuery(string.Format("UPDATE {0}{1} SET IdAcumulador = 'S005' WHERE IdAcumulador = 'S5'", TableName, companyId));
            if (res) res = transaction.TransactionalNonQuery(string.Format("UPDATE {0}{1} SET IdAcumulador = 'S006' WHERE IdAcumulador = 'S6'", TableName, companyId));
            if (res) res = transaction.TransactionalNonQuery(string.Format("UPDATE {0}{1} SET IdAcumulador = 'S007' WHERE IdAcumulador = 'S7'", TableName, companyId));
            if (res) res = transaction.TransactionalNonQuery(string.Format("UPDATE {0}{1} SET IdAcumulador = 'S008' WHERE IdAcumulador = 'S8'", TableName, companyId));
            if (res) res = transaction.TransactionalNonQuery(string.Format("UPDATE {0}{1} SET IdAcumulador = 'S009' WHERE IdAcumulador = 'S9'", TableName, companyId));

            // This switch runs only when all the mappings above succeeded, so a failure is kept.
            // Otherwise the result of the padding query reaches the caller.
            if (res)
            switch (IDB.CurrentServer)
            {
                case ServerType.MSSQL:
                    // STR right-justifies the value in four characters and REPLACE turns the
                    // leading spaces into zeros, so '7' becomes '   7' and then '0007'. Codes
                    // starting with S are excluded because STR needs a numeric value.
                    res = transaction.TransactionalNonQuery(string.Format("UPDATE {0}{1} SET IdAcumulador = REPLACE(STR(IdAcumulador, 4), SPACE(1), '0') WHERE IdAcumulador NOT LIKE 'S%'", TableName, companyId));
                    break;
                case ServerType.MYSQL:
                    // LPAD runs over every row with no filter: '12' becomes '0012', and codes
                    // already four characters long, such as 'S001', come out unchanged.
                    res = transaction.TransactionalNonQuery(string.Format("UPDATE {0}{1} SET IdAcumulador = LPAD(IdAcumulador, 4, '0')", TableName, companyId));
                    break;
                default: res = true; //En caso de Access no hace nada mediante la query, pero para que no avise de error lo hacemos nosotros
                    break;
            }

            return res;
        }

        #endregion

        #endregion

        #region Static methods
        #endregion

        #region Internal Class
        #endregion

        /// <summary>
        /// Same EVENTS group as the INCIDENCIAS table.
        /// </summary>
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.EVENTS; }
        }
    }
}
