/*
 * Defines the LISTADOS_COLUMNAS table, which holds the ordered columns of each report, and fills
 * it from LISTADOS_CONFIGURACION rows. For each configuration row, the report type picks the
 * PARAMETRO fields that hold columns. Each field is parsed into a Col, and plain columns are
 * written straight to LISTADOS_COLUMNAS. A field with an operator becomes a formula: its operands
 * get letter aliases and looked-up display names, and the formula is saved to LISTADOS_FOR and
 * LISTADOS_FOR_COL, with the report column pointing at the formula id. Rows or fields that throw
 * ArgumentException are skipped without stopping the migration.
 */
#region using

using System;
using System.Collections.Generic;
using BD;
using System.Linq;

#endregion using

namespace TelneBex.Database.CompanyTables
{
  public class ReportColunn : DbTable
  {
    /// <summary>
    /// One parsed report column. Alias is set only on formula operands. FormulaColumns is set only
    /// when Type is "Formula", and it holds the operands in alias order.
    /// </summary>
    private struct Col
    {
      public String ReportId;
      public String Name;
      public String Alias;
      public String Order;
      public String Type;
      public String Value;
      public List<Col> FormulaColumns;
    };

    /// <summary>
    /// The numbers are the values stored in PERFILES_SALDOS.Periodo, which GetColumnName casts
    /// straight to this enum. SetPeriod gives text for Week, Month and Year and an empty string for
    /// Day and Never.
    /// </summary>
    private enum Period
    {
      Day = 3,
      Week = 0,
      Month = 1,
      Year = 2,
      Never = 4
    };

    /// <summary>
    /// Added to today's ticks to build formula ids. It only grows for the life of this instance.
    /// </summary>
    private long m_formulaCount;

    public override DbGroup DatabaseGroup
    {
      get { return DbGroup.CompanyData; }
    }

    public ReportColunn()
    {
      m_columns = new List<DBColumn>();

      m_tableName = "LISTADOS_COLUMNAS";
      
      AddDefaultColumns();
      m_updateMethod = UpdateToVersion1_56;
    }

    private void AddDefaultColumns()
    {
      // IdListado and Orden together form the key, so a report can hold one column per Orden
      // value; ParseColumns numbers each report's columns 1, 2, 3 and so on.
      AddColumn(new DBColumn { Name = "IdListado", DataType = DbType.NGID, Length = 8, Version = 1.59f, IsPrimaryKey = true });
      AddColumn(new DBColumn { Name = "Orden", DataType = DbType.Int, Length = 2, Version = 1.59f, IsPrimaryKey = true }); 
      AddColumn(new DBColumn { Name = "Nombre", DataType = DbType.VarChar, Length = 90, Version = 1.59f });
      AddColumn(new DBColumn { Name = "Tipo", DataType = DbType.VarChar, Length = 20, Version = 1.59f });
      AddColumn(new DBColumn { Name = "Valor", DataType = DbType.VarChar, IsNotNull = false, Length = 50, Version = 1.59f });
    }

    /// <summary>
    /// Returns true at once when LISTADOS_CONFIGURACION is gone. Otherwise it parses every row into
    /// columns in memory, skipping a whole row whose Tipo is not 00, 02, 09 or 25. It saves only
    /// after the reader is closed and only if reading raised no error, and returns whether the
    /// transaction has errors at the end.
    /// </summary>
    private bool UpdateToVersion1_56(string companyId, IDB transaction)
    {
      // Si no existe la tabla LISTADOS_CONFIGURACION significa que termino el proceso de actualización
      // con exito y esta tabla fue eliminada.
      if (!transaction.TransactionTableExists("LISTADOS_CONFIGURACION" + companyId))
      {
        return true;
      }

      String sql;
      List<Col> columns = new List<Col>();
      List<string> lValues;
      List<string> relationship;
      Int64 IdConfiguracion;
      String Tipo;
      sql = String.Format("SELECT * FROM LISTADOS_CONFIGURACION{0}", companyId);
      transaction.Query(sql);
      while (transaction.Read())
      {
        try
        {
          lValues = new List<string>();
          Tipo = transaction.GetString("Tipo");
          // The field list fixes both which values are read and their order, and that order
          // becomes each column's Orden.
          relationship = GetFieldRelationship(Tipo);
          IdConfiguracion = transaction.GetLong("IdConfiguracion");
          foreach (String field in relationship)
          {
            lValues.Add(transaction.GetString(field));
          }
          columns.AddRange(ParseColumns(IdConfiguracion.ToString(), Tipo, lValues, companyId));
        }
        catch (ArgumentException)
        {
        }
      }
      transaction.CloseReader();
      if (!transaction.HasErrors)
        SaveColumns(columns, transaction, companyId);
      return !transaction.HasErrors;
    }

