/*
 * Defines COMBINACIONES_LOGIN_ESTADO in the User group, created at 1.774 and flagged obsolete as a
 * whole at 1.778. Each row records the Estado and Enviado bytes of one login combination for an
 * employee on a terminal. The key is IdEmpleado, Combinacion and IdTerminal.
 */
using System;
using System.Collections.Generic;
using BD;

namespace Database.Enterprise.Company
{
  public class LoginCombinationStatusTable : DbTable
  {
    public override DbGroup DatabaseGroup
    {
      get
      {
        return DbGroup.User;
      }
    }

    public LoginCombinationStatusTable(Shared.Common.SoftwareType software) : base(software)
    {
      m_columns = new List<DBColumn>();
      m_tableName = "COMBINACIONES_LOGIN_ESTADO";
      AddDefaultColumns();
      // The whole table, not single columns, is marked obsolete, and no insert delegate is
      // registered.
      m_IsObsolete = true;
      m_ObsoletedInVersion = 1.778;
    }

    void AddDefaultColumns()
    {
      // IdEmpleado uses the shared EmployeeId length, like the replacement column in
      // HUELLAS_ESTADO.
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
      AddColumn(new DBColumn()
      {
        Name = "Estado",
        DataType = DbType.Byte,
        Length = 1,
        IsNotNull = true,
        CurrentVersion = DBVersions.Version1_774
      });
      AddColumn(new DBColumn()
      {
        Name = "IdTerminal",
        DataType = DbType.AnsiString,
        Length = 3,
        CurrentVersion = DBVersions.Version1_774,
        IsPrimaryKey = true
      });
      AddColumn(new DBColumn()
      {
        Name = "Enviado",
        DataType = DbType.Byte,
        Length = 1,
        CurrentVersion = DBVersions.Version1_774
      });

    }
  }
}
