/*
 * Defines table schemas as DbTable subclasses. Each constructor assigns a fresh m_columns list and
 * m_tableName, then calls private helpers that register DBColumn definitions through AddColumn,
 * each tagged with the schema Version that introduced it. Each class also overrides DatabaseGroup
 * to place its table in a DbGroup. Some tables are flagged obsolete along with the version that
 * retired them, one column names the column it replaces, and one table supplies a default-row
 * method through m_insertDefaultsMethod that takes a company id and a transaction.
 */
using System;
using System.Collections.Generic;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    /// <summary>
    /// Accrual-per-terminal table in the Schedule group, keyed on the pair IdAcumulador plus
    /// Periodo, both present since 0.99.
    /// </summary>
    public class AccrualUploadToDevice : DbTable
    {
        public AccrualUploadToDevice ()
	    {
            // The list is assigned before AddDefaultColumns runs, so the AddColumn calls below
            // fill this instance's own list.
            m_columns = new List<DBColumn>();
            m_tableName = "ACUMULADORES_TERMINAL";
            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            // Both columns carry IsPrimaryKey, so a row is identified by the accumulator and
            // period together, and one accumulator can hold one row per period.
            AddColumn(new DBColumn() { Name = "IdAcumulador", DataType = DbType.String, Length = 4, Version = 0.99, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "Periodo", DataType = DbType.Numeric, Length = 2, Version = 0.99, IsPrimaryKey = true });
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.Schedule; }
        }
    }

    /// <summary>
    /// Filter rows for automated tasks, in the GenericAlarms group, all introduced in 1.59
    /// alongside TAREAS_CONFIGURACION.
    /// </summary>
    public class AutomatedTaskFilters : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.GenericAlarms; }
        }

        public AutomatedTaskFilters()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "TAREAS_CONF_FILTROS";
            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            // All three columns are part of the key, so a task can repeat the same Filtro with
            // different Valor entries, but never the same pair twice.
            AddColumn(new DBColumn() { Name = "IdTarea", DataType = DbType.Identity, Length = 8, Version = 1.59, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "Filtro", DataType = DbType.String, Length = 50, Version = 1.59, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "Valor", DataType = DbType.String, Length = 90, Version = 1.59, IsPrimaryKey = true });
        }
    }

    /// <summary>
    /// Header table for automated tasks: an identity Codigo plus a name and a two-character type,
    /// in the GenericAlarms group.
    /// </summary>
    public class AutomatedTasks : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.GenericAlarms; }
        }

        public AutomatedTasks()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "TAREAS_CONFIGURACION";
            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "Codigo", DataType = DbType.Identity, Length = 8, Version = 1.59, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "Nombre", DataType = DbType.String, Length = 60, Version = 1.59 });
            AddColumn(new DBColumn() { Name = "Tipo", DataType = DbType.String, Length = 2, Version = 1.59 });
        }
    }

    /// <summary>
    /// Per-terminal card status table, in the Employee group. Its columns date from 1.774 and the
    /// table is flagged obsolete from 1.778.
    /// </summary>
    public class CardsStatusTable : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.Employee; }
        }

        public CardsStatusTable ()
	    {
            m_columns = new List<DBColumn>();
            m_tableName = "TARJETAS_ESTADO";
            AddDefaultColumns();
            // The obsolete flag and its version are set after the columns are registered, so the
            // table still describes its full column set.
            m_IsObsolete = true;
            m_ObsoletedInVersion = 1.778;
	    }

        private void AddDefaultColumns()
        {
            // The employee key length comes from CodeLengths.EmployeeId, the same source used by
            // the other employee tables here, so their employee columns share one length.
            AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.String, Length = CodeLengths.EmployeeId, Version = 1.774, IsNotNull = true, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "IdTarjeta", DataType = DbType.Numeric, Length = 2, IsNotNull = true, IsPrimaryKey = true, Version = 1.774 });
            AddColumn(new DBColumn() { Name = "Estado", DataType = DbType.Numeric, Length = 1, IsNotNull = true, Version = 1.774 });
            // IdTerminal is part of the key, so one employee and card can hold a separate status
            // row for each terminal.
            AddColumn(new DBColumn() { Name = "IdTerminal", DataType = DbType.String, Length = 3, Version = 1.774, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "Enviado", DataType = DbType.Numeric, Length = 1, Version = 1.774 });
        }
    }

    /// <summary>
    /// Links a task to a report with an output format, in the GenericAlarms group. Both key columns
    /// are identity-typed and all columns appear in 1.771.
    /// </summary>
    public class EmailReportsTable : DbTable
    {
        public EmailReportsTable()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "LISTADOS_EMAIL";
            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "IdTarea", DataType = DbType.Identity, Length = 8, Version = 1.771, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "Reporte", DataType = DbType.Identity, Length = 8, Version = 1.771, IsPrimaryKey = true });
            // Formato is given no Length, unlike the other numeric columns in this file.
            AddColumn(new DBColumn() { Name = "Formato", DataType = DbType.Numeric, Version = 1.771 });
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.GenericAlarms; }
        }
    }

    /// <summary>
    /// Stores card values per employee, keyed on employee plus card number, with the value held as
    /// binary of length 100.
    /// </summary>
    public class EmployeeCardsTable : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.Employee; }
        }

        public EmployeeCardsTable()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "EMPLEADOS_TARJETAS";
            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.String, Length = CodeLengths.EmployeeId, Version = 1.774, IsNotNull = true, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "IdTarjeta", DataType = DbType.Numeric, Length = 2, IsNotNull = true, IsPrimaryKey = true, Version = 1.774 });
            AddColumn(new DBColumn() { Name = "Valor", DataType = DbType.Binary, Length = 100, IsNotNull = true, Version = 1.774 });
        }
    }

    /// <summary>
    /// Current login-combination table from 1.777. It stores Combinacion as numeric length 2, while
    /// the obsolete EMPLEADOS_COMBINACIONES_LOGIN below, retired in 1.777, stored it as a
    /// three-character string.
    /// </summary>
    public class EmployeeLoginCombinationTable : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.Employee; }
        }

        public EmployeeLoginCombinationTable()
	    {
            m_columns = new List<DBColumn>();
            m_tableName = "EMPLEADOS_COMB_LOGIN";
            // An explicit short name is set here, next to the longer full table name.
            m_ShortTableName = "EMP_COMB_LOG";
            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.String, Length = CodeLengths.EmployeeId, Version = 1.777, IsNotNull = true, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "Combinacion", DataType = DbType.Numeric, Length = 2, IsNotNull = true, IsPrimaryKey = true, Version = 1.777 });
        }
    }

    /// <summary>
    /// Maps an employee to an internal code per device. The device column changes in 1.778, so the
    /// constructor registers the base columns first and then the 1.778 additions.
    /// </summary>
    internal class EmployeeInternalCodeTable : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.Employee; }
        }

        public EmployeeInternalCodeTable()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "EMPLEADOS_RELACION_INT";
            AddDefaultColumns();
            AddColumns1_778();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.String, Length = CodeLengths.EmployeeId, Version = 1.774, IsNotNull = true, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "CodigoInterno", DataType = DbType.String, Length = 20, IsNotNull = true, IsPrimaryKey = true, Version = 1.774 });
            // IdTerminal stays in the definition, flagged obsolete from 1.778, so the
            // version-1.778 column below can refer to it.
            AddColumn(new DBColumn() { Name = "IdTerminal", DataType = DbType.String, Length = 3, IsNotNull = true, IsPrimaryKey = true, Version = 1.774, IsObsolete=true, ObsoletedInVersion=1.778});
        }

        /// <summary>
        /// Adds the columns introduced in 1.778. It is called after AddDefaultColumns, so
        /// IdTerminal has already been registered when NumeroSerie names it as the column it
        /// replaces.
        /// </summary>
        private void AddColumns1_778()
        {
            // NumeroSerie takes over from IdTerminal in this same table, as both SubtitutedField
            // and SubtitutedTable record. It is also longer: 20 characters against 3.
            AddColumn(new DBColumn() { Name = "NumeroSerie", DataType = DbType.String, Length = 20, IsNotNull = true, IsPrimaryKey = true, Version = 1.778, SubtitutedField = "IdTerminal", SubtitutedTable = m_tableName });
        }
    }

    /// <summary>
    /// Maps incident codes to internal codes, in the Schedule group. It is the only table here that
    /// registers a default-row method.
    /// </summary>
    public class EventInternalCode : DbTable
    {
        public EventInternalCode()
	    {
            m_columns = new List<DBColumn>();
            m_tableName = "INCIDENCIAS_RELACION_INT";
            AddDefaultColumns();
            // The base class is handed InsertDefaults as a delegate, so the default rows are
            // written by whatever base-class code invokes m_insertDefaultsMethod, not by the
            // constructor.
            m_insertDefaultsMethod = InsertDefaults;
	    }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "IdIncidencia", DataType = DbType.String, Length = 4, Version = 1.78, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "CodigoInterno", DataType = DbType.String, Length = 4, Version = 1.78 });
        }

        /// <summary>
        /// Writes eleven fixed rows inside the caller's transaction, pairing IdIncidencia values
        /// 0000 to 0010 with internal codes. Each SaveValue runs only if the previous one returned
        /// true. For example, if the row for 0003 fails, rows 0004 to 0010 are never attempted and
        /// false is returned.
        /// </summary>
        private bool InsertDefaults ( string companyId, IDB transaction )
	    {
            bool resultado;
            // The column order here must match the order of every value array passed to SaveValue:
            // the incident code first, then the internal code.
            string[] campos = new string[] { "IdIncidencia", "CodigoInterno" };
            resultado = SaveValue(transaction, companyId, campos, new string[] { "0000", "1" });
            if (resultado)
            {
                resultado = SaveValue(transaction, companyId, campos, new string[] { "0001", "2" });
            }
            if (resultado)
            {
                resultado = SaveValue(transaction, companyId, campos, new string[] { "0002", "3" });
            }
            if (resultado)
            {
                // The internal codes are not consecutive (3 is followed by 5), so the rows cannot
                // be produced from a loop index.
                resultado = SaveValue(transaction, companyId, campos, new string[] { "0003", "5" });
            }
            if (resultado)
            {
                resultado = SaveValue(transaction, companyId, campos, new string[] { "0004", "6" });
            }
            if (resultado)
            {
                resultado = SaveValue(transaction, companyId, campos, new string[] { "0005", "7" });
            }
            if (resultado)
            {
                resultado = SaveValue(transaction, companyId, campos, new string[] { "0006", "9" });
            }
            if (resultado)
            {
                resultado = SaveValue(transaction, companyId, campos, new string[] { "0007", "10" });
            }
            if (resultado)
            {
                resultado = SaveValue(transaction, companyId, campos, new string[] { "0008", "11" });
            }
            if (resultado)
            {
                resultado = SaveValue(transaction, companyId, campos, new string[] { "0009", "12" });
            }
            if (resultado)
            {
                resultado = SaveValue(transaction, companyId, campos, new string[] { "0010", "13" });
            }

            return resultado;
	    }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.Schedule; }
        }
    }

    /// <summary>
    /// Earlier login-combination table, flagged obsolete from 1.777, which is the version in which
    /// EMPLEADOS_COMB_LOGIN appears.
    /// </summary>
    internal class ObsoleteEmployeeLoginCombinationTable : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.Employee; }
        }

        public ObsoleteEmployeeLoginCombinationTable()
	    {
            m_columns = new List<DBColumn>();
            m_tableName = "EMPLEADOS_COMBINACIONES_LOGIN";
            AddDefaultColumns();
            m_IsObsolete = true;
            m_ObsoletedInVersion = 1.777;
	    }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.String, Length = CodeLengths.EmployeeId, Version = 1.774, IsNotNull = true, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "Combinacion", DataType = DbType.String, Length = 3, IsNotNull = true, IsPrimaryKey = true, Version = 1.774 });
        }
    }

    /// <summary>
    /// Employee password store. The key is employee plus IdPassword plus Protocolo, so the same
    /// password slot can hold one value per protocol, with the binary value kept out of the key.
    /// </summary>
    public class EmployeePasswordTable : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.Employee; }
        }

        public EmployeePasswordTable ()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "EMPLEADOS_PASSWORDS";
            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.String, Length = CodeLengths.EmployeeId, Version = 1.774, IsNotNull = true, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "IdPassword", DataType = DbType.Numeric, Length = 2, IsNotNull = true, IsPrimaryKey = true, Version = 1.774 });
            AddColumn(new DBColumn() { Name = "Valor", DataType = DbType.Binary, Length = 100, IsNotNull = true, Version = 1.774 });
            // Protocolo is length 2 here, while the obsolete PASSWORDS_ESTADO declares it with
            // length 1.
            AddColumn(new DBColumn() { Name = "Protocolo", DataType = DbType.Numeric, Length = 2, IsNotNull = true, IsPrimaryKey = true, Version = 1.774 });
        }
    }

    /// <summary>
    /// Pairs a configuration with a user, both identity-typed key columns, in the GenericAlarms
    /// group.
    /// </summary>
    public class FormulaVisibilityTable : DbTable
    {
        public FormulaVisibilityTable()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "FORMULAS_VISIBILIDAD";
            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "IdConfiguracion", DataType = DbType.Identity, Length = 8, Version = 1.772, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "IdUsuario", DataType = DbType.Identity, Length = 8, Version = 1.772, IsPrimaryKey = true });
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.GenericAlarms; }
        }
    }

    /// <summary>
    /// Per-terminal status for login combinations, obsolete from 1.778 like the other status tables
    /// in this file.
    /// </summary>
    internal class LoginCombinationStatusTable : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.Employee; }
        }

        public LoginCombinationStatusTable()
	    {
            m_columns = new List<DBColumn>();
            m_tableName = "COMBINACIONES_LOGIN_ESTADO";
            AddDefaultColumns();
            m_IsObsolete = true;
            m_ObsoletedInVersion = 1.778;
	    }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.String, Length = CodeLengths.EmployeeId, Version = 1.774, IsNotNull = true, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "Combinacion", DataType = DbType.String, Length = 3, IsNotNull = true, IsPrimaryKey = true, Version = 1.774 });
            AddColumn(new DBColumn() { Name = "Estado", DataType = DbType.Numeric, Length = 1, IsNotNull = true, Version = 1.774 });
            AddColumn(new DBColumn() { Name = "IdTerminal", DataType = DbType.String, Length = 3, Version = 1.774, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "Enviado", DataType = DbType.Numeric, Length = 1, Version = 1.774 });
        }
    }

    /// <summary>
    /// Per-terminal password status, obsolete from 1.778. Its key combines employee, password slot,
    /// protocol and terminal.
    /// </summary>
    public class PasswordStatusTable : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.Employee; }
        }

        public PasswordStatusTable ()
	    {
            m_columns = new List<DBColumn>();
            m_tableName = "PASSWORDS_ESTADO";
            AddDefaultColumns();
            m_IsObsolete = true;
            m_ObsoletedInVersion = 1.778;
	    }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.String, Length = CodeLengths.EmployeeId, Version = 1.774, IsNotNull = true, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "IdPassword", DataType = DbType.Numeric, Length = 2, IsNotNull = true, IsPrimaryKey = true, Version = 1.774 });
            AddColumn(new DBColumn() { Name = "Estado", DataType = DbType.Numeric, Length = 1, IsNotNull = true, Version = 1.774 });
            AddColumn(new DBColumn() { Name = "Protocolo", DataType = DbType.Numeric, Length = 1, IsNotNull = true, IsPrimaryKey = true, Version = 1.774 });
            AddColumn(new DBColumn() { Name = "Enviado", DataType = DbType.Numeric, Length = 1, Version = 1.774 });
            AddColumn(new DBColumn() { Name = "IdTerminal", DataType = DbType.String, Length = 3, Version = 1.774, IsPrimaryKey = true });
        }
    }

    /// <summary>
    /// Field-value pairs attached to a terminal command, in the DeviceCommands group. Only
    /// IdComando is a key, so several rows sharing a command id are distinguished by nothing in the
    /// declared key.
    /// </summary>
    internal class TerminalCommandFields : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.DeviceCommands; }
        }

        public TerminalCommandFields()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "TERMINALES_COMANDOS_CAMPOS";
            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "IdComando", DataType = DbType.Identity, Version = 1.778, IsNotNull = true, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "Campo", DataType = DbType.String, Length = 20, Version = 1.778 });
            AddColumn(new DBColumn() { Name = "Valor", DataType = DbType.String, Length = 30, Version = 1.778 });
        }
    }

    /// <summary>
    /// Queue of commands per device serial number, in the DeviceCommands group. Id and NumeroSerie
    /// together form the key.
    /// </summary>
    internal class TerminalCommands : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.DeviceCommands; }
        }

        public TerminalCommands()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "TERMINALES_COMANDOS";
            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "Id", DataType = DbType.Identity, Version = 1.778, IsNotNull = true, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "TipoComando", DataType = DbType.Numeric, Length = 1, Version = 1.778 });
            AddColumn(new DBColumn() { Name = "Enviado", DataType = DbType.Numeric, Length = 1, Version = 1.778 });
            AddColumn(new DBColumn() { Name = "NumeroSerie", DataType = DbType.String, Length = 50, Version = 1.778, IsNotNull = true, IsPrimaryKey = true});
            AddColumn(new DBColumn() { Name = "Accion", DataType = DbType.Numeric, Length = 1, Version = 1.778 });
            // TimeStamp is declared with the Identity type and a Length of 1.
            AddColumn(new DBColumn() { Name = "TimeStamp", DataType = DbType.Identity, Length = 1, Version = 1.778 });
        }
    }

    /// <summary>
    /// Rounding ranges per schedule, in the ScheduleDetail group. No column is flagged
    /// IsPrimaryKey, so the definition declares no key.
    /// </summary>
    public class WorkdayRoundingsTable : DbTable
    {
        public WorkdayRoundingsTable()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "HORARIOS_E_S";
            // The short name is set equal to the full table name instead of a separate
            // abbreviation.
            m_ShortTableName = m_tableName;
            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "IdHorario", DataType = DbType.String, Length = 5, Version = 1.63 });
            AddColumn(new DBColumn() { Name = "Tipo", DataType = DbType.Numeric, Length = 1, Version = 1.63 });
            // Desde, Hasta and Redondeada are four-character strings, so times are stored as text
            // and not as numbers.
            AddColumn(new DBColumn() { Name = "Desde", DataType = DbType.String, Length = 4, Version = 1.63 });
            AddColumn(new DBColumn() { Name = "Hasta", DataType = DbType.String, Length = 4, Version = 1.63 });
            AddColumn(new DBColumn() { Name = "Redondeada", DataType = DbType.String, Length = 4, Version = 1.63 });
            AddColumn(new DBColumn() { Name = "IdTipoDia", DataType = DbType.String, Length = 1, Version = 1.63 });
        }

        public override DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.ScheduleDetail;
            }
        }
    }
}
