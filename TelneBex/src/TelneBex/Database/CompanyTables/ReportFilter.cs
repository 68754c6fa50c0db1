/*
 * Defines the LISTADOS_FILTROS table, which holds one row per saved filter value of a report, and
 * fills it from LISTADOS_CONFIGURACION. For each configuration row, the report type picks a map
 * from PARAMETRO field to filter name, and every non-empty field becomes a row of report id,
 * filter name and value. Valor is part of the key. From 1.731 it is replaced by a not-null column
 * defaulting to one space, and rows whose Valor is empty or null are then deleted. Report types
 * outside the mapping switch are skipped.
 */
using System;
using System.Collections.Generic;
using BD;

namespace TelneBex.Database.CompanyTables
{
  public class ReportFilter : DbTable
  {
    public override DbGroup DatabaseGroup
    {
      get { return DbGroup.CompanyData; }
    }

    public ReportFilter()
    {
      m_columns = new List<DBColumn>();

      m_tableName = "LISTADOS_FILTROS";

      AddDefaultColumns();

      m_updateMethod = UpdateToVersion1_56;

      AddColumns1_701();
    }

    private void AddDefaultColumns()
    {
      AddColumn(new DBColumn { Name = "IdListado", DataType = DbType.NGID, Length = 8, Version = 1.59f, IsPrimaryKey = true });
      // Here Tipo holds the filter name, such as "Centro", not the report type.
      AddColumn(new DBColumn { Name = "Tipo", DataType = DbType.VarChar, Length = 50, Version = 1.59f, IsPrimaryKey = true });
      // Because Valor is in the key, a report may hold several values for one filter, but not the
      // same value twice.
      AddColumn(new DBColumn { Name = "Valor", DataType = DbType.VarChar, Length = 90, ObsoletedInVersion = 1.731f, DefaultValue = "", IsPrimaryKey = true, IsNotNull = true, IsObsolete = true, });
    }

    /// <summary>
    /// Set as the AfterUpdateMethod of the 1.731 Valor column. It removes rows whose Valor is empty
    /// or null, and the returned result comes from the empty-string delete.
    /// </summary>
    public bool UpdateTo1_701(string companyId, IDB transaction)
    {
      bool result = transaction.TransactionDelete(this.TableName + companyId, "Valor = ''");

      if(result)
        transaction.TransactionDelete(this.TableName + companyId, "Valor is null");

      return result;
    }

    /// <summary>
    /// Substitutes the obsolete Valor with a same-named, not-null VarChar(90) from 1.731 that
    /// defaults to a single space.
    /// </summary>
    private void AddColumns1_701()
    {
      this.AddColumn(new DBColumn
        {
          Name = "Valor",
          DataType = DbType.VarChar,
          Length = 90,
          Version = 1.731f,
          IsPrimaryKey = true,
          IsNotNull = true,
          SubtitutedField = "Valor",
          DefaultValue = " ",
          SubtitutedTable = m_tableName,
          AfterUpdateMethod = this.UpdateTo1_701
        });
    }

