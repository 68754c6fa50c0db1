/*
 * Defines INCIDENCIAS_ESTADO, keyed by event code and terminal id, with an Estado byte that
 * defaults to 1; all its columns date from 1.45. Its seeding delegate, registered through
 * m_insertUpdateMethod, fills the table from the company's events and terminals in one SQL
 * statement.
 */
using System;
using System.Collections.Generic;
using DB;
using BD;
using Database;
using Shared.Exceptions;

namespace Database.Enterprise.Company
{
  public class EventsStateTable : DbTable
  {

		public EventsStateTable(Shared.Common.SoftwareType software) : base(software)
    {
      m_columns = new List<DBColumn>();
      m_tableName = "INCIDENCIAS_ESTADO";
      AddDefaultColumns();
      m_insertUpdateMethod = new InsertDefaults(InsertDefaults);
    }

    void AddDefaultColumns()
    {
      AddColumn(new DBColumn()
      {
        Name = "Codigo",
        DataType = DbType.AnsiString,
        Length = 5,
        CurrentVersion = DBVersions.Version1_45,
        IsPrimaryKey = true
      });

      AddColumn(new DBColumn()
      {
        Name = "IdTerminal",
        DataType = DbType.AnsiString,
        Length = 3,
        CurrentVersion = DBVersions.Version1_45,
        IsPrimaryKey = true
      });

      AddColumn(new DBColumn()
      {
        Name = "Estado",
        DataType = DbType.Byte,
        Length = 1,
        DefaultValue = 1,
        CurrentVersion = DBVersions.Version1_45
      });
    }

    /// <summary>
    /// Inserts one row for every pair of event and terminal through a CROSS JOIN, copying the
    /// event's Estado and skipping events whose Estado is 2. Three such events and four terminals
    /// give twelve rows. The table names come from fixed strings plus companyId, not from
    /// TableName.
    /// </summary>
    public bool InsertDefaults(string companyId, IDB transaction)
    {
      return transaction.TransactionalNonQuery($"INSERT INTO INCIDENCIAS_ESTADO{companyId} (Codigo, Estado, IdTerminal) SELECT e.Codigo, e.Estado, t.Codigo IdTerminal FROM INCIDENCIAS{companyId} e CROSS JOIN TERMINALES{companyId} t WHERE e.Estado <> 2");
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
