using System.Collections.Generic;
using BD;
using Database;

namespace Database.Enterprise.Company
{
  /// <summary>
  /// Pairs a configuration with a user; both keys are variable-length strings of up to eight
  /// characters.
  /// </summary>
  public class FormulaVisibilityTable : DbTable
  {
    public FormulaVisibilityTable(Shared.Common.SoftwareType software) : base(software)
    {
      m_columns = new List<DBColumn>();
      m_tableName = "FORMULAS_VISIBILIDAD";
      AddDefaultColumns();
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
    public override DbGroup DatabaseGroup
    {
      get
      {
        return DbGroup.Biostar;
      }
    }
  }
}
