/*
 * Declares the LISTADOS_FOR_COL report table as a versioned column list with no default rows. The
 * 1.59 definitions come first and mark IdFormula, Tipo and Valor obsolete at 1.721.
 * AddColumns1_721 then re-declares those three names as text keys, each naming itself and this
 * table as the substituted field, so at 1.721 the numeric IdFormula becomes a 32-character text
 * column. Nombre and Alias are never obsoleted, so the key from 1.721 on is IdFormula, Alias, Tipo
 * and Valor.
 */
using System.Collections.Generic;
using TelneBex.Idioma;
using BD;

using TelneBex.Database;

namespace TelneBex.Database.CompanyTables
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

        public ReportFormulaColumns()
           : base()
        {
            // The name is assigned before the column methods run because AddColumns1_721 reads
            // TableName inside its column initializers.
            m_columns = new List<DBColumn>();
            m_tableName = "LISTADOS_FOR_COL";
            AddDefaultColumns();
            // Runs after AddDefaultColumns so that each obsolete 1.59 definition sits in the list
            // ahead of its 1.721 replacement of the same name.
            AddColumns1_721();
        }

        private void AddColumns1_721()
        {
            AddColumn(new DBColumn()
            {
                Name = "IdFormula",
                DataType = DbType.Text,
                Length = 32,
                Version = 1.721,
                IsNotNull = true,
                IsPrimaryKey = true,
                SubtitutedField = "IdFormula",
                SubtitutedTable = TableName
            });

            AddColumn(new DBColumn()
            {
                Name = "Tipo",
                DataType = DbType.Text,
                Length = 20,
                Version = 1.721,
                IsNotNull = true,
                IsPrimaryKey = true,
                SubtitutedField = "Tipo",
                SubtitutedTable = TableName
            });

            AddColumn(new DBColumn()
            {
                Name = "Valor",
                DataType = DbType.Text,
                Length = 50,
                Version = 1.721,
                IsNotNull = true,
                IsPrimaryKey = true,
                SubtitutedField = "Valor",
                SubtitutedTable = TableName
            });
        }

        private void AddDefaultColumns()
        {
            // Numeric key up to 1.721; from that version on, the text IdFormula declared in
            // AddColumns1_721 takes its place.
            AddColumn(new DBColumn()
            {
                Name = "IdFormula",
                DataType = DbType.Number,
                Length = 8,
                Version = 1.59,
                IsPrimaryKey = true,
                IsObsolete = true,
                ObsoletedInVersion = 1.721
            });

            AddColumn(new DBColumn()
            {
                Name = "Nombre",
                DataType = DbType.Text,
                Length = 90,
                Version = 1.59
            });

            AddColumn(new DBColumn()
            {
                Name = "Alias",
                DataType = DbType.Text,
                Length = 10,
                Version = 1.59,
                IsPrimaryKey = true
            });

            AddColumn(new DBColumn()
            {
                Name = "Tipo",
                DataType = DbType.Text,
                Length = 20,
                Version = 1.59,
                IsNotNull = true,
                IsPrimaryKey = true,
                IsObsolete = true,
                ObsoletedInVersion = 1.721
            });

            AddColumn(new DBColumn()
            {
                Name = "Valor",
                DataType = DbType.Text,
                Length = 50,
                Version = 1.59,
                IsNotNull = true,
                IsPrimaryKey = true,
                IsObsolete = true,
                ObsoletedInVersion = 1.721
            });
        }
    }
}
