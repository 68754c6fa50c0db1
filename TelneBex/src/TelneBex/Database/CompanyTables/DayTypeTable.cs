/*
 * Defines the TIPO_DIA table of day types, keyed by a one-character code, with a description and a
 * working-day flag, and seeds it with default rows. The constructor declares the three columns and
 * hands InsertDefaults to the base class as its insert-defaults delegate. The delegate is built
 * from a virtual method, so when a subclass such as StandardDayTypeTable overrides it, the
 * override is the one that runs.
 */
using System.Collections.Generic;
using BD;

using TelneBex.Idioma;

namespace TelneBex.Database.CompanyTables
{
    public class DayTypeTable : DbTable
    {
        public DayTypeTable()
            : base()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "TIPO_DIA";
            AddDefaultColumns();
            m_insertDefaultsMethod = InsertDefaults;
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn()
            {
                Name = "Codigo",
                DataType = DbType.Text,
                Length = 1,
                Version = 1,
                IsPrimaryKey = true
            });

            AddColumn(new DBColumn()
            {
                Name = "Descripcion",
                DataType = DbType.Text,
                Length = 30,
                Version = 1
            });
            
            AddColumn(new DBColumn()
            {
                Name = "Laborable",
                DataType = DbType.Boolean,
                Length = 1,
                Version = 1
            });
        }

        /// <summary>
        /// Inserts codes 0 to 4 in order, with Laborable "1" only for the two working-day codes.
        /// The first failed SaveValue stops the chain and makes the method return false, so the
        /// codes after it are never written.
        /// </summary>
        public virtual bool InsertDefaults(string companyId, IDB transaction)
        {            
            bool success;

            string[] cols = new string[] { "Codigo", "Descripcion", "Laborable" };
            
            success = SaveValue(transaction, companyId, cols, new string[] { "0", Miscelanea.Holiday, 0.ToString() });
            if (success) success = SaveValue(transaction, companyId, cols, new string[] { "1", Miscelanea.WorkingDay1, 1.ToString() });
            if (success) success = SaveValue(transaction, companyId, cols, new string[] { "2", Miscelanea.WorkingDay2, 1.ToString() });
            if (success) success = SaveValue(transaction, companyId, cols, new string[] { "3", Miscelanea.Saturday, 0.ToString() });
            if (success) success = SaveValue(transaction, companyId, cols, new string[] { "4", Miscelanea.Sunday, 0.ToString() });

            return success;
        }

        public override DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.DayTypes;
            }
        }
    }
}
