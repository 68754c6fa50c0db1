/*
 * Defines the UBICACIONES table of department codes and descriptions. The original Codigo key is
 * marked obsolete in 1.784 and replaced by a new Codigo definition that names itself as the
 * substituted field. The new definition also carries an after-update hook that left-pads existing
 * codes to CodeLengths.DepartmentId.
 */
namespace Database.Enterprise.Company
{
    using BD;
    using CommonData.CodeLenghts;
    public class Departments : DbTable
    {
        public Departments(Shared.Common.SoftwareType software)
            : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();

            m_tableName = "UBICACIONES";

            AddDefaultColumns();

            AddColumns1_784();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.String, Length = CodeLengths.DepartmentId, CurrentVersion = 1, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.784 });
            AddColumn(new DBColumn { Name = "Descripcion", DataType = DbType.String, Length = 50, CurrentVersion = 1 });
        }

        private void AddColumns1_784()
        {
            AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.String, Length = CodeLengths.DepartmentId, CurrentVersion = 1.784, IsPrimaryKey = true, SubtitutedField = "Codigo", SubtitutedTable = m_tableName, AfterUpdateMethod = UpdateDepartmentCode });
        }

        /// <summary>
        /// Matches the after-update hook signature but ignores version, and passes the padding work
        /// to LPADColumn with the department code length for this company's table.
        /// </summary>
        private bool UpdateDepartmentCode(double version, string companyId, IDB transaction)
        {
            return LPADColumn("Codigo", CodeLengths.DepartmentId, companyId, transaction);
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.CP; }
        }
    }
}