    /// <summary>
    /// Only these four report types have configurable columns; any other type throws
    /// ArgumentException, which the caller treats as a row to skip.
    /// </summary>
    private List<String> GetFieldRelationship(String type)
    {
      List<String> relationship;
      switch (type)
      {
        case "00": relationship = GetEmployeeRelationship(); break;
        case "02": relationship = GetWorkdayRelationship(); break;
        case "09": relationship = GetTimePayrollRelationship(); break;
        case "25": relationship = GetCroatianRelationship(); break;
        default: throw new ArgumentException();
      }
      return relationship;
    }

    private List<String> GetTimePayrollRelationship()
    {
      List<string> fields = new List<string>();
      // k runs from 12 while below 20, giving the eight fields PARAMETRO12 to PARAMETRO19.
      for (int k = 12; k < 20; k++)
      {
        fields.Add(String.Format("PARAMETRO{0}", k));
      }
      return fields;
    }

    private List<String> GetEmployeeRelationship()
    {
      List<string> fields = new List<string>();
      // Eight fields: PARAMETRO5 to PARAMETRO12.
      for (int k = 5; k < 13; k++)
      {
        fields.Add(String.Format("PARAMETRO{0}", k));
      }
      return fields;
    }

    private List<String> GetWorkdayRelationship()
    {
      List<string> fields = new List<string>();
      // Nine fields: PARAMETRO1 to PARAMETRO9.
      for (int k = 1; k < 10; k++)
      {
        fields.Add(String.Format("PARAMETRO{0}", k));
      }
      return fields;
    }

    private List<String> GetCroatianRelationship()
    {
      List<string> fields = new List<string>();
      // Eighteen fields: PARAMETRO5 to PARAMETRO22.
      for (int k = 5; k < 23; k++)
      {
        fields.Add(String.Format("PARAMETRO{0}", k));
      }
      return fields;
    }

    /// <summary>
    /// The order counter advances only for values that parse, so skipped values leave no gap. For
    /// type 02 with values "01Nombre", "X" and "02Centro", the columns get Orden 1 and 2, and "X"
    /// is dropped.
    /// </summary>
    private IEnumerable<Col> ParseColumns(String IdReport, String type, List<String> values, String companyId)
    {
      int order = 1;
      IEnumerable<Col> columns = new List<Col>();
      foreach (String value in values)
      {
        try
        {
          (columns as List<Col>).Add(ParseSingleColumn(IdReport, type, order.ToString(), value, companyId));
          order++;
        }
        catch (ArgumentException)
        {
        }
      }
      return columns;
    }

    /// <summary>
    /// Types 00 and 02 hold a two-character code followed by the name, so "01Nombre" gives Value
    /// "01" and Name "Nombre". A shorter value throws ArgumentOutOfRangeException, which
    /// ParseColumns catches as an ArgumentException. Other types use name@data, where data is
    /// TYPE.code or a formula.
    /// </summary>
    private Col ParseSingleColumn(String IdReport, String type, String order, String value, String companyId)
    {
      Col column = new Col();
      column.ReportId = IdReport;
      column.Order = order;
      if (type == "00" || type == "02")
      {
        column.Type = ParseType(type);
        column.Value = value.Substring(0, 2);
        column.Name = value.Substring(2);
      }
      else
      {
        if (value.Length == 1)
          throw new ArgumentException();

        // With no @, the whole value is both the name and the data, so "ACUM.05" is named
        // "ACUM.05".
        String[] result = value.Split('@');
        column.Name = result[0];
        String data;
        if (result.Length > 1)
          data = result[1];
        else
          data = result[0];

        if (IsFormula(data))
        {
          column.Value = CreateFormula(data, out column.FormulaColumns, companyId);
          column.Type = "Formula";
        }
        else
        {
          // "ACUM.05" gives Type "Accruals" and Value "05". Without exactly one dot, Value is the
          // first part, so "TATT" gives Value "TATT".
          result = data.Split('.');
          column.Type = ParseType(result[0]);

          if (result.Length == 2)
            column.Value = result[1];
          else
            column.Value = result[0];
        }          
      }

      return column;
    }

