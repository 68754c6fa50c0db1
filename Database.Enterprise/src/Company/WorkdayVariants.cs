using System.Collections.Generic;
using BD;
using Shared.Common;

namespace Database.Enterprise.Company
{
    /// <summary>
    /// Schedule variants (HORARIO_VARIANTES), as TelneBex's TelneBex.Database.CompanyTables.WorkdayVariants
    /// defines them: a parent schedule plus a one-character variant id form the key, and each
    /// variant points to the schedule it uses.
    /// </summary>
    public class WorkdayVariants : DbTable
    {
        public WorkdayVariants(SoftwareType software) : base(software)
        {
            m_columns = new List<DBColumn>();
            m_tableName = "HORARIO_VARIANTES";

            AddColumn(new DBColumn { Name = "IdHorarioPadre", DataType = DbType.Text, Length = 4, CurrentVersion = InitialVersion, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "IdVariante", DataType = DbType.Text, Length = 1, CurrentVersion = InitialVersion, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "IdHorario", DataType = DbType.Text, Length = 4, CurrentVersion = InitialVersion });
            AddColumn(new DBColumn { Name = "Descripcion", DataType = DbType.Text, Length = 30, CurrentVersion = InitialVersion });
        }

        public override DbGroup DatabaseGroup => DbGroup.Workdays;
    }
}
