/*
 * Defines the TIPO_DIA table of day types: a one-character code, a description and a Laborable
 * flag. The constructor registers InsertDefaults through m_insertDefaultsMethod so the five
 * standard day types can be seeded for a company.
 */
namespace Database.Enterprise.Company
{
    using BD;
    using Language = Database.Enterprise.Language;

    public class DayTypeTable : DbTable
    {
        public DayTypeTable(Shared.Common.SoftwareType software)
            : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();

            m_tableName = "TIPO_DIA";

            AddDefaultColumns();

            m_insertDefaultsMethod = new InsertDefaults(InsertDefaults);
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.String, Length = 1, CurrentVersion = 1, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "Descripcion", DataType = DbType.String, Length = 30, CurrentVersion = 1 });
            AddColumn(new DBColumn { Name = "Laborable", DataType = DbType.Int, Length = 1, CurrentVersion = 1 });
        }

        /// <summary>
        /// Seeds codes 0 to 4 in order, and Laborable is 1 only for codes 1 and 2. Each SaveValue
        /// runs only if the previous one succeeded, so the first failure skips the remaining rows
        /// and false is returned. Rows saved before the failure are not undone by this method.
        /// </summary>
        public virtual bool InsertDefaults(string companyId, IDB transaction)
        {
            bool result;
            // Each values array below lines up, position by position, with these three column
            // names.
            string[] fields = { "Codigo", "Descripcion", "Laborable" };

            result = SaveValue(transaction, companyId, fields, new string[] { "0", Language.Texts.Holiday, "0" });
            if (result)
                result = SaveValue(transaction, companyId, fields, new string[] { "1", Language.Texts.WorkingDay1, "1" });
            if (result)
                result = SaveValue(transaction, companyId, fields, new string[] { "2", Language.Texts.WorkingDay2, "1" });
            if (result)
                result = SaveValue(transaction, companyId, fields, new string[] { "3", Language.Texts.Saturday, "0" });
            if (result)
                result = SaveValue(transaction, companyId, fields, new string[] { "4", Language.Texts.Sunday, "0" });

            return result;
        }
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.TM; }
        }
    }
}
