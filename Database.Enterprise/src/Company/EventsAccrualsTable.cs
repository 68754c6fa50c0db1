/*
 * Defines INCIDENCIAS_ACUMULADORES, which links an event id to an accrual id and adds a not-null
 * Operacion byte; the two ids together form the key. The original four-character IdAcumulador is
 * obsolete from 1.681. It is replaced by a column sized by CodeLengths.AccrualId, whose
 * AfterUpdateMethod, UpdateAccrualCodes, rewrites the stored codes. InsertDefaults seeds ten
 * pairs, 0000 and S001 to S009, each event mapped to the accrual with the same code and Operacion
 * 0. These are the same ten codes that EventsTable seeds as events.
 */
using System;
using System.Collections.Generic;
using CommonData.CodeLenghts;
using Database;
using BD;

namespace Database.Enterprise.Company
{
public class EventsAccrualsTable : DbTable
  {
    public EventsAccrualsTable(Shared.Common.SoftwareType software) : base(software)
    {
      m_columns = new List<DBColumn>();
      m_tableName = "INCIDENCIAS_ACUMULADORES";
      AddDefaultColumns();
      AddColumns1_681();
      m_insertDefaultsMethod = new InsertDefaults(InsertDefaults);
    }

    void AddDefaultColumns()
    {
      AddColumn(new DBColumn()
      {
        Name = "IdIncidencia",
        DataType = DbType.AnsiString,
        Length = 4,
        CurrentVersion = DBVersions.Version1,
        IsPrimaryKey = true
      });
      // Stays in the list as the pre-1.681 definition; AddColumns1_681 declares its successor
      // under the same name and links the two through SubtitutedField.
      AddColumn(new DBColumn()
      {
        Name = "IdAcumulador",
        DataType = DbType.AnsiString,
        Length = 4,
        IsPrimaryKey = true,
        CurrentVersion = DBVersions.Version1,
        ObsoletedInVersion = 1.681,
        IsObsolete = true
      });
      AddColumn(new DBColumn()
      {
        Name = "Operacion",
        DataType = DbType.Byte,
        Length = 2,
        CurrentVersion = DBVersions.Version1,
        IsNotNull = true
      });
    }

    /// <summary>
    /// Writes the rows in the order shown and stops at the first SaveValue that returns false,
    /// returning that false; true means all ten rows were written.
    /// </summary>
    bool InsertDefaults(string companyId, IDB transaction)
    {
      bool result;
      string[] columns = new string[] { "IdIncidencia", "IdAcumulador", "Operacion" };

      result = SaveValue(transaction, companyId, columns, new string[] { "0000", "0000", "0" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "S001", "S001", "0" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "S002", "S002", "0" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "S003", "S003", "0" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "S004", "S004", "0" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "S005", "S005", "0" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "S006", "S006", "0" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "S007", "S007", "0" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "S008", "S008", "0" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "S009", "S009", "0" });

      return result;
    }

    void AddColumns1_681()
    {
      // SubtitutedField and SubtitutedTable name the old column this one replaces, and
      // UpdateAccrualCodes is attached as the step to run after that change.
      AddColumn(new DBColumn()
      {
        Name = "IdAcumulador",
        DataType = DbType.AnsiString,
        Length = CodeLengths.AccrualId,
        CurrentVersion = DBVersions.Version1_681,
        IsPrimaryKey = true,
        IsNotNull = true,
        SubtitutedField = "IdAcumulador",
        SubtitutedTable = m_tableName,
        AfterUpdateMethod = UpdateAccrualCodes
      });
    }

    /// <summary>
    /// Normalises stored accrual codes inside the given transaction. First the short system codes
    /// S1 to S9 become S001 to S009, one chained UPDATE each, so a failed statement skips the rest.
    /// Then numeric codes are left-padded with zeros to four characters, using SQL chosen by
    /// IDB.CurrentServer.
    /// </summary>
    bool UpdateAccrualCodes(double version, string companyId, IDB transaction)
    {
      var updateQuery = $"UPDATE {TableName}{companyId} SET IdAcumulador = 'S001' WHERE IdAcumulador = 'S1'";
      var result = transaction.TransactionalNonQuery(updateQuery);
      if (result)
      {
        updateQuery = $"UPDATE {TableName}{companyId} SET IdAcumulador = 'S002' WHERE IdAcumulador = 'S2'";
        result = transaction.TransactionalNonQuery(updateQuery);
      }

      if (result)
      {
        updateQuery = $"UPDATE {TableName}{companyId} SET IdAcumulador = 'S003' WHERE IdAcumulador = 'S3'";
        result = transaction.TransactionalNonQuery(updateQuery);
      }

      if (result)
      {
        updateQuery = $"UPDATE {TableName}{companyId} SET IdAcumulador = 'S004' WHERE IdAcumulador = 'S4'";
        result = transaction.TransactionalNonQuery(updateQuery);
      }

      if (result)
      {
        updateQuery = $"UPDATE {TableName}{companyId} SET IdAcumulador = 'S005' WHERE IdAcumulador = 'S5'";
        result = transaction.TransactionalNonQuery(updateQuery);
      }

      if (result)
      {
        updateQuery = $"UPDATE {TableName}{companyId} SET IdAcumulador = 'S006' WHERE IdAcumulador = 'S6'";
        result = transaction.TransactionalNonQuery(updateQuery);
      }

      if (result)
      {
        updateQuery = $"UPDATE {TableName}{companyId} SET IdAcumulador = 'S007' WHERE IdAcumulador = 'S7'";
        result = transaction.TransactionalNonQuery(updateQuery);
      }

      if (result)
      {
        updateQuery = $"UPDATE {TableName}{companyId} SET IdAcumulador = 'S008' WHERE IdAcumulador = 'S8'";
        result = transaction.TransactionalNonQuery(updateQuery);
      }

      if (result)
      {
        updateQuery = $"UPDATE {TableName}{companyId} SET IdAcumulador = 'S009' WHERE IdAcumulador = 'S9'";
        result = transaction.TransactionalNonQuery(updateQuery);
      }

      // The server switch runs only when the S-code updates above succeeded, so a failure is
      // reported.
      if (!result)
        return false;
      switch (IDB.CurrentServer)
      {
        case ServerType.SqlServer:
          // STR right-justifies the value in four characters and REPLACE turns the leading spaces
          // into zeros, so '7' becomes '0007' and '123' becomes '0123'. Rows starting with S are
          // excluded because STR needs a numeric value.
          updateQuery = $"UPDATE {TableName}{companyId} SET IdAcumulador = REPLACE(STR(IdAcumulador, 4), SPACE(1), '0') WHERE IdAcumulador NOT LIKE 'S%'";
          result = transaction.TransactionalNonQuery(updateQuery);
          break;
        case ServerType.MySql:
          // LPAD pads every row to four characters with '0', so '7' becomes '0007'. The S codes
          // are already four characters after the updates above and come out unchanged, so no
          // filter is needed.
          updateQuery = $"UPDATE {TableName}{companyId} SET IdAcumulador = LPAD(IdAcumulador, 4, '0')";
          result = transaction.TransactionalNonQuery(updateQuery);
          break;
        default:
          // Other servers get no padding, and the step counts as success.
          result = true;
          break;
      }

      return result;
    }

    public override DbGroup DatabaseGroup
    {
      get
      {
        return DbGroup.AccrualEvents;
      }
    }
  }
}
