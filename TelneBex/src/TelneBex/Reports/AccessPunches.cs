/*
 * Builds a report of access punches per employee, with the terminal and event of each punch and
 * whether access was denied. SetConditions turns the saved settings into one SQL WHERE clause.
 * PrepareReportData uses that clause on a UNION of access punches and ordinary punches, loads the
 * terminal and event lookups, and writes one labelled row per punch into the report data set.
 * RedrawReport then lays out the visible columns left to right and picks the page orientation from
 * the total width. InitializeReport picks the layout template from the "OrdenarPor" setting.
 */
using System;
using System.Collections.Generic;
using BD;
using Stimulsoft.Report.Components;
using Utils;
using TelneBex.Idioma;
using TelneBex.Properties;
using NorreTra;
using NorreTra.Reports;
using String = System.String;
using Miscelanea = ZallaTec.Idioma.Miscelanea;

namespace TelneBex.Reports
{
    public class AccessPunches : GeneralReport
    {
        /// <summary>
        /// Terminal code to "code - description" label. LoadTerminalDescription rebuilds it on each
        /// call, so it is only valid after that call.
        /// </summary>
        private Dictionary<string, string> m_terminalDescriptions;
        /// <summary>
        /// Event code to "code - description" label. LoadEventDescription builds it in the same
        /// way.
        /// </summary>
        private Dictionary<string, string> m_eventDescriptions;

        public int ColumnCount
        {
            get { return 5; }
        }

        /// <summary>
        /// Only sets the report type; the base class receives the ids.
        /// </summary>
        public AccessPunches(string companyId, string reportId, string ownerId)
            : base(companyId, reportId, ownerId)
        {
            m_reportType = EnumReports.AccessPunches;
        }

        public override bool SaveReport()
        {
            bool saved;
            // The same IDB instance is passed to both save steps, so they share the one
            // transaction that is committed or rolled back below.
            var idb = IDB.Create();

            // An empty id means a new report. Its id becomes the current tick count, so every new
            // report gets a numeric string id.
            bool inserting = string.IsNullOrEmpty(m_reportId);
            if (inserting) m_reportId = DateTime.Now.Ticks.ToString();

            // The filters are saved only after the general data
            // saved, and the transaction commits only when both did.
            saved = SaveGeneralReportData(idb, inserting);

            if (saved)
                saved = SaveFilters(idb, inserting);

            if (saved) idb.CommitTransaction();
            else idb.RollbackTransaction();
            // Clearing the generated id after a failed insert means the next SaveReport call takes
            // the insert path again instead of updating a row that was rolled back.
            if (!saved && inserting) m_reportId = null;

            return saved;
        }

        /// <summary>
        /// Finds the item whose Id matches with a linear search and appends a new GroupItem when
        /// none does. After the loop, i is the matching index or the old Count, which is the new
        /// item's index. For example, with two items and an unknown id, i stops at 2, the new item
        /// goes to index 2, and its granted or denied counter is incremented.
        /// </summary>
        private void AddTotal(ref List<GroupItem> items, string id, string description, bool accessDenied)
        {
            var i = 0;
            for (; i < items.Count; i++)
                if (items[i].Id == id) break;
            if (i == items.Count) items.Add(new GroupItem(id, description));
            if (accessDenied) items[i].AccessDenied++;
            else items[i].AccessGranted++;
        }

        private bool LoadTerminalDescription()
        {
            var idb = IDB.Create();
            idb.Query("SELECT Codigo, Descripcion FROM TERMINALES" + m_companyId);

            m_terminalDescriptions = new Dictionary<string, string>();
            while (idb.Read()) m_terminalDescriptions.Add(idb.GetString("Codigo"), idb.GetString("Codigo") + " - " + idb.GetString("Descripcion"));
            idb.CloseReader();
            // Success is read from the IDB error flag and not from the row count, so an empty
            // table still returns true.
            return !idb.HasErrors;
        }

