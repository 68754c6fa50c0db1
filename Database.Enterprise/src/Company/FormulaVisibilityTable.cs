using System.Collections.Generic;
using BD;
using Database;

namespace Database.Enterprise.Company
{
  /// <summary>
  /// Pairs a configuration with a user; both keys are variable-length strings, the configuration
  /// (a formula's id, LISTADOS_FOR's Id) of up to 32 characters since 1.819, the user of up to eight.
  /// </summary>
  public class FormulaVisibilityTable : DbTable
  {
    public FormulaVisibilityTable(Shared.Common.SoftwareType software) : base(software)
    {
      m_columns = new List<DBColumn>();
      m_tableName = "FORMULAS_VISIBILIDAD";
      AddDefaultColumns();
      AddColumns1_819();
    }

    void AddDefaultColumns()
    {
      AddColumn(new DBColumn()
      {
        Name = "IdConfiguracion",
        DataType = DbType.AnsiStringVariableLength,
        Length = 8,
        CurrentVersion = DBVersions.Version1_772,
        IsPrimaryKey = true,
        IsObsolete = true,
        ObsoletedInVersion = DBVersions.Version1_819
      });
      AddColumn(new DBColumn()
      {
        Name = "IdUsuario",
        DataType = DbType.AnsiStringVariableLength,
        Length = 8,
        CurrentVersion = DBVersions.Version1_772,
        IsPrimaryKey = true
      });
    }

    void AddColumns1_819()
    {
      AddColumn(new DBColumn()
      {
        Name = "IdConfiguracion",
        DataType = DbType.AnsiStringVariableLength,
        Length = 32,
        CurrentVersion = DBVersions.Version1_819,
        IsPrimaryKey = true,
        SubtitutedField = "IdConfiguracion",
        SubtitutedTable = m_tableName
      });
    }

    public override DbGroup DatabaseGroup
    {
      get
      {
        return DbGroup.Biostar;
      }
    }
  }
}