    /// <summary>
    /// Returns true at once when LISTADOS_CONFIGURACION is gone. Otherwise it reads every row into
    /// a map from IdConfiguracion to filter name and value. After the reader closes, and only if
    /// reading raised no error, it saves the non-empty values, then returns whether the transaction
    /// has errors.
    /// </summary>
    private bool UpdateToVersion1_56(string companyId, IDB transaction)
    {
      // Si no existe la tabla LISTADOS_CONFIGURACION significa que termino el proceso de actualización
      // con exito y esta tabla fue eliminada.
      if (!transaction.TransactionTableExists("LISTADOS_CONFIGURACION" + companyId))
      {
        return true;
      }

      Dictionary
        <String, String>
          relationship = new Dictionary<string, string>();
      Dictionary<String, String> TableFlds;
      Dictionary<long, Dictionary<String, String>> _configurations = new Dictionary<long, Dictionary<string, string>>();
      String[] flds_Filters = new string[] { "IdListado", "Tipo", "Valor" };
      String[] values;

      String sql = String.Format("SELECT * FROM LISTADOS_CONFIGURACION{0}", companyId);
      transaction.Query(sql, true);

      while (transaction.Read())
      {
        try
        {
          // An unknown report type throws here, and the row is skipped.
          relationship = GetFieldRelationship(transaction.GetString("Tipo"));
          TableFlds = new Dictionary<string, string>();
          foreach (KeyValuePair<String, String> pair in relationship)
          {
            // Maps the filter name to the field's value. For a type 13 row with PARAMETRO2 =
            // "C01", this adds Centro = "C01".
            TableFlds.Add(pair.Value, transaction.GetString(pair.Key));
          }
          // Time payroll reports also get MostrarTodosLosDias = "0", which has no PARAMETRO field.
          if (transaction.GetString("Tipo") == "09")
            TableFlds.Add("MostrarTodosLosDias", "0");
          // A second row with the same IdConfiguracion makes Add throw ArgumentException, so its
          // filters are dropped and the first row's are kept.
          _configurations.Add(transaction.GetLong("IdConfiguracion"), TableFlds);
          relationship.Clear();
        }
        catch (ArgumentException)
        {
        }
      }
      transaction.CloseReader();
      if (!transaction.HasErrors)
      {
        foreach (KeyValuePair<long, Dictionary<String, String>> pair in _configurations)
        {
          foreach (KeyValuePair<String, String> filter in pair.Value)
          {
            // A blank filter yields no row.
            if (!String.IsNullOrEmpty(filter.Value))
            {
              // The configuration id becomes IdListado, the same id that Reports and ReportColunn
              // use for this configuration.
              values = new string[] { pair.Key.ToString(), filter.Key, filter.Value };
              transaction.TransactionSave(String.Format("LISTADOS_FILTROS{0}", companyId), flds_Filters, values);
            }
          }
        }
      }

      return !transaction.HasErrors;
    }

    /// <summary>
    /// Covers sixteen report types; any other type throws ArgumentException, and the caller skips
    /// that row.
    /// </summary>
    private Dictionary<String, String> GetFieldRelationship(String reportType)
    {
      Dictionary<String, String> relationship;
      switch (reportType)
      {
        case "00": relationship = GetEmployeeRelationship(); break;
        case "01": relationship = GetStandardHoursRelationship(); break;
        case "02": relationship = GetWorkdayRelationship(); break;
        case "03": relationship = GetCalendarRelationship(); break;
        case "05": relationship = GetCalendarEventsRelationship(); break;
        case "09": relationship = GetTimePayrollRelationship(); break;
        case "10": relationship = GetAccrualRelationship(); break;
        case "12": relationship = GetGeneralLogWithPunchesRelationship(); break;
        case "13": relationship = GetAbsenteeismRelationship(); break;
        case "14": relationship = GetAccessRelationship(); break;
        case "15": relationship = GetAccessPunchesRelationship(); break;
        case "19": relationship = GetEmployeeNotesRelationship(); break;
        case "20": relationship = GetExpectedAndRealWorkdayRelationship(); break;
        case "22": relationship = GetLogPunchesRelationship(); break;
        case "23": relationship = GetAccrualBalanceOverflowRelationship(); break;
        case "25": relationship = GetCrotatianRelationship(); break;
        default: throw new ArgumentException();
      }
      return relationship;
    }

    /// <summary>
    /// PARAMETRO7 and PARAMETRO12 to PARAMETRO19 are not filters; ReportColunn reads PARAMETRO12 to
    /// PARAMETRO19 of type 09 as columns.
    /// </summary>
    private Dictionary<String, String> GetTimePayrollRelationship()
    {
      return new Dictionary<string, string>()
      {
        {"PARAMETRO1", "Centro"},
        {"PARAMETRO2", "Departamento"},
        {"PARAMETRO3", "Desglose"},
        {"PARAMETRO4", "VerFichajes"},
        {"PARAMETRO5", "ValoracionCostes"},
        {"PARAMETRO6", "PaginaPorEmpleado"},
        {"PARAMETRO8", "TotalizarSemanalmente"},
        {"PARAMETRO9", "TotalizarMensualmente"},
        {"PARAMETRO10", "FechaDesde"},
        {"PARAMETRO11", "FechaHasta"},
        {"PARAMETRO20", "TotalEmpleado"},
      };
    }

