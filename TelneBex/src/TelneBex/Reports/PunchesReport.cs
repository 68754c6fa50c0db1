/*
 * Builds the punches report. SetConditions turns the saved filter settings into a SQL WHERE
 * clause. PrepareReportData runs that clause against access punches, attendance punches or both,
 * and writes one row per kept punch into m_reportDataSet, replacing event and terminal codes with
 * their descriptions. InitializeReport loads a layout according to the sort setting,
 * SetLocalizedText fills captions and filter values, and RedrawReport places the visible columns
 * and picks the page orientation from their total width. SaveReport stores the report definition
 * and its filters in a single transaction.
 */
using System;
using System.Collections.Generic;
using ExtensionMethods;

namespace TelneBex.Reports{
  public class PunchesReport:GeneralReport{
    /// <summary>
    /// Maps each terminal code to "code - description". LoadTerminalDescription rebuilds it on
    /// every PrepareReportData run, and each data row looks up its terminal here.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, string> m_terminalDescriptions;
    /// <summary>
    /// Maps each event code to "code - description". LoadEventDescription rebuilds it on every
    /// PrepareReportData run, and each data row looks up its event here.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, string> m_eventDescriptions;

    /// <summary>
    /// Number of layout columns that RedrawReport positions. It reads titCol1..titCol7 and
    /// txtCol1..txtCol7, and m_viewCols must hold at least this many entries.
    /// </summary>
    public int ColumnCount
    {
      get{
        return 7;
      }
    }

    public PunchesReport(string m_companyId, string reportId, string
                         ownerId)
      :
      base(m_companyId, reportId, ownerId){
      // Tags the instance as a punches report once the base class has stored the company, report
      // and owner ids.
      m_reportType = NorreTra.Reports.EnumReports.PUNCHES;
    }

    /// <summary>
    /// Both saves share one DB handle, so the commit or rollback covers the general data and the
    /// filters together. Filters are saved only if the general data save succeeded.
    /// </summary>
    public override bool SaveReport(){
      bool ret;
      BD.IDB DB;
      bool create = string.IsNullOrEmpty(m_reportId);

      // An empty or null id marks a new report, which gets the current tick count as its id.
      if(create){
        m_reportId = System.DateTime.Now.Ticks.ToString();
      }

      DB = BD.IDB.Create();

      ret = SaveGeneralReportData(DB, create);

      if(ret){
        ret = SaveFilters(DB, create);
      }

      if(ret){
        DB.CommitTransaction();
      } else{
        DB.RollbackTransaction();

        // Clearing a freshly assigned id after a rollback lets a later call treat the report as
        // new again.
        if(create){
          m_reportId = null;
        }
      }

      return ret;
    }

    /// <summary>
    /// Counts one punch in the group for id, creating the group on first sight. When no match is
    /// found the loop leaves i equal to items.Count, which is the index of the item added next, so
    /// the counter update works in both cases. With duplicate ids, only the first match is counted.
    /// </summary>
    private void AddTotal(ref
                          System.Collections.Generic.List<GroupItem>
                          items,
                          string id, string description, bool accessDenied){
      int i;

      for(i = 0; i < items.Count; i++){
        if(items[i].Id == id){
          break;
        }
      }

      if(i == items.Count){
        items.Add(new GroupItem(id, description));
      }

      if(accessDenied){
        items[i].AccessDenied++;
      } else{
        items[i].AccessGranted++;
      }
    }

    /// <summary>
    /// Loads every terminal of the company, whose id is the table name suffix. For example, code T1
    /// with description Entrance becomes "T1 - Entrance". A code that appears twice makes
    /// Dictionary.Add throw. Returns false when the query reported errors.
    /// </summary>
    private bool LoadTerminalDescription(){
      BD.IDB DB = BD.IDB.Create();

      DB.Query(
        "SELECT Codigo, Descripcion FROM TERMINALES" + m_companyId);
      m_terminalDescriptions =
        new System.Collections.Generic.Dictionary<string, string>();

      while(DB.Read()){
        m_terminalDescriptions.Add(DB.GetString("Codigo"),
                                   DB.GetString("Codigo") + " - "
                                   + DB.GetString("Descripcion"));
      }

      DB.CloseReader();

      return !DB.HasErrors;
    }

