using System;
using System.Collections.Generic;
using BD;
using Shared.Common;

namespace Database.Enterprise.Company
{
    /// <summary>
    /// Clase de Gestión de la Tabla EMPLEADOS_ESTADO
    /// </summary>
    public class EmployeeStateTable : DbTable
    {
        /// <summary>
        /// Constructor de la clase. Objeto Columnas con la estructura de la tabla
        /// </summary>
        public EmployeeStateTable(SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "EMPLEADOS_ESTADO";
            this.AddDefaultColumns();
            // When rows are first created, InsertDefaults seeds one state row for each pair of
            // employee and terminal.
            this.m_insertUpdateMethod = InsertDefaults;
            AddColumns1_641();
            // The 1.641 Codigo must be declared before Enviado so that the key replacement comes
            // first.
            this.AddColumns1_774();
        }

        /// <summary>
        /// Columnas por defecto de la tabla EMPLEADOS_ESTADO
        /// </summary>
        private void AddDefaultColumns()
        {
            // The table first appears in 1.450, and this 9-character Codigo is retired in 1.641.
            base.AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.String, Length = 9, CurrentVersion = 1.450, IsPrimaryKey = true, ObsoletedInVersion = 1.641, IsObsolete = true });
            base.AddColumn(new DBColumn { Name = "IdTerminal", DataType = DbType.String, Length = 3, CurrentVersion = 1.450, IsPrimaryKey = true });
            // A new row defaults to state 1.
            base.AddColumn(new DBColumn { Name = "Estado", DataType = DbType.Numeric, Length = 1, DefaultValue = 1, CurrentVersion = 1.450 });
        }

        /// <summary>
        /// Version 1.641 - Columnas que sustituyen a las categóricas de la tabla EMPLEADOS_ESTADO
        /// </summary>
        private void AddColumns1_641()
        {
            base.AddColumn(new DBColumn {
                Name = "Codigo", DataType = DbType.String, Length = CommonData.CodeLenghts.CodeLengths.EmployeeId, CurrentVersion = 1.641, IsNotNull = true, IsPrimaryKey = true, SubtitutedField = "Codigo", SubtitutedTable = this.m_tableName,
                AfterUpdateMethod = UpdateEmployeeCode
            });
        }

        /// <summary>
        /// Actualización de la columna Codigo a 9 caracteres con ceros a la izquierda
        /// </summary>
        private bool UpdateEmployeeCode(double version, string companyId, IDB transaction)
        {
            bool result;
            switch (IDB.CurrentServer)
            {
                case ServerType.FireBird:
                    // Right-aligns Codigo to 9 and turns the spaces into zeros, so 5 becomes
                    // 000000005.
                    result = transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET Codigo = REPLACE(STR(Codigo, 9), SPACE(1), '0')");
                    break;

                case ServerType.MySql:
                    result = transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET Codigo = LPAD(Codigo, 9, '0')");
                    break;

                default:
                    // Servers without a case are left untouched and treated as successful.
                    result = true;
                    break;
            }
            return result;
        }

        public bool InsertDefaults(string companyId, IDB transaction)
        {
            // Cross-joins every employee whose Estado is not 2 with every terminal, copying the
            // employee state: 3 employees and 2 terminals give 6 rows. The company suffix is
            // appended to all three table names.
            return transaction.TransactionalNonQuery(string.Format(@"INSERT INTO EMPLEADOS_ESTADO{0} (Codigo, Estado, IdTerminal) SELECT e.Codigo, e.Estado, t.Codigo IdTerminal FROM EMPLEADOS{0} e CROSS JOIN TERMINALES{0} t WHERE e.Estado <> 2", companyId));
        }

        /// <summary>
        /// Version 1.774 - Columna Enviado de la tabla EMPLEADOS_ESTADO
        /// </summary>
        private void AddColumns1_774()
        {
            // Added in 1.774 and already obsolete in 1.778.
            base.AddColumn(
            new DBColumn
            {
                Name = "Enviado",
                DataType = DbType.Numeric,
                Length = 1,
                CurrentVersion = 1.774,
                IsObsolete = true,
                ObsoletedInVersion = 1.778
            });
        }

        public override DbGroup DatabaseGroup => DbGroup.EmployeeTables;
    }
}
