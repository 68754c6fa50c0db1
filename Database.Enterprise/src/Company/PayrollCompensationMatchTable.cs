/*
 * Defines the compensation profile equivalence table, which maps an origin cost concept to a
 * destination concept and a minimum time, per profile and Publico flag. Its name history is kept
 * in m_tableNames: PERFILES_COMPENSACION_EQUIVALENCIA from 1.29, then PERFILES_COMP_EQ from 1.49.
 * IdPerfil has three definitions, at 1.29, 1.512 and 1.661. Each hooks UpdateEmployeeCode to
 * zero-pad stored profile ids to CodeLengths.ProfileId. UpdateProfileId pads to a fixed nine
 * characters with server-specific SQL.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CommonData.CodeLenghts;
using BD;
using Database;
using Database.Enterprise.Language;
using DB;
using Shared.Common;
using Shared.Exceptions;

namespace Database.Enterprise.Company
{
  [TableConfiguration(SoftwareType.Fichador, "archivo")]
  public class PayrollCompensationMatchTable : DbTable
  {
    public PayrollCompensationMatchTable(Shared.Common.SoftwareType software) : base(software)
    {
      m_tableNames = new List<DBTableName>();
      m_tableName = "PERFILES_COMPENSACION_EQUIVALENCIA";
      m_tableNames.Add(new DBTableName(m_tableName, 1.29, IsSystemTable, DatabaseGroup));
      // Must run before AddDefaultColumns: it overwrites m_tableName, so every SubtitutedTable set
      // from m_tableName below holds PERFILES_COMP_EQ.
      ChangeName1_49();
      m_columns = new List<DBColumn>();
      AddDefaultColumns();
      AddColumns1_512();
      AddColumns1_661();
    }

    void AddDefaultColumns()
    {
      AddColumn(new DBColumn()
      {
        Name = "IdPerfil",
        DataType = DbType.AnsiString,
        Length = 5,
        CurrentVersion = 1.29,
        IsPrimaryKey = true,
        SubtitutedTable = m_tableName,
        AfterUpdateMethod = UpdateEmployeeCode,
        IsObsolete = true,
        ObsoletedInVersion = 1.512
      });
      AddColumn(new DBColumn()
      {
        Name = "Publico",
        DataType = DbType.Byte,
        Length = 1,
        CurrentVersion = 1.29,
        IsPrimaryKey = true
      });
      AddColumn(new DBColumn()
      {
        Name = "IdCosteConceptoOrigen",
        DataType = DbType.AnsiString,
        Length = 2,
        CurrentVersion = 1.29,
        IsPrimaryKey = true
      });
      AddColumn(new DBColumn()
      {
        Name = "IdCosteConceptoDestino",
        DataType = DbType.AnsiString,
        Length = 2,
        CurrentVersion = 1.29,
        IsPrimaryKey = false
      });
      AddColumn(new DBColumn()
      {
        Name = "TiempoMinimo",
        DataType = DbType.UInt16,
        Length = 4,
        CurrentVersion = 1.29,
        IsPrimaryKey = false
      });
    }

    void ChangeName1_49()
    {
      m_tableName = "PERFILES_COMP_EQ";
      m_tableNames.Add(new DBTableName(m_tableName, 1.49, IsSystemTable, DatabaseGroup));
    }

    void AddColumns1_512()
    {
      AddColumn(new DBColumn()
      {
        Name = "IdPerfil",
        DataType = DbType.AnsiString,
        Length = CodeLengths.ProfileId,
        IsPrimaryKey = true,
        CurrentVersion = DBVersions.Version1_512,
        SubtitutedField = "IdPerfil",
        SubtitutedTable = m_tableName,
        AfterUpdateMethod = UpdateEmployeeCode,
        IsObsolete = true,
        ObsoletedInVersion = DBVersions.Version1_661
      });
    }

    void AddColumns1_661()
    {
      AddColumn(new DBColumn()
      {
        Name = "IdPerfil",
        DataType = DbType.AnsiString,
        Length = CodeLengths.ProfileId,
        CurrentVersion = DBVersions.Version1_661,
        IsNotNull = true,
        IsPrimaryKey = true,
        SubtitutedField = "IdPerfil",
        SubtitutedTable = m_tableName,
        AfterUpdateMethod = UpdateEmployeeCode,
      });
    }

    /// <summary>
    /// Applies the same nine-character zero padding as FingerprintStateTable.UpdateEmployeeCode,
    /// but to IdPerfil: '42' becomes '000000042' on SQL Server or MySQL. Other servers are left
    /// untouched and the method returns true.
    /// </summary>
    bool UpdateProfileId(string companyId, IDB transaction)
    {
      bool result;
      var updateQuery = "";
      switch (IDB.CurrentServer)
      {
        case ServerType.SqlServer:
          updateQuery = $"UPDATE {TableName}{companyId} SET IdPerfil = REPLACE(STR(IdPerfil, 9), SPACE(1), '0')";
          result = transaction.TransactionalNonQuery(updateQuery);
          break;
        case ServerType.MySql:
          updateQuery = $"UPDATE {TableName}{companyId} SET IdPerfil = LPAD(IdPerfil, 9, '0')";
          result = transaction.TransactionalNonQuery(updateQuery);
          break;
        default:
          result = true;
          break;
      }

      return result;
    }

    /// <summary>
    /// Reads every IdPerfil, then issues one UPDATE per row read, replacing the old value with its
    /// PadLeft result. Values already at least ProfileId characters long come back unchanged. A
    /// failed SELECT leaves result false and skips all the updates.
    /// </summary>
    bool UpdateEmployeeCode(double version, string companyId, IDB transaction)
    {
      var db = transaction;
      var tableName = $"{TableName}{companyId}";

      var newIds = new List<string>();
      var oldIds = new List<string>();

      db.Query($"SELECT IdPerfil FROM {tableName}", true);
      var result = !db.HasErrors;
      while (db.Read())
      {
        oldIds.Add(db.GetString("IdPerfil"));
        newIds.Add(db.GetString("IdPerfil").PadLeft(CodeLengths.ProfileId, '0'));
      }
      db.CloseReader();

      // IdPerfil is only part of the key, so one id can be read several times. The first UPDATE
      // for it pads all matching rows. Later updates for the same old id then match nothing unless
      // the value was already full length. The loop stops at the first failed statement.
      for (var i = 0; result && i < oldIds.Count; i++)
      {
        // Single quotes are doubled so the values can sit inside SQL string literals.
        result = transaction.TransactionalNonQuery($"UPDATE {tableName} SET IdPerfil = '{newIds[i].Replace("'", "''")}' WHERE IdPerfil = '{oldIds[i].Replace("'", "''")}'");
      }

      return result;
    }


    public override DbGroup DatabaseGroup
    {
      get
      {
        return DbGroup.CompensationProfile;
      }
    }
  }
}