    /// <summary>
    /// PARAMETRO12 and PARAMETRO13 are not mapped.
    /// </summary>
    private Dictionary<String, String> GetAccrualRelationship()
    {
      return new Dictionary<string, string>()
      {
        {"PARAMETRO1", "Departamento"},
        {"PARAMETRO2", "Centro"},
        {"PARAMETRO3", "AgruparPor"},
        {"PARAMETRO4", "Periodo"},
        {"PARAMETRO5", "Anho"},
        {"PARAMETRO6", "DesdeSemana"},
        {"PARAMETRO7", "HastaSemana"},
        {"PARAMETRO8", "FechaDesde"},
        {"PARAMETRO9", "FechaHasta"},
        {"PARAMETRO10", "PaginaPorEmpleado"},
        {"PARAMETRO11", "Total"},
        {"PARAMETRO14", "SelecciónDeBolsas"},
        {"PARAMETRO15", "Mes"},
        {"PARAMETRO20", "VerTotal"},
      };
    }

    private Dictionary<String, String> GetExpectedAndRealWorkdayRelationship()
    {
      return new Dictionary<string, string>()
      {
        {"PARAMETRO1", "Departamento"},
        {"PARAMETRO2", "Centro"},
        {"PARAMETRO3", "FechaDesde"},
        {"PARAMETRO4", "FechaHasta"},
        {"PARAMETRO5", "PaginaPorEmpleado"},
      };
    }

    private Dictionary<String, String> GetAccrualBalanceOverflowRelationship()
    {
      return new Dictionary<string, string>()
      {
        {"PARAMETRO1", "Centro"},
        {"PARAMETRO2", "Departamento"},
        {"PARAMETRO3", "Periodo"},
        {"PARAMETRO4", "DesdeSemana"},
        {"PARAMETRO5", "HastaSemana"},
        {"PARAMETRO6", "DesdeMes"},
        {"PARAMETRO7", "HastaMes"},
        {"PARAMETRO8", "Anho"},
        {"PARAMETRO9", "SoloExcesos"},
      };
    }

    private Dictionary<String, String> GetGeneralLogWithPunchesRelationship()
    {
      return new Dictionary<string, string>()
      {
        {"PARAMETRO1", "FechaDesde"},
        {"PARAMETRO2", "FechaHasta"},
        {"PARAMETRO3", "Departamento"},
        {"PARAMETRO4", "Centro"},
        {"PARAMETRO5", "OrdenarPor"},
        {"PARAMETRO6", "Incidencia"},
        {"PARAMETRO7", "PaginaPorEmpleado"},
        {"PARAMETRO8", "VerFichajes"},
      };
    }

    private Dictionary<String, String> GetAccessRelationship()
    {
      return new Dictionary<string, string>()
      {
        {"PARAMETRO1", "FechaDesde"},
        {"PARAMETRO2", "FechaHasta"},
        {"PARAMETRO3", "Departamento"},
        {"PARAMETRO4", "Centro"},
        {"PARAMETRO5", "Desglose"},
        {"PARAMETRO6", "OrdenarPor"},
        {"PARAMETRO7", "VerTotal"},
      };
    }

    private Dictionary<String, String> GetAccessPunchesRelationship()
    {
      return new Dictionary<string, string>()
      {
        {"PARAMETRO1", "FechaDesde"},
        {"PARAMETRO2", "FechaHasta"},
        {"PARAMETRO3", "Departamento"},
        {"PARAMETRO4", "Centro"},
        {"PARAMETRO5", "Terminal"},
        {"PARAMETRO6", "Incidencia"},
        {"PARAMETRO7", "HoraDesde"},
        {"PARAMETRO8", "HoraHasta"},
      };
    }

