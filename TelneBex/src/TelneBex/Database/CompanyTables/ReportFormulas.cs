/*
 * Declares the LISTADOS_FOR report formula table and the data step that runs when its schema
 * reaches 1.721. The numeric Id key of 1.59 is obsoleted at 1.721 and re-declared as a
 * 32-character text key. Nombre arrives in 1.721 with UpdateTo1_721 as its after-update method,
 * and IdUsuario arrives in 1.773. UpdateTo1_721 fills the new Nombre from the matching formula
 * rows of LISTADOS_COLUMNAS and then deletes rows there.
 */
using System.Collections.Generic;
using TelneBex.Idioma;
using BD;

using TelneBex.Database;

namespace TelneBex.Database.CompanyTables
{
    public class ReportFormulas : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.Reports;
            }
        }

        public ReportFormulas()
           : base()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "LISTADOS_FOR";
            AddDefaultColumns();
            AddColumns1_721();
            AddColumns1_772();
        }

        /// <summary>
        /// Sets each formula's Nombre to the Nombre of the LISTADOS_COLUMNAS row whose Valor equals
        /// the formula Id and whose Tipo is 'Formula'. For example, formula Id '7' with a column
        /// row of Valor '7', Tipo 'Formula' and Nombre 'Total' ends with Nombre 'Total'. companyId
        /// is appended to both table names.
        /// </summary>
        public bool UpdateTo1_721(string companyId, IDB transaction)
        {
            bool result;
            switch (IDB.CurrentServer)
            {
                case ServerType.MySQL:
                    result = transaction.TransactionalNonQuery(string.Format("UPDATE LISTADOS_FOR{0} f"
                        + " INNER JOIN LISTADOS_COLUMNAS{0} c ON f.Id = c.Valor"
                        + " SET f.Nombre = c.Nombre WHERE c.Tipo = 'Formula'", companyId));
                    break;

                case ServerType.MSSQL:
                    result = transaction.TransactionalNonQuery(string.Format("UPDATE f"
                        + " SET f.Nombre = c.Nombre"
                        + " FROM LISTADOS_FOR{0} f INNER JOIN LISTADOS_COLUMNAS{0} c ON f.Id = c.Valor"
                        + " WHERE c.Tipo = 'Formula'", companyId));
                    break;

                // The Oracle form updates through a correlated subquery instead of a join.
                case ServerType.Oracle:
                    // MAX picks one name when several rows match, and the EXISTS filter stops
                    // formulas with no matching row from having Nombre set to null.
                    result = transaction.TransactionalNonQuery(string.Format("UPDATE LISTADOS_FOR{0} f SET f.Nombre ="
                        + " (SELECT MAX(c.Nombre) FROM LISTADOS_COLUMNAS{0} c"
                        + " WHERE c.Valor = f.Id AND c.Tipo = 'Formula')"
                        + " WHERE EXISTS (SELECT 1 FROM LISTADOS_COLUMNAS{0} c"
                        + " WHERE c.Valor = f.Id AND c.Tipo = 'Formula')", companyId));
                    break;

                // Servers with no case here skip the copy but still reach the delete below.
                default:
                    result = true;
                    break;
            }

            // Rows with IdListado 0 are deleted only after the copy succeeded; the method returns
            // the result of whichever step ran last.
            if (result)
                result = transaction.TransactionDelete("LISTADOS_COLUMNAS" + companyId, "IdListado = 0");

            return result;
        }

        private void AddColumns1_721()
        {
            AddColumn(new DBColumn()
            {
                Name = "Id",
                DataType = DbType.Text,
                Length = 32,
                Version = 1.721,
                IsNotNull = true,
                IsPrimaryKey = true,
                SubtitutedField = "Id",
                SubtitutedTable = TableName
            });

            AddColumn(new DBColumn()
            {
                Name = "Nombre",
                DataType = DbType.Text,
                Length = 90,
                Version = 1.721,
                AfterUpdateMethod = UpdateTo1_721
            });
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn()
            {
                Name = "Id",
                DataType = DbType.Number,
                Length = 8,
                Version = 1.59,
                IsPrimaryKey = true,
                IsObsolete = true,
                ObsoletedInVersion = 1.721
            });

            AddColumn(new DBColumn()
            {
                Name = "Valor",
                DataType = DbType.Text,
                Length = 50,
                Version = 1.59
            });

            AddColumn(new DBColumn()
            {
                Name = "Tipo",
                DataType = DbType.Text,
                Length = 20,
                Version = 1.59
            });
        }

        private void AddColumns1_772()
        {
            AddColumn(new DBColumn()
            {
                Name = "IdUsuario",
                DataType = DbType.Number,
                Length = 8,
                Version = 1.773
            });
        }
    }
}
