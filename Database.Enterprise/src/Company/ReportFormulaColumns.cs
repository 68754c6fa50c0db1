/*
 * Declares the LISTADOS_FOR_COL table, which holds one row per formula operand, with its name,
 * letter alias, type and value, tied to a LISTADOS_FOR row by IdFormula. The column list keeps the
 * 1.59 layout, marks IdFormula, Tipo and Valor obsolete from 1.721, and then declares those three
 * again at 1.721 with IdFormula as a string.
 */
using System;
using System.Collections.Generic;
using BD;
using DB;
using Shared.Common;

namespace Database.Enterprise.Company
{
    public class ReportFormulaColumns : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.Reports;
            }
        }

        public ReportFormulaColumns(SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "LISTADOS_FOR_COL";
            this.AddDefaultColumns();
            // m_tableName is set before either column list is built; AddColumns1_721 reads
            // base.TableName for SubtitutedTable, and it runs after the defaults.
            this.AddColumns1_721();
        }

        private void AddColumns1_721()
        {
            // IdFormula becomes a 32-character string, which holds the decimal ids that
            // SaveFormula in ReportColunn builds from ticks, at most 19 digits for a long.
            base.AddColumn(new DBColumn
            {
                Name = "IdFormula",
                DataType = DbType.String,
                Length = 32,
                CurrentVersion = 1.721,
                IsNotNull = true,
                IsPrimaryKey = true,
                SubtitutedField = "IdFormula",
                SubtitutedTable = base.TableName
            });
            base.AddColumn(new DBColumn
            {
                Name = "Tipo",
                DataType = DbType.String,
                Length = 20,
                CurrentVersion = 1.721,
                IsNotNull = true,
                IsPrimaryKey = true,
                SubtitutedField = "Tipo",
                SubtitutedTable = base.TableName
            });
            base.AddColumn(new DBColumn
            {
                Name = "Valor",
                DataType = DbType.String,
                Length = 50,
                CurrentVersion = 1.721,
                IsNotNull = true,
                IsPrimaryKey = true,
                SubtitutedField = "Valor",
                SubtitutedTable = base.TableName
            });
        }

        private void AddDefaultColumns()
        {
            // Obsolete from 1.721 and replaced by the string IdFormula declared in
            // AddColumns1_721.
            base.AddColumn(new DBColumn
            {
                Name = "IdFormula",
                DataType = DbType.Number,
                Length = 8,
                CurrentVersion = 1.59,
                IsPrimaryKey = true,
                IsObsolete = true,
                ObsoletedInVersion = 1.721
            });
            base.AddColumn(new DBColumn
            {
                Name = "Nombre",
                DataType = DbType.String,
                Length = 90,
                CurrentVersion = 1.59
            });
            // Alias is the only 1.59 key column not marked obsolete, so it stays in the key
            // alongside the 1.721 columns.
            base.AddColumn(new DBColumn
            {
                Name = "Alias",
                DataType = DbType.String,
                Length = 10,
                CurrentVersion = 1.59,
                IsPrimaryKey = true
            });
            base.AddColumn(new DBColumn
            {
                Name = "Tipo",
                DataType = DbType.String,
                Length = 20,
                CurrentVersion = 1.59,
                IsNotNull = true,
                IsPrimaryKey = true,
                IsObsolete = true,
                ObsoletedInVersion = 1.721
            });
            base.AddColumn(new DBColumn
            {
                Name = "Valor",
                DataType = DbType.String,
                Length = 50,
                CurrentVersion = 1.59,
                IsNotNull = true,
                IsPrimaryKey = true,
                IsObsolete = true,
                ObsoletedInVersion = 1.721
            });
        }
    }
}
