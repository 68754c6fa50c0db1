/*
 * Defines TERMINALES_FRANJAS, keyed by a two-character Codigo together with the terminal's
 * IdTerminal, with a fifty-character Descripcion and seven numbered groups of columns. The
 * constructor sets the table name and builds all columns through AddDefaultColumns. DatabaseGroup
 * places the table in the Terminals group.
 */
using System.Collections.Generic;

using BD;

namespace TelneBex.Database.CompanyTables
{
    public class TerminalsTimeSlotsTable : BD.DbTable
    {
        public TerminalsTimeSlotsTable()
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "TERMINALES_FRANJAS";

            this.AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            this.AddColumn(new DBColumn
            {
                Name = "Codigo",
                DataType = DbType.Char,
                Length = 2,
                Version = TerminalTimeSlotVersions.TABLA_INICIAL,
                IsPrimaryKey = true
            });

            // The key is composite, so the same two-character Codigo can be reused by different
            // terminals.
            this.AddColumn(new DBColumn
            {
                Name = "IdTerminal",
                DataType = DbType.Char,
                Length = 3,
                Version = TerminalTimeSlotVersions.TABLA_INICIAL,
                IsPrimaryKey = true
            });

            this.AddColumn(new DBColumn
            {
                Name = "Descripcion",
                DataType = DbType.Char,
                Length = 50,
                Version = TerminalTimeSlotVersions.TABLA_INICIAL
            });

            // The loop runs for i from 1 through 7 and adds three columns on each pass, in the
            // order Desde, Hasta, Sin. For example, the third pass adds Desde3, Hasta3 and Sin3.
            // That gives 21 generated columns and 24 in total.
            for (int i = 1; i < 8; i++)
            {
                this.AddColumn(new DBColumn
                {
                    Name = "Desde" + i.ToString(),
                    DataType = DbType.Char,
                    Length = 4,
                    Version = TerminalTimeSlotVersions.TABLA_INICIAL
                });

                this.AddColumn(new DBColumn
                {
                    Name = "Hasta" + i.ToString(),
                    DataType = DbType.Char,
                    Length = 4,
                    Version = TerminalTimeSlotVersions.TABLA_INICIAL
                });

                this.AddColumn(new DBColumn
                {
                    Name = "Sin" + i.ToString(),
                    DataType = DbType.Numeric,
                    Length = 1,
                    Version = TerminalTimeSlotVersions.TABLA_INICIAL
                });
            }
        }

        public override BD.DbGroup DatabaseGroup
        {
            get { return DbGroup.Terminals; }
        }
    }
}
