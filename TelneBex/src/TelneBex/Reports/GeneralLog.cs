/*
 * Defines a log report of punches, with filters by date, employee range, department, centre and
 * event. SetConditions builds a WHERE fragment over aliases d and e that starts with " AND ".
 * SetLocalizedText fills the report's filter captions and values from the same settings.
 */
using Stimulsoft.Report.Components;
using TelneBex.Idioma;
using TelneBex.Properties;
using NorreTra.Reports;

namespace TelneBex.Reports
{
    public class GeneralLog : GeneralReport
    {
        public int ColumnCount
        {
            get { return 6; }
        }

        public GeneralLog(string companyId, string reportId, string ownerId)
            : base(companyId, reportId, ownerId)
        {
            m_reportType = EnumReports.GeneralLog;
        }

        private static string EscapeSql(string value)
        {
            // Doubles backslashes and then single quotes. A null value stays null.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        private string SetConditions()
        {
            var conditions = new System.Collections.Generic.List<string>();
            string dT1, dT2;
            string desde, hasta, centro, departamento, incidencia;
            dT1 = m_settings.GetSetting("FechaDesde").Value;
            dT2 = m_settings.GetSetting("FechaHasta").Value;
            desde = m_settings.GetSetting("Desde").Value;
            hasta = m_settings.GetSetting("Hasta").Value;
            centro = m_settings.GetSetting("Centro").Value;
            departamento = m_settings.GetSetting("Departamento").Value;
            incidencia = m_settings.GetSetting("Incidencia").Value;

            conditions.Add(string.Format("d.Fecha >= '{0}' AND d.Fecha <= '{1}'", EscapeSql(dT1), EscapeSql(dT2)));

            if (!string.IsNullOrEmpty(desde) && desde != "All")
            {
                // A "None" upper bound selects only the lower-bound employee; any other upper
                // bound gives an inclusive code range.
                if (!string.IsNullOrEmpty(hasta) && hasta == "None")
                    conditions.Add("d.IdEmpleado = '" + EscapeSql(desde) + "'");
                else conditions.Add("d.IdEmpleado >= '" + EscapeSql(desde) + "' AND d.IdEmpleado <= '" + EscapeSql(hasta) + "'");
            }
            if (!string.IsNullOrEmpty(departamento) && departamento != "All")
                conditions.Add(" e.IdUbicacion='" + EscapeSql(departamento) + "' ");
            if (!string.IsNullOrEmpty(centro) && centro != "All")
                conditions.Add(" e.IdCentro='" + EscapeSql(centro) + "' ");
            if (!string.IsNullOrEmpty(incidencia) && incidencia != "All")
                conditions.Add(" d.IdIncidencia='" + EscapeSql(incidencia) + "' ");
            // The leading " AND " makes the result ready to append after an existing condition,
            // not to stand alone after WHERE.
            return " AND " + string.Join(" AND ", conditions.ToArray());
        }

        protected override void SetLocalizedText()
        {
            // Called before the settings are read, so m_companyDescription is set before
            // valCompany is built from it.
            GetCompanyDescriptionFromDatabase();
            string department, center;
            var employeeFrom = m_settings.GetSetting("Desde");
            var employeeTo = m_settings.GetSetting("Hasta");
            var centre = m_settings.GetSetting("Centro");
            var dep = m_settings.GetSetting("Departamento");

            center = centre.Value;
            department = dep.Value;
            var desde = employeeFrom.Value;
            var hasta = employeeTo.Value;

            base.SetLocalizedText();
            if (!string.IsNullOrEmpty(desde) && desde != "All")
                m_report["From"] = GetEmployeeNameFromDatabase(desde);
            else m_report["From"] = NorreTra.Idioma.GeneralTexts.All;
            // The "To" label is looked up unless the bound is "None"; in that case it shows the
            // "No" text.
            if (!string.IsNullOrEmpty(hasta) && hasta != "None")
                m_report["To"] = GetEmployeeNameFromDatabase(hasta);
            else m_report["To"] = NorreTra.Idioma.GeneralTexts.No;
            m_report["lblIncident"] = Reporte.Event;
            // The event, department and centre values are looked up even when the setting is
            // "All", so their lookups receive that marker as well.
            m_report["valIncident"] = GetIncidentDescriptionFromDatabase(m_settings.GetSetting("Incidencia").Value);
            m_report["lblCompany"] = Reporte.Company;
            m_report["valCompany"] = m_companyId + " - " + m_companyDescription;
            m_report["lblDepartment"] = m_departmentLabel;
            m_report["valDepartment"] = GetDepartmentLabelFromDatabase(department);
            m_report["lblDate"] = Reporte.Date;
            m_report["lblFrom"] = Reporte.From;
            m_report["lblTo"] = Reporte.To;
            m_report["lblDuration"] = Reporte.Duration;
            m_report["lblWorkday"] = Reporte.Workday;
            m_report["lblChecks"] = Reporte.Checks;
            m_report["lblCenter"] = m_centreLabel;
            m_report["valCenter"] = GetCenterLabelFromDatabase(center);
        }

        protected override void RelocateControlsWithOrientation()
        {
            m_report.CompiledReport.Pages[0].Components["HeaderBand"].Width = PageWidth;
        }

        public override void InitializeReport()
        {
           m_report.Load(Resources.logWithChecksReport);
        }
    }
}