    /// <summary>
    /// Same as LoadTerminalDescription, but for the company's events (INCIDENCIAS), filling
    /// m_eventDescriptions.
    /// </summary>
    private bool LoadEventDescription(){
      BD.IDB DB = BD.IDB.Create();

      DB.Query(
        "SELECT Codigo, Descripcion FROM INCIDENCIAS" + m_companyId);
      m_eventDescriptions =
        new System.Collections.Generic.Dictionary<string, string>();

      while(DB.Read()){
        m_eventDescriptions.Add(DB.GetString("Codigo"),
                                DB.GetString("Codigo") + " - "
                                + DB.GetString("Descripcion"));
      }

      DB.CloseReader();

      return !DB.HasErrors;
    }

    /// <summary>
    /// Two queries share the same columns and WHERE clause, so they can be unioned. Access punches
    /// keep their real Denegado flag, while attendance punches report 0. Returns false if the main
    /// query or either description load fails, and that failure also stops the read loop.
    /// </summary>
    protected override bool PrepareReportData(){
      BD.IDB db_access;
      string[] fields = SetFields();
      string conditions = SetConditions(),
             query;

      // Mascarilla and Temperatura come from correlated subqueries on FICHAJES_PARAMETROS, matched
      // on employee, date and time. They are NULL when no such parameter row exists.
      query = "SELECT "
            + "f.IdEmpleado, f.Fecha, f.Hora, f.IdIncidencia, f.IdTerminal, "
            + " f.Denegado, e.Nombre, e.Apellidos "
            + ", (SELECT Valor FROM FICHAJES_PARAMETROS" + m_companyId
            + " s WHERE s.Nombre='mascarafacial' AND s.IdEmpleado=f.IdEmpleado"
            + " AND s.Fecha=f.Fecha AND s.Hora=f.Hora) Mascarilla "
            + ", (SELECT Valor FROM FICHAJES_PARAMETROS" + m_companyId
            + " s WHERE s.Nombre='temperatura' AND s.Idempleado=f.Idempleado"
            + " AND s.Fecha=f.Fecha AND s.Hora=f.Hora) Temperatura "
            + "FROM (FICHAJES_ACCESO" + m_companyId
            + " f INNER JOIN EMPLEADOS" + m_companyId
            + " e ON e.Codigo = f.IdEmpleado) WHERE "
            + conditions;

      // Attendance punches look up their parameters by FechaOriginal and HoraOriginal rather than
      // by the current Fecha and Hora.
      string query_attendance = "SELECT "
                              + "f.IdEmpleado, f.Fecha, f.Hora, "
                              + "f.IdIncidencia, f.IdTerminal, "
                              + "0 as Denegado, e.Nombre, e.Apellidos "
                              + ", (SELECT Valor FROM FICHAJES_PARAMETROS"
                              + m_companyId
                              +
                              " s WHERE s.Nombre='mascarafacial' AND s.IdEmpleado=f.IdEmpleado AND s.Fecha=f.FechaOriginal AND s.Hora=f.HoraOriginal) Mascarilla "
                              + ", (SELECT Valor FROM FICHAJES_PARAMETROS"
                              + m_companyId
                              +
                              " s WHERE s.Nombre='temperatura' AND s.Idempleado=f.Idempleado AND s.Fecha=f.FechaOriginal AND s.Hora=f.HoraOriginal) Temperatura "
                              + "FROM (FICHAJES" + m_companyId
                              + " f INNER JOIN EMPLEADOS" + m_companyId
                              + " e ON e.Codigo = f.IdEmpleado) WHERE "
                              + conditions;

      // FiltroPor "attendance" keeps only attendance, "access" keeps only access, and any other
      // value, including "temperature" and "masked", takes the union ordered by employee, date and
      // time.
      switch(m_settings.GetSetting("FiltroPor").Value){
        case "attendance":
          query = query_attendance;
          break;
        case "access":
          break;
        default:
          query = "(" + query_attendance + ") UNION (" + query
                + ") ORDER BY IdEmpleado, Fecha, Hora ASC";
          break;
      }

      // The data set is started before any Write call below.
      m_reportDataSet.Start();

      db_access = BD.IDB.Create();
      db_access.Query(query);

      bool ok;

      // Descriptions load only when the main query succeeded. Any failure leaves ok false.
      if(ok = !db_access.HasErrors){
        ok = LoadEventDescription();
      }

      if(ok){
        ok = LoadTerminalDescription();
      }

      while(ok && db_access.Read()){
        // Rows are processed only when ZallaTec.Privileges.IsInEmployees accepts the employee id.
        // All other rows are skipped silently.
        if(ZallaTec.Privileges.IsInEmployees(db_access
                                                   .GetString(
                                                     "IdEmpleado"))){
          string employeeId;
          string dateStr;
          string timeStr;
          string dateTimeStr;
          string eventId;
          string terminalId;
          bool denied;

          employeeId = db_access.GetString("IdEmpleado");
          dateStr = db_access.GetString("Fecha");
          timeStr = db_access.GetString("Hora");
          // Raw Fecha followed by raw Hora, unformatted. It forms its own column, separate from
          // the formatted date and time.
          dateTimeStr = db_access.GetString("Fecha")
                      + db_access.GetString("Hora");
          eventId = db_access.GetString("IdIncidencia");
          terminalId = db_access.GetString("IdTerminal");
          denied = db_access.GetBool("Denegado");
          // A NULL parameter stays null, so the report shows an empty cell rather than No or 0.
          // Non-null text goes through ToBool, and temperature goes through decimal.Parse, which
          // uses the current culture.
          bool? masked = db_access.IsNull("Mascarilla")
                         ? (bool?)null
                         : db_access.GetString("Mascarilla", false.ToString()).ToBool();
          decimal? temperature = db_access.IsNull("Temperatura") ? (decimal?)null : decimal.Parse(db_access.GetString("Temperatura", decimal.Zero.ToString()));

          string employeeName =
            NorreTra.IEmployeeManager.ParseEmployeeName(
              db_access.GetString("Nombre"),
              db_access.GetString("Apellidos"));

          if (ok) {
            // Codes without a description keep the raw code, followed by " - " and the localized
            // unknown text.
            if (m_eventDescriptions.ContainsKey(eventId))
              eventId = m_eventDescriptions[eventId];
            else
              eventId = eventId + " - " + ZallaTec.Idioma.Miscelanea.UnknownTerminal;

            if (m_terminalDescriptions.ContainsKey(terminalId))
              terminalId = m_terminalDescriptions[terminalId];
            else
              terminalId = terminalId + " - " + ZallaTec.Idioma.Miscelanea.UnknownTerminal;

            // The temperature filter keeps only readings of 37.2 or more. For example, 37.1 is
            // skipped and 37.2 is kept, and a row with no reading is dropped.
            if(m_settings.GetSetting("FiltroPor").Value == "temperature" && (!temperature.HasValue || temperature.Value < 37.2M))
              continue;

            // The masked filter keeps only rows whose mask value is present and false.
            if (m_settings.GetSetting("FiltroPor").Value == "masked" && (!masked.HasValue || masked.Value))
              continue;

            if (ok) {
              // These ten values line up by position with the ten names from SetFields: code,
              // name, raw date-time, formatted date, formatted time, event, terminal, denied as
              // Yes/No, temperature with a degree sign, and mask as Yes/No or empty.
              string[] data = new string[]{ employeeId,
                                            employeeName,
                                            dateTimeStr,
                                            Utils.Conversor.ToDBDateFormat(dateStr),
                                            Utils.Conversor.ToDBTimeFormat(timeStr, true),
                                            eventId,
                                            terminalId,
                                            denied
                                            ? ZallaTec.Idioma.Miscelanea.Yes
                                            : ZallaTec.Idioma.Miscelanea.No,
                                            temperature.HasValue ? temperature.ToString() + "º" : string.Empty,
                                            masked.HasValue ? masked.Value ? ZallaTec.Idioma.Miscelanea.Yes : ZallaTec.Idioma.Miscelanea.No : string.Empty
                                          };
              m_reportDataSet.Write(fields, data);
            }
          }
        }
      }

      db_access.CloseReader();

      return ok;
    }

