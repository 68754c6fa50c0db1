/*
 * Defines INCIDENCIAS, the company's event catalogue, keyed by a four-character Codigo and holding
 * a description plus byte flags that mostly carry defaults. The constructor adds the column
 * generations in order: the base columns, an Estado column dropped at 1.45, and the 1.21
 * additions. Those include a UInt16 MaximoDias that replaces the byte one, followed by
 * VecesPermitidas and Icono. InsertDefaults seeds work event 0000 and nine system events, S001 to
 * S009, with localized descriptions from Texts. The same codes appear as seeds in the accrual
 * mapping table.
 */
using System;
using System.Collections.Generic;
using BD;
using Database;
using Database.Enterprise.Language;
using Shared.Exceptions;

namespace Database.Enterprise.Company
{
  public class EventsTable : DbTable
  {
    public EventsTable(Shared.Common.SoftwareType software) : base(software)
    {
      m_columns = new List<DBColumn>();
      m_tableName = "INCIDENCIAS";
      AddDefaultColumns();
      AddObsoleteColumns();
      AddColumns1_21();
      AddColumns1_23();
      m_insertDefaultsMethod = new InsertDefaults(InsertDefaults);
      AddColumns1_776();
    }

    void AddDefaultColumns()
    {
      AddColumn(new DBColumn()
      {
        Name = "Codigo",
        DataType = DbType.AnsiString,
        Length = 4,
        CurrentVersion = DBVersions.Version1,
        IsPrimaryKey = true
      });
      AddColumn(new DBColumn()
      {
        Name = "Descripcion",
        DataType = DbType.AnsiString,
        Length = 50,
        CurrentVersion = DBVersions.Version1
      });
      AddColumn(new DBColumn()
      {
        Name = "Apertura",
        DataType = DbType.Byte,
        Length = 1,
        CurrentVersion = DBVersions.Version1,
        DefaultValue = 1
      });
      AddColumn(new DBColumn()
      {
        Name = "Tipo",
        DataType = DbType.Byte,
        Length = 2,
        CurrentVersion = DBVersions.Version1,
        DefaultValue = 2,
      });
      AddColumn(new DBColumn()
      {
        Name = "Valorada",
        DataType = DbType.Byte,
        Length = 1,
        CurrentVersion = DBVersions.Version1,
        DefaultValue = 0
      });
      AddColumn(new DBColumn()
      {
        Name = "GeneraHistorico",
        DataType = DbType.Byte,
        Length = 1,
        CurrentVersion = DBVersions.Version1,
        DefaultValue = 1
      });
      AddColumn(new DBColumn()
      {
        Name = "PermiteFichaje",
        DataType = DbType.Byte,
        Length = 1,
        DefaultValue = 1
      });
      AddColumn(new DBColumn()
      {
        Name = "Extensible",
        DataType = DbType.Byte,
        Length = 1,
        CurrentVersion = DBVersions.Version1,
        DefaultValue = 0
      });
      // Byte MaximoDias is obsolete from 1.21. AddColumns1_21 redeclares it as UInt16 under the
      // same name and names this column as the one it substitutes.
      AddColumn(new DBColumn()
      {
        Name = "MaximoDias",
        DataType = DbType.Byte,
        Length = 4,
        DefaultValue = 0,
        CurrentVersion = DBVersions.Version1,
        IsObsolete = true,
        ObsoletedInVersion = 1.21
      });
    }

    public void AddColumns1_21()
    {
      AddColumn(new DBColumn()
      {
        Name = "DescuentaHorasEstandar",
        DataType = DbType.Byte,
        Length = 2,
        CurrentVersion = DBVersions.Version1_21
      });
      AddColumn(new DBColumn()
      {
        Name = "MaximoDias",
        DataType = DbType.UInt16,
        Length = 4,
        CurrentVersion = DBVersions.Version1_21,
        SubtitutedField = "MaximoDias",
        SubtitutedTable = TableName
      });
    }

    public void AddColumns1_23()
		{
      AddColumn(new DBColumn()
		  {
        Name = "VecesPermitidas",
        DataType = DbType.Byte,
        Length = 2,
        DefaultValue = 0,
        CurrentVersion = DBVersions.Version1_25
		  });
		}

    public void AddObsoleteColumns()
    {
      // INCIDENCIAS_ESTADO, introduced at this same version, copies this column into its
      // per-terminal rows when it is seeded.
      AddColumn(new DBColumn()
      {
        Name = "Estado",
        DataType = DbType.Byte,
        Length = 2,
        DefaultValue = 2,
        CurrentVersion = DBVersions.Version1,
        IsObsolete = true,
        ObsoletedInVersion = 1.45
      });
    }

    /// <summary>
    /// Icono is a UInt16 defaulting to 0, added at 1.776. It is declared last, after the defaults
    /// delegate is registered.
    /// </summary>
    void AddColumns1_776()
    {
      AddColumn(new DBColumn()
      {
        Name = "Icono",
        DataType = DbType.UInt16,
        Length = 4,
        DefaultValue = 0,
        CurrentVersion = DBVersions.Version1_776
      });
    }

    /// <summary>
    /// The columns array fixes the value order: Codigo, Descripcion, Apertura, Tipo, Valorada,
    /// GeneraHistorico, PermiteFichaje, Extensible, MaximoDias. Estado, DescuentaHorasEstandar,
    /// VecesPermitidas and Icono are not written here. Rows are saved in order, and the first false
    /// from SaveValue stops the rest.
    /// </summary>
    bool InsertDefaults(string companyId, IDB transaction)
    {
      bool result;
      string[] columns = new string[] { 
        "Codigo",  
        "Descripcion",
        "Apertura",
        "Tipo",
        "Valorada",
        "GeneraHistorico",
        "PermiteFichaje",
        "Extensible",
        "MaximoDias"
      };

      // Event 0000 differs from the system rows in two flags: Valorada and PermiteFichaje are 1
      // here and 0 for S001 to S009. All ten rows share Apertura 0, Tipo 2, GeneraHistorico 1,
      // Extensible 0 and MaximoDias 0.
      result = SaveValue(transaction, companyId, columns, new string[] { "0000", Texts.Work, "0", "2", "1", "1", "1", "0", "0" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "S001", Texts.EarlyEntry, "0", "2", "0", "1", "0", "0", "0" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "S002", Texts.LateEntry, "0", "2", "0", "1", "0", "0", "0" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "S003", Texts.LackTime, "0", "2", "0", "1", "0", "0", "0" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "S004", Texts.InjustifiedAbsence, "0", "2", "0", "1", "0", "0", "0" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "S005", Texts.ExtraHours, "0", "2", "0", "1", "0", "0", "0" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "S006", Texts.ExcessTime1, "0", "2", "0", "1", "0", "0", "0" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "S007", Texts.ExcessTime2, "0", "2", "0", "1", "0", "0", "0" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "S008", Texts.ExcessTime3, "0", "2", "0", "1", "0", "0", "0" });
      if (result)
        result = SaveValue(transaction, companyId, columns, new string[] { "S009", Texts.ExcessTime4, "0", "2", "0", "1", "0", "0", "0" });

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