    /// <summary>
    /// An unknown code gives an empty type rather than an error.
    /// </summary>
    private String ParseType(String value)
    {
      String type = String.Empty;
      switch (value)
      {
        case "TATTENDANCETOTAL":
        case "TATT": 
          type = "TotalAttendance"; break;
        case "STDHOURS":
        case "STDH": 
          type = "StandardHours"; break;
        case "ACUM": type = "Accruals"; break;
        case "BALA": type = "Balance"; break;
        case "CONC": type = "PayRoll"; break;
        case "00": type = "Employee"; break;
        case "02": type = "Workday"; break;
        default: break;
      }
      return type;
    }

    /// <summary>
    /// Splitting on operators gives more than one part only when there is an operator. "ACUM.05"
    /// gives one part, but "ACUM.05+BALA.02" and "TATT-STDH" give two.
    /// </summary>
    private Boolean IsFormula(String value)
    {
      string[] results = value.Split('(', ')', '+', '-', '/', '^', '*');
      return results.Length > 1;
    }

    /// <summary>
    /// Distinct operands get aliases a, b, c and so on, in order of first appearance.
    /// "ACUM.05+BALA.02*ACUM.05" has operands ACUM.05 (a) and BALA.02 (b) and returns "a+b*a". Any
    /// text between operators becomes an operand, a plain number included.
    /// </summary>
    private String CreateFormula(String value, out List<Col> columns, String companyId)
    {
      char replacementValue = 'a';
      columns = new List<Col>();

      List<String> toReplace = new List<String>();
      String[] splitCharacters = value.Split('(', ')', '*', '/', '+', '-', '^');
      foreach (String Split in splitCharacters)
      {
        // Adjacent operators or brackets, as in "(ACUM.05)", leave empty parts; these are dropped,
        // and a repeated operand is kept once.
        if (Split.Length > 0 && !toReplace.Contains(Split))
          toReplace.Add(Split);
      }
      Col column;
      String[] type;
      foreach (String Replace in toReplace)
      {
        column = new Col();
        column.Alias = replacementValue.ToString();
        type = Replace.Split('.');
        column.Type = ParseType(type[0]);
        if (type.Length > 1)
          column.Value = type[1];
        else
          column.Value = type[0];
        // A database error here throws ArgumentException, which drops the whole field in
        // ParseColumns.
        column.Name = GetColumnName(type, companyId);
        columns.Add(column);
        replacementValue = Convert.ToChar(Convert.ToInt16(replacementValue) + 1);
      }

      // Each whole operand becomes its alias, so one contained in another is not rewritten in it.
      return System.Text.RegularExpressions.Regex.Replace(value, @"[^()*/+\-^]+", m => ((char)('a' + toReplace.IndexOf(m.Value))).ToString());
    }
    /// <summary>
    /// Queries through a new IDB from IDB.Create, not the migration's transaction. ACUM and CONC
    /// give "Codigo - Descripcion", and BALA gives "Saldo &lt;period&gt; de &lt;code&gt; -
    /// &lt;description&gt;". A missing code, a code with no row, or the short TATT and STDH forms
    /// leave the name empty.
    /// </summary>
    private String GetColumnName(String[] column, String companyId)
    {
      IDB transaction = IDB.Create();
      String Name = String.Empty;
      String sql;
      switch (column[0])
      {
        case "ACUM":
          if (column.Length < 2)
            break;
          // Single quotes in the code are doubled before it goes into the SQL literal.
          sql = String.Format("SELECT Codigo,Descripcion FROM ACUMULADORES{0} WHERE Codigo = '{1}'", companyId, column[1].Replace("'", "''"));
          transaction.Query(sql);
          if (transaction.Read())
            Name = transaction.GetString("Codigo") + " - " +
                   transaction.GetString("Descripcion");
          break;
        case "BALA":
          if (column.Length < 2)
            break;
          sql = String.Format("SELECT p.IdAcumulador, a.Descripcion, p.Periodo FROM PERFILES_SALDOS{0} p INNER JOIN ACUMULADORES{0} a on a.Codigo = p.IdAcumulador WHERE a.Codigo = '{1}'", companyId, column[1].Replace("'", "''"));
          transaction.Query(sql);
          if (transaction.Read())
            Name = String.Format("Saldo {0} de {1} - {2}",
                                    (String)this.SetPeriod((Period)transaction.GetInt("Periodo")),
                                   transaction.GetString("IdAcumulador"),
                                   transaction.GetString("Descripcion"));
          break;
        case "CONC":
          if (column.Length < 2)
            break;
          sql = String.Format("SELECT Codigo,Descripcion FROM COSTES_CONCEPTOS{0} WHERE Codigo = '{1}'", companyId, column[1].Replace("'", "''"));
          transaction.Query(sql);
          if (transaction.Read())
            Name = transaction.GetString("Codigo") + " - " +
                   transaction.GetString("Descripcion");
          break;
        case "TATTENDANCETOTAL":
          Name = "TotalAttendance"; break;
        case "STDHOURS":
          Name = "StandardHours"; break;
        default: break;
      }
      transaction.CloseReader(); 
      if (transaction.HasErrors)
        throw new ArgumentException(IDB.Err.Description);
      return Name;
    }

