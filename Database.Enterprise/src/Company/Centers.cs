/*
 * Defines the CENTROS table of centers, with a code and a fifty-character description. The 1.000
 * Codigo is marked obsolete at 1.784 and replaced by a same-named 1.784 column. Both are sized by
 * CodeLengths.CenterId, and the new one's after-update hook calls UpdateCenterCode.
 */
using BD;
using CommonData;
using CommonData.CodeLenghts;
using System.Collections.Generic;

namespace Database.Enterprise.Company
{
    public class Centers : DbTable
    {
        public Centers(Shared.Common.SoftwareType software) : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "CENTROS";

            AddDefaultColumns();
            AddColumns1_784();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn()
            {
                Name = "Codigo",
                DataType = DbType.CHAR,
                Length = CodeLengths.CenterId,
                CurrentVersion = 1.000,
                IsPrimaryKey = true,
                IsObsolete = true,
                ObsoletedInVersion = 1.784
            });

            AddColumn(new DBColumn()
            {
                Name = "Descripcion",
                DataType = DbType.CHAR,
                Length = 50,
                CurrentVersion = 1.000
            });
        }

        private void AddColumns1_784()
        {
            // This column names itself in SubtitutedField and SubtitutedTable, so it takes over
            // the original Codigo. Unlike the calendar tables, it sets no IsNotNull.
            AddColumn(new DBColumn()
            {
                Name = "Codigo",
                DataType = DbType.CHAR,
                Length = CommonData.CodeLenghts.CodeLengths.CenterId,
                CurrentVersion = 1.784,
                IsPrimaryKey = true,
                SubtitutedField = "Codigo",
                SubtitutedTable = this.m_tableName,
                AfterUpdateMethod = UpdateCenterCode
            });
        }

        /// <summary>
        /// Unlike the calendar tables' fixed width of nine, the padding width here comes from
        /// CodeLengths.CenterId. It is passed with the column name, company id and transaction to
        /// LPADColumn, and that call's result is returned.
        /// </summary>
        private bool UpdateCenterCode(double version, string companyId, IDB transaction)
        {
            return LPADColumn("Codigo", CodeLengths.CenterId, companyId, transaction);
        }

        public override DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.INFO_EMPRESA;
            }
        }
    }
}
