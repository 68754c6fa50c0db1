/*
 * Describes EMPLEADOS_CARAS through its version history. The constructor replays each step in
 * order: the 1.420 base columns, the re-keyed IdEmpleado of 1.641, Cadena and IdCara at 1.790,
 * Cara again at 1.791, IdCara again at 1.809, and finally the whole table marked obsolete at 1.81.
 * Hooks attached to columns and to the table rewrite stored data: employee codes are zero-padded
 * to nine characters, and IdCara becomes 255 for rows with a photo. Before the table goes, its
 * rows are copied into EMPLEADOS_BIOMETRIAS.
 */
namespace Database.Enterprise.Company
{
    using BD;
    using CommonData.CodeLenghts;

    public class EmployeeFacesTable : DbTable
    {
        public EmployeeFacesTable(Shared.Common.SoftwareType software)
            : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();

            m_tableName = "EMPLEADOS_CARAS";

            AddDefaultColumns();

            AddColumns1_641();

            AddColumns1_790();

            AddColumns1_791();

            AddColumns1_809();

            // Comes last because it flags the table itself rather than adding a column.
            DeleteTable1_810();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.String, Length = CodeLengths.EmployeeId, CurrentVersion = 1.420, IsPrimaryKey = true, ObsoletedInVersion = 1.641, IsObsolete = true });
            // The first binary Cara column is marked obsolete at 1.790 and defined again at 1.791
            // by AddColumns1_791.
            AddColumn(new DBColumn { Name = "Cara", DataType = DbType.Binary, Length = 2, CurrentVersion = 1.420, ObsoletedInVersion = 1.790, IsObsolete = true });
        }

        private void AddColumns1_641()
        {
            AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.String, Length = CodeLengths.EmployeeId, CurrentVersion = 1.641, IsNotNull = true, IsPrimaryKey = true, SubtitutedField = "IdEmpleado", SubtitutedTable = m_tableName, AfterUpdateMethod = UpdateEmployeeCode });
        }

        /// <summary>
        /// Picks the SQL by IDB.CurrentServer. On SQL Server, STR right-aligns the value in nine
        /// characters and REPLACE turns the leading spaces into zeros. On MySQL, LPAD pads to nine
        /// with '0'. For example, '42' becomes '000000042' on either server. Any other server runs
        /// nothing and reports success.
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

        private void AddColumns1_790()
        {
            AddColumn(new DBColumn { Name = "Cadena", DataType = DbType.WideString, Length = 2000, CurrentVersion = 1.790 });
            // IdCara first appears here as a key with default "1", and is defined again with an
            // update hook in AddColumns1_809.
            AddColumn(new DBColumn { Name = "IdCara", DataType = DbType.Int, IsNotNull = true, DefaultValue = 1.ToString(), IsPrimaryKey = true, CurrentVersion = 1.790, SubtitutedField = "IdCara", SubtitutedTable = m_tableName, IsObsolete = true });
        }

        private void AddColumns1_791()
        {
            AddColumn(new DBColumn { Name = "Cara", DataType = DbType.Binary, Length = 2, CurrentVersion = 1.791 });
        }

        private void AddColumns1_809()
        {
            AddColumn(new DBColumn { Name = "IdCara", DataType = DbType.Int, IsNotNull = true, DefaultValue = 1.ToString(), IsPrimaryKey = true, CurrentVersion = 1.809, AfterUpdateMethod = UpdateIdCara });
        }

        /// <summary>
        /// Every row with a non-null Cara photo gets IdCara 255, and rows without a photo are
        /// untouched. Because the value goes straight into the statement, companyid must already be
        /// a valid table-name suffix.
        /// </summary>
        private bool UpdateIdCara(double version, string companyid, IDB transaction)
        {
            return transaction.TransactionalNonQuery("UPDATE " + TableName + companyid + " SET IdCara = 255 WHERE Cara IS NOT NULL");
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside the quoted literals of the INSERT built
        /// by CopyToBiometriesTable. Null passes through as null, which string.Format then writes
        /// as empty text.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// This is the before-update hook set by DeleteTable1_810, and it returns true at once when
        /// this company's table does not exist. Otherwise it reads every row ordered by employee
        /// and IdCara and builds all INSERT statements into a list. It closes the reader, so none
        /// is open while the inserts run, then executes them, stopping at the first failure and
        /// returning false. Each row becomes Tipo 2, Numero 0, Formato 0, Algoritmo "7.0" and
        /// BajoCoaccion 0, with Indice taken from IdCara.
        /// </summary>
        private bool CopyToBiometriesTable(double version, string companyid, IDB transaction)
        {
            if (!transaction.TransactionTableExists(m_tableName + companyid, false))
                return true;

            bool result = true;
            System.Collections.Generic.List<string> queries = new System.Collections.Generic.List<string>();

            string qInsert = "INSERT INTO EMPLEADOS_BIOMETRIAS" + companyid + "(IdEmpleado, Tipo, Numero, Indice, Formato, Algoritmo, Cadena, BajoCoaccion) VALUES('{0}',{1},{2},{3},{4},'{5}','{6}',{7})";
            string qSelect = "SELECT IdEmpleado, IdCara, Cadena, Cara FROM " + m_tableName + companyid + " ORDER BY IdEmpleado, IdCara";
            transaction.Query(qSelect, true);

            string idEmpleado;
            int idCara;
            string cadena;
            object foto;
            string query;

            while (transaction.Read())
            {
                idEmpleado = transaction.GetString("IdEmpleado");
                idCara = transaction.GetInt("IdCara");
                cadena = transaction.GetString("Cadena");
                foto = transaction.GetData("Cara", null);
                // A photo overrides the template: Indice becomes 127 and Cadena becomes the photo
                // bytes in Base64, so bytes 01 02 03 give "AQID".
                if (foto != null)
                {
                    idCara = 127;
                    cadena = System.Convert.ToBase64String((byte[])foto);
                }

                query = string.Format(qInsert, EscapeQuotes(idEmpleado), 2, 0, idCara, 0, "7.0", EscapeQuotes(cadena), 0);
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
        /// Marks the whole table obsolete at 1.81 and attaches CopyToBiometriesTable as its
        /// before-update step, so stored faces are carried into EMPLEADOS_BIOMETRIAS.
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
