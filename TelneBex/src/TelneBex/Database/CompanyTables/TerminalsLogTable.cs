/*
 * Defines the schema of the TERMINALES_HISTORICO table. It has a 64-character Codigo key, the
 * terminal's three-character IdTerminal, fixed-width Fecha and Hora text, an order and a message
 * identifier, and five decimal counters. The constructor sets the column list and the table name
 * and then adds every column, each tagged with the TerminalsLogVersions initial version. Its
 * DatabaseGroup is IncomingData, unlike the other terminal tables, which report Terminals.
 */
using System.Collections.Generic;

using BD;

namespace TelneBex.Database.CompanyTables
{
    public class TerminalsLogTable : BD.DbTable
    {
        public TerminalsLogTable()
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "TERMINALES_HISTORICO";

            this.AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            // Codigo is the only column marked as primary key, so each log row is identified by
            // this 64-character value alone; no column in this table is marked not-null.
            this.AddColumn(new DBColumn
            {
                Name = "Codigo",
                DataType = DbType.Char,
                Length = 64,
                Version = TerminalsLogVersions.TABLA_INICIAL,
                IsPrimaryKey = true
            });

            // IdTerminal has the same three-character width as the terminal code columns in the
            // other terminal tables, but it is not declared as a key here.
            this.AddColumn(new DBColumn
            {
                Name = "IdTerminal",
                DataType = DbType.Char,
                Length = 3,
                Version = TerminalsLogVersions.TABLA_INICIAL
            });

            this.AddColumn(new DBColumn
            {
                Name = "Fecha",
                DataType = DbType.Char,
                Length = 8,
                Version = TerminalsLogVersions.TABLA_INICIAL
            });

            this.AddColumn(new DBColumn
            {
                Name = "Hora",
                DataType = DbType.Char,
                Length = 6,
                Version = TerminalsLogVersions.TABLA_INICIAL
            });

            this.AddColumn(new DBColumn
            {
                Name = "IdOrden",
                DataType = DbType.Integer,
                Length = 3,
                Version = TerminalsLogVersions.TABLA_INICIAL
            });

            this.AddColumn(new DBColumn
            {
                Name = "IdMensaje",
                DataType = DbType.Decimal,
                Length = 4,
                Version = TerminalsLogVersions.TABLA_INICIAL
            });

            // Correctos, Ignorados, Actualizados, Invalidos and Otros all share one shape, Decimal
            // with length 4, and differ only in name.
            this.AddColumn(new DBColumn
            {
                Name = "Correctos",
                DataType = DbType.Decimal,
                Length = 4,
                Version = TerminalsLogVersions.TABLA_INICIAL
            });

            this.AddColumn(new DBColumn
            {
                Name = "Ignorados",
                DataType = DbType.Decimal,
                Length = 4,
                Version = TerminalsLogVersions.TABLA_INICIAL
            });

            this.AddColumn(new DBColumn
            {
                Name = "Actualizados",
                DataType = DbType.Decimal,
                Length = 4,
                Version = TerminalsLogVersions.TABLA_INICIAL
            });

            this.AddColumn(new DBColumn
            {
                Name = "Invalidos",
                DataType = DbType.Decimal,
                Length = 4,
                Version = TerminalsLogVersions.TABLA_INICIAL
            });

            this.AddColumn(new DBColumn
            {
                Name = "Otros",
                DataType = DbType.Decimal,
                Length = 4,
                Version = TerminalsLogVersions.TABLA_INICIAL
            });
        }

        public override BD.DbGroup DatabaseGroup
        {
            // Because this returns IncomingData, GetTablesByGroup(DbGroup.Terminals) leaves this
            // table out, even though EnterpriseDbManager registers it beside the other terminal
            // tables.
            get { return DbGroup.IncomingData; }
        }
    }
}
