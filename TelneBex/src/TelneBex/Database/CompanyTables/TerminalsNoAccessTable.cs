/*
 * Defines TERMINALES_SIN_ACCESO, which pairs a terminal's three-character IdTerminal with a Desde
 * and a Hasta value, each eight characters wide, and reports the Terminals group.
 */
using System.Collections.Generic;

using BD;

namespace TelneBex.Database.CompanyTables
{
    public class TerminalsNoAccessTable : BD.DbTable
    {
        public TerminalsNoAccessTable()
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "TERMINALES_SIN_ACCESO";

            this.AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            this.AddColumn(new DBColumn
            {
                Name = "IdTerminal",
                DataType = DbType.Char,
                Length = 3,
                Version = NoAccessTerminalsVersions.TABLA_INICIAL,
                IsPrimaryKey = true
            });

            // IdTerminal and Desde together form the primary key, so one terminal may have several
            // rows as long as their Desde values differ; Hasta is not part of the key but is
            // marked not-null.
            this.AddColumn(new DBColumn
            {
                Name = "Desde",
                DataType = DbType.Char,
                Length = 8,
                Version = NoAccessTerminalsVersions.TABLA_INICIAL,
                IsPrimaryKey = true
            });

            this.AddColumn(new DBColumn
            {
                Name = "Hasta",
                DataType = DbType.Char,
                Length = 8,
                Version = NoAccessTerminalsVersions.TABLA_INICIAL,
                IsNotNull = true
            });
        }

        public override BD.DbGroup DatabaseGroup
        {
            get { return DbGroup.Terminals; }
        }
    }
}