    /// <summary>
    /// Column names for m_reportDataSet.Write: "Codigo" then "1" to "9", matched by position to the
    /// data array built in PrepareReportData.
    /// </summary>
    private string[] SetFields(){
      string[] fields = new string[]{ "Codigo",
                                      "1",
                                      "2",
                                      "3",
                                      "4",
                                      "5",
                                      "6",
                                      "7",
                                      "8",
                                      "9"
                                    };

      return fields;
    }

    /// <summary>
    /// Doubles single quotes so the value can sit inside a SQL string literal. Null passes through
    /// as null.
    /// </summary>
    private static string Escape(string value){
      return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// Joins the conditions with AND. The date-time range is always present. Each other filter is
    /// added only when its setting is non-empty and not "All".
    /// </summary>
    private string SetConditions(){
      var conditions = new List<string>();

      string dateFrom =
        m_settings.GetSetting("FechaDesde").Value,
      dateTo =
        m_settings.GetSetting("FechaHasta").Value,
      group =
        m_settings.GetSetting("Centro").Value,
      groupDepartment =
        m_settings.GetSetting("Departamento").Value,
      id1 =
        m_settings.GetSetting("Desde").Value,
      id2 =
        m_settings.GetSetting("Hasta").Value,
      timeStart =
        m_settings.GetSetting("HoraDesde").Value,
      timeEnd =
        m_settings.GetSetting("HoraHasta").Value,
      terminal =
        m_settings.GetSetting("Terminal").Value,
      incident =
        m_settings.GetSetting("Incidencia").Value;

      // Uses the database-specific expression that concatenates f.Fecha and f.Hora, so the lower
      // bound compares against FechaDesde followed by HoraDesde and the upper bound against
      // FechaHasta followed by HoraHasta. This orders correctly only when the stored text sorts
      // chronologically. A null setting contributes nothing, because string.Concat treats null as
      // empty.
      string dataTime = BD.IDB.Create().Concat("f.Fecha", "f.Hora");


      string dateTimeCondition = string.Concat(dataTime, " >= '", Escape(dateFrom),
                                               Escape(timeStart), "'");
      dateTimeCondition = string.Concat(dateTimeCondition, " AND ", dataTime,
                                        " <= '", Escape(dateTo),
                                        Escape(timeEnd), "'");

      conditions.Add(dateTimeCondition);

      // When Hasta is "None", only the employee named in Desde is selected. Otherwise Desde..Hasta
      // is an inclusive code range. A Desde of "All" or empty adds no employee filter.
      if(!string.IsNullOrEmpty(id1) && string
         .Compare(id1, "All") != 0){
        if(!string.IsNullOrEmpty(id2) && string.Compare(id2, "None") == 0){
          conditions.Add("e.Codigo = '" + Escape(id1) + "'");
        } else{
          conditions.Add("e.Codigo >= '" + Escape(id1) + "' AND e.Codigo <= '" + Escape(id2)
                         + "'");
        }
      }

      if(!string.IsNullOrEmpty(groupDepartment)
         && string.Compare(groupDepartment, "All") != 0){
        conditions.Add("e.IdUbicacion = '" + Escape(groupDepartment) + "'");
      }

      if(!string.IsNullOrEmpty(group) && string.Compare(group, "All")!=0){
        conditions.Add("e.IdCentro = '" + Escape(group) + "'");
      }

      if(!string.IsNullOrEmpty(terminal)
         && string.Compare(terminal, "All") != 0){
        conditions.Add("f.IdTerminal = '" + Escape(terminal) + "'");
      }

      if(!string.IsNullOrEmpty(incident)
         && string.Compare(incident, "All") != 0){
        conditions.Add("f.IdIncidencia = '" + Escape(incident) + "'");
      }

      return string.Join(" AND ", conditions.ToArray());
    }

    /// <summary>
    /// Places the columns side by side from the left edge of txtCol1. Each title and value gets the
    /// running left edge, and only visible columns advance it by the title width. For example,
    /// starting at 1 with widths 3 and 4 and the second column hidden, column 2 is placed at 4 and
    /// the result is 4. Returns the right edge after the last visible column.
    /// </summary>
    public override double RedrawReport(){
      double left =
        m_report.CompiledReport.GetComponentByName("txtCol1").Left;

      for(int i = 0; i < ColumnCount; i++){
        Stimulsoft.Report.Components.StiText title =
          m_report.CompiledReport.GetComponentByName("titCol" + (i + 1))
           as Stimulsoft.Report.Components.StiText;
        Stimulsoft.Report.Components.StiText value =
          m_report.CompiledReport.GetComponentByName("txtCol" + (i + 1))
           as Stimulsoft.Report.Components.StiText;

        title.Left = left;
        value.Left = left;
        value.Enabled = m_viewCols[i];
        title.Enabled = m_viewCols[i];

        if(m_viewCols[i])
          left += title.Width;
      }

      //if width > 19 => landscape
      if(left <= 19 && left >= 0)
      {
        // A total in 0..19 fits portrait and sets m_enableOrientation. Anything wider or negative
        // forces landscape and clears it.
        SetOrientation(Stimulsoft.Report.Components.StiPageOrientation.Portrait);
        m_enableOrientation = true;
      }
      else
      {
        SetOrientation(Stimulsoft.Report.Components.StiPageOrientation.Landscape);
        m_enableOrientation = false;
      }

      // Rendering comes after all positions and the orientation are set, so the output reflects
      // them.
      m_report.Render(false);

      return left;
    }

    protected override void SetLocalizedText(){
      base.SetLocalizedText();

      m_report["lblFrom"] = Idioma.Reporte.From;
      m_report["lblTo"] = Idioma.Reporte.To;
      m_report["DateCaption"] = Idioma.Reporte.Date;
      m_report["TimeCaption"] = Idioma.Reporte.Time;
      m_report["NoteCaption"] = Idioma.Reporte.Notes;
      m_report["lblCompany"] = Idioma.Reporte.Company;
      m_report["valCompany"] = m_companyId + " - " + m_companyDescription;
      m_report["lblDepartment"] = m_departmentLabel;

      // The department and center values are filled only when a specific one is chosen, not "All".
      if(m_settings.GetSetting("Departamento").Value != "All"){
        m_report["valDepartment"] = GetDepartmentLabelFromDatabase(m_settings
                                                                 .GetSetting(
                                                                   "Departamento")
                                                                .Value);
      }

      m_report["lblCenter"] = m_centreLabel;

      if(m_settings.GetSetting("Centro").Value != "All"){
        m_report["valCenter"] =
          GetCenterLabelFromDatabase(m_settings.GetSetting("Centro").Value);
      }

      // GetEmployeeNameFromDatabase is called once for the test and again for the value. When it
      // returns "All" for Desde, or "None" for Hasta, the localized word is shown instead.
      if(GetEmployeeNameFromDatabase(m_settings.GetSetting("Desde").Value)
         != "All"){
        m_report["From"] =
          GetEmployeeNameFromDatabase(m_settings.GetSetting("Desde").Value);
      } else{
        m_report["From"] = Idioma.Reporte.All;
      }

      if(GetEmployeeNameFromDatabase(m_settings.GetSetting("Hasta").Value)
         != "None"){
        m_report["To"] =
          GetEmployeeNameFromDatabase(m_settings.GetSetting("Hasta").Value);
      } else{
        m_report["To"] = Idioma.Reporte.None;
      }

      m_report["Code"] = Idioma.Reporte.Code;
      m_report["Date"] = Idioma.Reporte.Date;
      m_report["m_time"] = Idioma.Reporte.Time;
      m_report["Event"] = Idioma.Reporte.Incident;
      m_report["DeviceId"] = Idioma.Reporte.Terminal;
      m_report["Denied"] = Idioma.Reporte.Denied;
      m_report["Employee"] = Idioma.Reporte.Employee;
      m_report["Temperature"] = Idioma.Reporte.Temperature;
      m_report["Masked"] = Idioma.Reporte.Masked;
    }

    /// <summary>
    /// Sets the header band on the first page to PageWidth.
    /// </summary>
    protected override void RelocateControlsWithOrientation(){
      ((Stimulsoft.Report.Components.StiContainer)m_report.CompiledReport.
                                                   Pages[0]).Components[
        "HeaderBand"].Width = this.PageWidth;
    }

    /// <summary>
    /// OrdenarPor "0" loads the layout grouped by employee. Any other value loads the date-time
    /// layout.
    /// </summary>
    public override void InitializeReport(){
      if(m_settings.GetSetting("OrdenarPor").Value == "0"){
        m_report.Load(global::TelneBex.Properties.Resources.punchesReportByEmployee);
      } else{
        m_report.Load(global::TelneBex.Properties.Resources.punchesReportByDateTime);
      }
    }
  }
}