        private bool LoadEventDescription()
        {
            var idb = IDB.Create();
            idb.Query("SELECT Codigo, Descripcion FROM INCIDENCIAS" + m_companyId);

            m_eventDescriptions = new Dictionary<string, string>();
            while (idb.Read()) m_eventDescriptions.Add(idb.GetString("Codigo"), idb.GetString("Codigo") + " - " + idb.GetString("Descripcion"));
            idb.CloseReader();
            return !idb.HasErrors;
        }

        protected override bool PrepareReportData()
        {

            string whereCondition;
            string query1, query2;
            IDB idb;
            string employeeCode, date, time, dateTime, eventCode, terminalId, desc;
            string[] fields;
            bool deniedAccess;
            bool ok;
            whereCondition = SetConditions();
            fields = SetFields();
            // Denied-access punches come from FICHAJES_ACCESO with their own Denegado flag. Both
            // queries share the same WHERE text, so its aliases f and e must exist in each.
            query1 = string.Format("SELECT f.IdEmpleado, f.Fecha, f.Hora, f.IdIncidencia, f.IdTerminal, f.Denegado, e.Nombre, e.Apellidos " + "FROM (FICHAJES_ACCESO{0} f INNER JOIN EMPLEADOS{0} e ON e.Codigo = f.IdEmpleado) " + "WHERE {1}", m_companyId, whereCondition);
            // Ordinary punches carry a constant 0 for Denegado, so the two column lists line up
            // for the UNION.
            query2 = string.Format("SELECT f.IdEmpleado, f.Fecha, f.Hora, f.IdIncidencia, f.IdTerminal, 0 as Denegado, e.Nombre, e.Apellidos " + "FROM (FICHAJES{0} f INNER JOIN EMPLEADOS{0} e ON e.Codigo = f.IdEmpleado) " + "WHERE {1}", m_companyId, whereCondition);
            m_reportDataSet.Start();
            idb = IDB.Create();
            // UNION without ALL drops rows that are identical in every selected column. Sorting by
            // employee, date and time gives the row order the report receives.
            idb.Query(string.Format("({0}) UNION ({1}) ORDER BY IdEmpleado, Fecha, Hora ASC", query1, query2));
            ok = !idb.HasErrors;
            // The lookups are only loaded when the main query succeeded. A failure in either stops
            // the read loop before it starts.
            if (ok)
                ok = LoadEventDescription();
            if (ok)
                ok = LoadTerminalDescription();
            while (ok && idb.Read())
            {
                // Rows for employees outside ZallaTec.Privileges are skipped before any other
                // column is read.
                if (!ZallaTec.Privileges.IsInEmployees(idb.GetString("IdEmpleado"))) continue;
                employeeCode = idb.GetString("IdEmpleado");
                date = idb.GetString("Fecha");
                time = idb.GetString("Hora");
                // The raw Fecha and Hora values are joined with no separator and written beside
                // the formatted date and time.
                dateTime = idb.GetString("Fecha") + idb.GetString("Hora");
                eventCode = idb.GetString("IdIncidencia");
                terminalId = idb.GetString("IdTerminal");
                deniedAccess = idb.GetBool("Denegado");
                var employeeName = NorreTra.IEmployeeManager.ParseEmployeeName(idb.GetString("Nombre"), idb.GetString("Apellidos"));
                if (ok)
                {
                    // Codes missing from the lookup keep their raw code followed by " - " and the
                    // Miscelanea text, so the column is never blank.
                    if (m_eventDescriptions.ContainsKey(eventCode))
                        eventCode = m_eventDescriptions[eventCode];
                    else eventCode = eventCode + " - " + Miscelanea.UnknownTerminal;

                    if (m_terminalDescriptions.ContainsKey(terminalId))
                        terminalId = m_terminalDescriptions[terminalId];
                    else terminalId = terminalId + " - " + Miscelanea.UnknownTerminal;
                    if (ok)
                        m_reportDataSet.Write(fields, new[] { employeeCode, employeeName, dateTime, Conversor.ToDBDateFormat(date), Conversor.ToDBTimeFormat(time, true), eventCode, terminalId, deniedAccess ? Miscelanea.Yes : Miscelanea.No });
                }
            }
            idb.CloseReader();
            return ok;
        }