    private String SetPeriod(Period period)
    {
      switch (period)
      {
        case Period.Week: return "semanal";
        case Period.Month: return "mensual";
        case Period.Year: return "anual";
        default: return String.Empty;
      }
    }

    /// <summary>
    /// Each column goes to SaveFormula or SaveColumn by its Type. The migration judges success by
    /// transaction.HasErrors, not by this return value.
    /// </summary>
    private bool SaveColumns(List<Col> columns, IDB transaction, String companyId)
    {
      bool result = true;
      foreach (Col column in columns)
      {
        if (column.Type == "Formula")
        {
          result = SaveFormula(column, transaction, companyId);
        }
        else
        {
          result = SaveColumn(column, transaction, companyId);
        }
      }

      return result;
    }

    /// <summary>
    /// Writes the formula first, then one LISTADOS_FOR_COL row per operand under the same id,
    /// stopping at the first failed save. The report column, whose Valor is the formula id, is
    /// written only if all of those succeeded.
    /// </summary>
    private bool SaveFormula(Col column, IDB dr, String companyId)
    {
      String[] fieldsFormula = new String[] { "Id", "Valor", "Tipo" };
      String[] fieldsFormulaColumns = new String[] { "IdFormula", "Nombre", "Alias", "Tipo", "Valor" };
      String[] fieldsListado = new String[] { "IdListado", "Orden", "Nombre", "Tipo", "Valor" };
      bool result;
      // The id comes from today's date ticks plus a running count, so each formula saved gets its
      // own id.
      String Id = (DateTime.Today.Ticks + m_formulaCount++).ToString();
      result = dr.TransactionSave(String.Format("LISTADOS_FOR{0}", companyId), fieldsFormula, new String[] { Id, column.Value, "Arithmetic" });
      for (int k = 0; k < column.FormulaColumns.Count && result != false; k++)
      {
        result = dr.TransactionSave(String.Format("LISTADOS_FOR_COL{0}", companyId), fieldsFormulaColumns, new String[] { Id, column.FormulaColumns[k].Name, column.FormulaColumns[k].Alias, column.FormulaColumns[k].Type, column.FormulaColumns[k].Value });
      }
      if (result)
        result = dr.TransactionSave(String.Format("LISTADOS_COLUMNAS{0}", companyId), fieldsListado, new String[] { column.ReportId, column.Order, column.Name, column.Type, Id });
      return result;
    }

    /// <summary>
    /// The result comes from transaction.HasErrors, not from the save call itself.
    /// </summary>
    private bool SaveColumn(Col column, IDB dr, String companyId)
    {
      String[] fieldsListado = new String[] { "IdListado", "Orden", "Nombre", "Tipo", "Valor" };
      dr.TransactionSave(String.Format("LISTADOS_COLUMNAS{0}", companyId), fieldsListado, new String[] { column.ReportId, column.Order, column.Name, column.Type, column.Value });
      return !dr.HasErrors;
    }
  }
}
