/*
 * Defines EMPLEADOS_HUELLAS, which holds fingerprint templates per employee and finger. Algoritmo
 * is added as a key at 1.32, and IdEmpleado is re-keyed at 1.641 with a hook that zero-pads
 * existing codes. At 1.81 the table is marked obsolete, and a before-update hook copies each
 * fingerprint into EMPLEADOS_BIOMETRIAS with Tipo 1 and the finger as Numero.
 */
namespace Database.Enterprise.Company
{
    using BD;
    using CommonData.CodeLenghts;
    using CommonData.PushSDK.BioData;
    using ExtensionMethods;

    public class EmployeeFingerprintTable : DbTable
    {
        public EmployeeFingerprintTable(Shared.Common.SoftwareType software)
            : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();

            m_tableName = "EMPLEADOS_HUELLAS";

            AddDefaultColumns();

            AddColumns1_32();

            AddColumns1_641();

            DeleteTable1_810();
        }

        private void AddDefaultColumns()
        {
            // The original IdEmpleado key becomes obsolete at 1.641, where a not-null definition
            // with a padding hook replaces it.
            AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.String, Length = CodeLengths.EmployeeId, CurrentVersion = 1.0, IsPrimaryKey = true, ObsoletedInVersion = 1.641, IsObsolete = true });
            AddColumn(new DBColumn { Name = "Dedo", DataType = DbType.Int, Length = 2, IsPrimaryKey = true, DefaultValue = 0, CurrentVersion = 1.00 });
            AddColumn(new DBColumn { Name = "Cadena", DataType = DbType.WideString, Length = 2000, IsNotNull = true, CurrentVersion = 1.00 });
        }

        private void AddColumns1_32()
        {
            // Algoritmo is a small integer key defaulting to 9. When copied, it is written as
            // decimal text, so 9 becomes '9' in the string Algoritmo column of
            // EMPLEADOS_BIOMETRIAS.
            AddColumn(new DBColumn { Name = "Algoritmo", DataType = DbType.SmallInt, DefaultValue = 9, Length = 2, IsPrimaryKey = true, IsNotNull = true, CurrentVersion = 1.32 });
        }

        private void AddColumns1_641()
        {
            AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.String, Length = CodeLengths.EmployeeId, CurrentVersion = 1.641, IsNotNull = true, IsPrimaryKey = true, SubtitutedField = "IdEmpleado", SubtitutedTable = m_tableName, AfterUpdateMethod = UpdateEmployeeCode });
        }

        /// <summary>
        /// Pads employee codes to nine characters with leading zeros, so '7' becomes '000000007'.
        /// It uses STR and REPLACE on SQL Server and LPAD on MySQL. Other servers skip the update
        /// and report success.
        /// </summary>
        private bool UpdateEmployeeCode(double version, string companyId, IDB transaction)
        {
            bool result;

            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    result = transaction.TransactionalNonQuery(string.Concat("UPDATE ", TableName, companyId, " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')"));
                    break;
                case ServerType.MySql:
                    result = transaction.TransactionalNonQuery(string.Concat("UPDATE ", TableName, companyId, " SET IdEmpleado = LPAD(IdEmpleado, 9, '0')"));
                    break;
                default:
                    result = true;
                    break;
            }

            return result;
        }

        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns true when this company's table is absent. Otherwise it reads all rows ordered by
        /// employee and finger and builds one INSERT per row. It closes the reader before running
        /// the inserts in order, and stops at the first failed insert, returning false. Inserts
        /// that already ran are not removed by this method.
        /// </summary>
        private bool CopyToBiometriesTable(double version, string companyid, IDB transaction)
        {
            if (!transaction.TransactionTableExists(m_tableName + companyid, false))
                return true;

            bool result = true;
            System.Collections.Generic.List<string> queries = new System.Collections.Generic.List<string>();

            string qInsert = "INSERT INTO EMPLEADOS_BIOMETRIAS" + companyid + "(IdEmpleado, Tipo, Numero, Indice, Formato, Algoritmo, Cadena, BajoCoaccion) VALUES('{0}',{1},{2},{3},{4},'{5}','{6}',{7})";
            string qSelect = "SELECT IdEmpleado, Dedo, Algoritmo, Cadena FROM " + m_tableName + companyid + " ORDER BY IdEmpleado, Dedo";
            transaction.Query(qSelect, true);

            string idEmpleado;
            FingerType numero;
            string algoritmo;
            string cadena;
            string query;

            while (transaction.Read())
            {
                idEmpleado = transaction.GetString("IdEmpleado");
                // Dedo passes through FingerType via ParseEnum and is turned back into a number
                // with GetHashCode for Numero. For an int-based enum, GetHashCode returns the
                // underlying value.
                numero = transaction.GetInt("Dedo").ParseEnum<FingerType>(null);
                algoritmo = transaction.GetInt("Algoritmo").ToString();
                cadena = transaction.GetString("Cadena");

                // Writes Tipo 1 here, where the face copy writes 2. Indice, Formato and
                // BajoCoaccion are fixed at 0, and only the employee and template text are
                // quote-escaped.
                query = string.Format(qInsert, EscapeQuotes(idEmpleado), 1, numero.GetHashCode(), 0, 0, algoritmo, EscapeQuotes(cadena), 0);
                queries.Add(query);
            }
            transaction.CloseReader();

            for (int i = 0; result && i < queries.Count; i++)
            {
                string insertQuery = queries[i];
                result = transaction.TransactionalNonQuery(insertQuery);
            }

            return result;
        }

        /// <summary>
        /// Marks the table obsolete at 1.81 with CopyToBiometriesTable as its before-update step.
        /// </summary>
        private void DeleteTable1_810()
        {
            BeforeUpdateMethod = CopyToBiometriesTable;
            m_IsObsolete = true;
            m_ObsoletedInVersion = 1.81;
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.BD; }
        }
    }
}
