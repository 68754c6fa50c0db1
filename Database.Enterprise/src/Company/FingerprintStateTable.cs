/*
 * Defines HUELLAS_ESTADO, keyed by employee, terminal and fingerprint id, plus the Algoritmo
 * number from 1.775, with an Estado byte defaulting to 1. The constructor layers the column
 * generations. The five-character IdEmpleado is replaced at 1.711 by a column sized by
 * CodeLengths.EmployeeId, whose AfterUpdateMethod zero-pads existing ids. An Enviado flag exists
 * from 1.774 to 1.778, followed by Algoritmo. DeleteTable1_810 then marks the whole table obsolete
 * from Version1_81, and no seeding delegate is registered.
 */
using System;
using System.Collections.Generic;
using BD;
using Database;
using CommonData.CodeLenghts;

namespace Database.Enterprise.Company
{
  public class FingerprintStateTable : DbTable
  {
    public FingerprintStateTable(Shared.Common.SoftwareType software) : base(software)
    {
      m_columns = new List<DBColumn>();
      m_tableName = "HUELLAS_ESTADO";
      AddDefaultColumns();
      AddColumns1_671();
      AddColumns1_774();
      AddColumns1_775();
      DeleteTable1_810();
    }

    void AddDefaultColumns()
    {
      AddColumn(new DBColumn()
      {
        Name = "IdEmpleado",
        DataType = DbType.AnsiString,
        Length = 5,
        CurrentVersion = DBVersions.Version1_57,
        IsPrimaryKey = true,
        IsObsolete = true,
        ObsoletedInVersion = DBVersions.Version1_711
      });
      AddColumn(new DBColumn()
      {
        Name = "IdTerminal",
        DataType = DbType.AnsiString,
        Length = 3,
        CurrentVersion = DBVersions.Version1_57,
        IsPrimaryKey = true
      });
      AddColumn(new DBColumn()
      {
        Name = "IdHuella",
        DataType = DbType.AnsiString,
        Length = 3,
        CurrentVersion = DBVersions.Version1_57,
        IsPrimaryKey = true
      });
      AddColumn(new DBColumn()
      {
        Name = "Estado",
        DataType = DbType.Byte,
        Length = 1,
        DefaultValue = 1,
        CurrentVersion = DBVersions.Version1_59
      });
    }

    void AddColumns1_671()
    {
      AddColumn(new DBColumn()
      {
        Name = "IdEmpleado",
        DataType = DbType.AnsiString,
        Length = CodeLengths.EmployeeId,
        CurrentVersion = DBVersions.Version1_711,
        IsNotNull = true,
        IsPrimaryKey = true,
        SubtitutedField = "IdEmpleado",
        SubtitutedTable = m_tableName,
        AfterUpdateMethod = UpdateEmployeeCode
      });
    }

    /// <summary>
    /// Left-pads stored employee ids with zeros to nine characters, with SQL chosen by
    /// IDB.CurrentServer, so '123' becomes '000000123'. The SQL Server path goes through STR, so
    /// values must convert to a number; MySQL uses LPAD. Other servers change nothing and return
    /// true.
    /// </summary>
    private bool UpdateEmployeeCode(double version, string companyId, IDB transaction)
    {
      bool result;
      var updateQuery = "";
      switch (IDB.CurrentServer)
      {
        case ServerType.SqlServer:
          updateQuery = $"UPDATE {TableName}{companyId} SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')";
          result = transaction.TransactionalNonQuery(updateQuery);
          break;
        case ServerType.MySql:
          updateQuery = $"UPDATE {TableName}{companyId} SET IdEmpleado = LPAD(IdEmpleado, 9, '0')";
          result = transaction.TransactionalNonQuery(updateQuery);
          break;
        default:
          result = true;
          break;
      }

      return result;
    }

    void AddColumns1_774()
    {
      AddColumn(new DBColumn()
      {
        Name = "Enviado",
        DataType = DbType.Byte,
        Length = 1,
        CurrentVersion = DBVersions.Version1_774,
        IsObsolete = true,
        ObsoletedInVersion = DBVersions.Version1_778
      });
    }

    void AddColumns1_775()
    {
      // Putting Algoritmo in the key lets the same employee, terminal and fingerprint id hold one
      // row per algorithm.
      AddColumn(new DBColumn()
      {
        Name = "Algoritmo",
        DataType = DbType.Int16,
        DefaultValue = 9,
        Length = 2,
        IsPrimaryKey = true,
        IsNotNull = true,
        CurrentVersion = DBVersions.Version1_775,
      });
    }

    void DeleteTable1_810()
    {
      // Sets the table-level obsolescence fields, unlike the per-column flags used above.
      m_IsObsolete = true;
      m_ObsoletedInVersion = DBVersions.Version1_81;
    }

    public override DbGroup DatabaseGroup
    {
      get
      {
        return DbGroup.User;
      }
    }
  }
}