        private string[] SetFields()
        {
            // The names are positional: "Codigo" takes the employee code and "1" to "7" take the
            // following values in the order PrepareReportData writes them.
            return new[] { "Codigo", "1", "2", "3", "4", "5", "6", "7" };
        }

        private static string EscapeSql(string value)
        {
            // Doubles backslashes first and then single quotes, so the backslashes added for
            // escaping are not doubled again. For example, O'Brien\ becomes O''Brien\\. A null
            // value stays null.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        private string SetConditions()
        {
            var conditions = new List<string>();
            string dT1, dT2;
            string desde, hasta, center, department, timeFrom, timeTo, terminal, incident;
            dT1 = m_settings.GetSetting("FechaDesde").Value;
            dT2 = m_settings.GetSetting("FechaHasta").Value;

            center = m_settings.GetSetting("Centro").Value;
            department = m_settings.GetSetting("Departamento").Value;
            desde = m_settings.GetSetting("Desde").Value;
            hasta = m_settings.GetSetting("Hasta").Value;
            timeFrom = m_settings.GetSetting("HoraDesde").Value;
            timeTo = m_settings.GetSetting("HoraHasta").Value;
            terminal = m_settings.GetSetting("Terminal").Value;
            incident = m_settings.GetSetting("Incidencia").Value;

            // The date and time bounds are always present and compared as strings. The time range
            // applies to each day separately, not to one continuous span.
            conditions.Add(string.Format("f.Fecha >= '{0}' AND f.Fecha <= '{1}' " + "AND f.Hora >='{2}' AND f.Hora <= '{3}'", EscapeSql(dT1), EscapeSql(dT2), EscapeSql(timeFrom), EscapeSql(timeTo)));

            // "All" or empty skips the employee filter. A "None" upper bound selects only the
            // lower-bound employee; any other upper bound gives an inclusive code range. For
            // example, desde E1 with hasta None gives e.Codigo = 'E1', and with hasta E9 it gives
            // e.Codigo >= 'E1' AND e.Codigo <= 'E9'.
            if (!string.IsNullOrEmpty(desde) && desde != "All")
                if (!string.IsNullOrEmpty(hasta) && hasta == "None")
                    conditions.Add("e.Codigo = '" + EscapeSql(desde) + "'");
                else conditions.Add("e.Codigo >= '" + EscapeSql(desde) + "' AND e.Codigo <= '" + EscapeSql(hasta) + "'");

            if (!string.IsNullOrEmpty(department) && department != "All")
                conditions.Add("e.IdUbicacion = '" + EscapeSql(department) + "'");

            if (!string.IsNullOrEmpty(center) && center != "All")
                conditions.Add("e.IdCentro = '" + EscapeSql(center) + "'");

            if (!string.IsNullOrEmpty(terminal) && terminal != "All")
                conditions.Add("f.IdTerminal = '" + EscapeSql(terminal) + "'");

            if (!string.IsNullOrEmpty(incident) && incident != "All")
                conditions.Add("f.IdIncidencia = '" + EscapeSql(incident) + "'");

            // The date/time condition is always first, so the joined clause is never empty.
            return string.Join(" AND ", conditions.ToArray());
        }

        public override double RedrawReport()
        {
            // Column layout starts at the left edge of the first content column.
            double left = m_report.CompiledReport.GetComponentByName("txtCol1").Left;
            // Each header and its content share one left position. A hidden column is disabled and
            // adds no width. For example, starting at 0.5 with widths 2, 3 and 1.5 and the second
            // column hidden, the columns sit at 0.5, 2.5 and 2.5, and left ends at 4.0. m_viewCols
            // must have at least ColumnCount entries.
            for (int i = 0; i < ColumnCount; ++i)
            {
                var txtHeader = m_report.CompiledReport.GetComponentByName("titCol" + (i + 1)) as StiText;
                var txtContent = m_report.CompiledReport.GetComponentByName("txtCol" + (i + 1)) as StiText;

                txtHeader.Left = left;
                txtContent.Left = left;

                txtContent.Enabled = m_viewCols[i];
                txtHeader.Enabled = m_viewCols[i];

                if (m_viewCols[i]) left += txtHeader.Width;
            }

            // A final width within MAX_WIDTH_WITHOUT_CHAR allows portrait, and the user may then
            // change orientation. Anything wider forces landscape and locks orientation.
            if (left <= MAX_WIDTH_WITHOUT_CHAR)
            {
                SetOrientation(StiPageOrientation.Portrait);
                m_enableOrientation = true;
            }
            else
            {
                SetOrientation(StiPageOrientation.Landscape);
                m_enableOrientation = false;
            }

            m_report.Render(false);
            // Returns the right edge of the last visible column.
            return left;
        }

        protected override void SetLocalizedText()
        {
            base.SetLocalizedText();

            m_report["lblFrom"] = Reporte.From;
            m_report["lblTo"] = Reporte.To;
            m_report["DateCaption"] = Reporte.Date;
            m_report["TimeCaption"] = Reporte.Time;
            m_report["NoteCaption"] = Reporte.Notes;
            m_report["lblCompany"] = Reporte.Company;
            m_report["valCompany"] = m_companyId + " - " + m_companyDescription;
            m_report["lblDepartment"] = m_departmentLabel;
            var employeeFrom = m_settings.GetSetting("Departamento");
            // valDepartment and valCenter are only filled when a specific value is chosen; with
            // "All" they keep whatever the template holds.
            if (employeeFrom.Value != "All")
                m_report["valDepartment"] = GetDepartmentLabelFromDatabase(m_settings.GetSetting("Departamento").Value);
            m_report["lblCenter"] = m_centreLabel;
            var dep = m_settings.GetSetting("Centro");
            if (dep.Value != "All")
                m_report["valCenter"] = GetCenterLabelFromDatabase(m_settings.GetSetting("Centro").Value);
            // The From and To labels compare the name lookup result, not the raw setting, with the
            // "All" and "None" markers.
            if (GetEmployeeNameFromDatabase(m_settings.GetSetting("Desde").Value) != "All")
                m_report["From"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("Desde").Value);
            else m_report["From"] = Reporte.All;
            if (GetEmployeeNameFromDatabase(m_settings.GetSetting("Hasta").Value) != "None")
                m_report["To"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("Hasta").Value);
            else m_report["To"] = Reporte.None;
            m_report["Code"] = Reporte.Code;
            m_report["Date"] = Reporte.Date;
            m_report["m_time"] = Reporte.Time;
            m_report["Event"] = Reporte.Incident;
            m_report["DeviceId"] = Reporte.Terminal;
            m_report["Denied"] = Reporte.Denied;
            m_report["Employee"] = Reporte.Employee;
        }

        protected override void RelocateControlsWithOrientation()
        {
            // Only the header band is stretched to the page width after an orientation change.
            m_report.CompiledReport.Pages[0].Components["HeaderBand"].Width = PageWidth;
        }


        public override void InitializeReport()
        {
            // "0" loads the by-employee template; any other value, including an empty one, loads
            // the by-date/time template.
            if (m_settings.GetSetting("OrdenarPor").Value == "0")
                m_report.Load(Resources.accessCheckReportByEmployee);
            else m_report.Load(Resources.accessCheckReportByDateTime);
        }
    }
}
