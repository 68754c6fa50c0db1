using System.Collections.Generic;
using BD;
using Shared.Common;

namespace Database.Enterprise.Company
{
    /// <summary>
    /// The personalized fields (CAMPOS_PERS) whose options and values CAMPOS_PERS_OPCIONES and
    /// CAMPOS_PERS_VALORES keep under IdCampo.
    /// </summary>
    public class PersonalizedFieldsTable : DbTable
    {
        public PersonalizedFieldsTable(SoftwareType software) : base(software)
        {
            m_columns = new List<DBColumn>();
            m_tableName = "CAMPOS_PERS";

            AddColumn(new DBColumn { Name = "IdCampo", DataType = DbType.Int, CurrentVersion = 1.789, IsNotNull = true, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "Nombre", DataType = DbType.Text, Length = 255, CurrentVersion = 1.789 });
        }

        public override DbGroup DatabaseGroup => DbGroup.Payroll;
    }
}