    private Dictionary<String, String> GetLogPunchesRelationship()
    {
      return new Dictionary<string, string>
      {
        {"PARAMETRO1", "Centro"},
        {"PARAMETRO2", "Departamento"},
      };
    }

    private Dictionary<String, String> GetAbsenteeismRelationship()
    {
      return new Dictionary<string, string>()
      {
        {"PARAMETRO1", "Totalizar"},
        {"PARAMETRO2", "Centro"},
        {"PARAMETRO3", "Departamento"},
        {"PARAMETRO4", "AlmenosConUnaAusencia"},
        {"PARAMETRO5", "PaginaPorEmpleado"},
        {"PARAMETRO6", "FechaDesde"},
        {"PARAMETRO7", "FechaHasta"},
      };
    }

    /// <summary>
    /// Besides PARAMETRO fields, this reads the Desde and Hasta columns as the date range.
    /// </summary>
    private Dictionary<String, String> GetExtractorLogRelationship()
    {
      return new Dictionary<string, string>()
      {
        {"Desde", "FechaDesde"},
        {"Hasta", "FechaHasta"},
        {"PARAMETRO1", "Empresa"},
        {"PARAMETRO3", "SeleccionarTodo"},
        {"PARAMETRO4", "TareasActivas"},
        {"PARAMETRO5", "MostrarTodosLosRegistros"},
      };
    }

    /// <summary>
    /// ReportColunn reads PARAMETRO5 to PARAMETRO12 of type 00 as columns.
    /// </summary>
    private Dictionary<String, String> GetEmployeeRelationship()
    {
      return new Dictionary<string, string>()
      {
        {"PARAMETRO1", "OrdenarPor"},
        {"PARAMETRO2", "SituacionEmpleado"},
        {"PARAMETRO3", "Centro"},
        {"PARAMETRO4", "Departamento"},
      };
    }

    private Dictionary<String, String> GetEmployeeNotesRelationship()
    {
      return new Dictionary<string, string>()
      {
        {"PARAMETRO1", "Centro"},
        {"PARAMETRO2", "Departamento"},
      };
    }

    private Dictionary<String, String> GetStandardHoursRelationship()
    {
      return new Dictionary<string, string>()
      {
        {"PARAMETRO1", "Centro"},
        {"PARAMETRO2", "Departamento"},
        {"PARAMETRO3", "Anho"},
        {"PARAMETRO4", "SoloAltas"},
      };
    }

    /// <summary>
    /// ReportColunn also reads PARAMETRO1 to PARAMETRO9 of type 02 as columns, so the value of
    /// PARAMETRO9 goes to both tables.
    /// </summary>
    private Dictionary<String, String> GetWorkdayRelationship()
    {
      return new Dictionary<string, string>()
      {
        {"PARAMETRO9", "OrdenarPor"},
      };
    }

    private Dictionary<String, String> GetCalendarRelationship()
    {
      return new Dictionary<string, string>()
      {
        {"PARAMETRO3", "TipoListado"},
        {"PARAMETRO4", "Anho"},
        {"PARAMETRO5", "VistaAnual"},
      };
    }

    private Dictionary<String, String> GetCalendarEventsRelationship()
    {
      return new Dictionary<string, string>()
      {
        {"PARAMETRO1", "Incidencia"},
        {"PARAMETRO2", "OrdenarPor"},
        {"PARAMETRO3", "Centro"},
        {"PARAMETRO4", "Departamento"},
        {"PARAMETRO5", "FechaDesde"},
        {"PARAMETRO6", "FechaHasta"},
      };
    }

    /// <summary>
    /// ReportColunn reads PARAMETRO5 to PARAMETRO22 of type 25 as columns.
    /// </summary>
    private Dictionary<String, String> GetCrotatianRelationship()
    {
      return new Dictionary<string, string>()
      {
        {"PARAMETRO1", "Departamento"},
        {"PARAMETRO2", "Centro"},
        {"PARAMETRO3", "Mes"},
        {"PARAMETRO4", "Anho"},
      };
    }
  }
}
