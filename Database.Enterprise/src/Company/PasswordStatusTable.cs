/*
 * Defines PASSWORDS_ESTADO, a User-group table from 1.774 that is marked obsolete as a whole at
 * 1.778. Each row holds the Estado and Enviado bytes for one employee password on a terminal. The
 * key is IdEmpleado, IdPassword, Protocolo and IdTerminal, so the same password id can have one
 * row per protocol and terminal.
 */
using System;
using System.Collections.Generic;
using BD;

namespace Database.Enterprise.Company
{
  public class PasswordStatusTable : DbTable
  {
    public override DbGroup DatabaseGroup
    {
      get
      {
        return DbGroup.User;
      }
    }

    public PasswordStatusTable(Shared.Common.SoftwareType software) : base(software)
    {
      m_columns = new List<DBColumn>();
      m_tableName = "PASSWORDS_ESTADO";
      AddDefaultColumns();
      // Obsolescence is set on the table after its columns are built, and this constructor
      // registers no seeding delegate.
      m_IsObsolete = true;
      m_ObsoletedInVersion = 1.778;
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
        Name = "IdPassword",
        DataType = DbType.Byte,
        Length = 2,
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
        Name = "Protocolo",
        DataType = DbType.Byte,
        Length = 1,
        IsNotNull = true,
        IsPrimaryKey = true,
        CurrentVersion = DBVersions.Version1_774
      });
      AddColumn(new DBColumn()
      {
        Name = "Enviado",
        DataType = DbType.Byte,
        Length = 1,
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
    }
  }
}
