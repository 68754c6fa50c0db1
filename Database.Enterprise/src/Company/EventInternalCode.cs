/*
 * Defines the company table INCIDENCIAS_RELACION_INT, present from version 1.78, which pairs a
 * four-character event id with a four-character internal code. The constructor builds the column
 * list and registers InsertDefaults as the insert-defaults delegate. InsertDefaults writes its
 * seed rows through SaveValue. The table sits in the AccrualEvents group with the other event
 * tables.
 */
using System.Collections.Generic;
using Database;
using BD;

namespace Database.Enterprise.Company
{
  public class EventInternalCode : DbTable
  {
    public EventInternalCode(Shared.Common.SoftwareType software) : base(software)
    {
      m_columns = new List<DBColumn>();
      m_tableName = "INCIDENCIAS_RELACION_INT";
      AddDefaultColumns();
      m_insertDefaultsMethod = new InsertDefaults(InsertDefaults);
    }

    void AddDefaultColumns()
    {
      // IdIncidencia alone is the primary key, so each event id can carry only one internal code.
      AddColumn(new DBColumn()
      {
        Name = "IdIncidencia",
        DataType = DbType.AnsiString,
        Length = 4,
        CurrentVersion = DBVersions.Version1_78,
        IsPrimaryKey = true
      });
      AddColumn(new DBColumn()
      {
        Name = "CodigoInterno",
        DataType = DbType.AnsiString,
        Length = 4,
        CurrentVersion = DBVersions.Version1_78
      });
    }

    /// <summary>
    /// Seeds eleven rows in order: ids 0000 to 0010 paired with internal codes 1 to 13, with 4 and
    /// 8 skipped. Each SaveValue runs only if every earlier one returned true. The first failure
    /// therefore stops the rest, and its false is returned.
    /// </summary>
    bool InsertDefaults(string companyId, IDB transaction)
    {
      bool result;
      string[] columns = new string[] { "IdIncidencia", "CodigoInterno" };

      result = SaveValue(transaction, companyId, columns, new string[] { "0000", "1" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "0001", "2" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "0002", "3" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "0003", "5" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "0004", "6" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "0005", "7" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "0006", "9" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "0007", "10" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "0008", "11" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "0009", "12" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "0010", "13" });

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
