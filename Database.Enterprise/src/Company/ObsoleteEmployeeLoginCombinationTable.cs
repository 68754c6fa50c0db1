/*
 * Defines EMPLEADOS_COMBINA_LOGIN, a User-group table from 1.774 that links an employee to a
 * three-character login combination. Both columns are not null and together form the primary key.
 * The constructor marks the table obsolete from 1.777, one version before the login combination
 * and password status tables.
 */
using System.Collections.Generic;
using BD;
using Database;

namespace Database.Enterprise.Company
{
  public class ObsoleteEmployeeLoginCombinationTable : DbTable
  {
    public override DbGroup DatabaseGroup
    {
      get
      {
        return DbGroup.User;
      }
    }

    public ObsoleteEmployeeLoginCombinationTable(Shared.Common.SoftwareType software) : base(software)
    {
      m_columns = new List<DBColumn>();
      m_tableName = "EMPLEADOS_COMBINA_LOGIN";
      AddDefaultColumns();
      m_IsObsolete = true;
      m_ObsoletedInVersion = 1.777;
    }

    void AddDefaultColumns()
    {
      AddColumn(new DBColumn()
      {
        Name = "IdEmpleado",
        DataType = DbType.AnsiString,
        Length = CommonData.CodeLenghts.CodeLengths.EmployeeId,
        CurrentVersion = DBVersions.Version1_774,
        IsNotNull = true,
        IsPrimaryKey = true
      });
      AddColumn(new DBColumn()
      {
        Name = "Combinacion",
        DataType = DbType.AnsiString,
        Length = 3,
        IsNotNull = true,
        IsPrimaryKey = true,
        CurrentVersion = DBVersions.Version1_774
      });
    }
  }
}
