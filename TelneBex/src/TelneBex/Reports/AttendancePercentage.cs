/*
 * Produces a per-employee attendance report from the closing table: it counts days by type for
 * each month and year, excluding day type 'D'. Instead of filling a data set, PrepareReportData
 * registers a MySQL user DSN through the ODBC installer API and points the report's single SQL
 * data source at it, with a query built by GetCondition. GetReport runs preparation, compilation,
 * text setup and rendering in that order, and skips everything after preparation when DSN
 * registration fails.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using BD;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;
using Utils;
using TelneBex.Properties;
using NorreTra.Reports;
using String = System.String;

namespace TelneBex.Reports
{
    public class AttendancePercentage : GeneralReport
    {
        /// <summary>
        /// Native ODBC installer call used by AddUserDSN to create the data source.
        /// </summary>
        [DllImport("ODBCCP32.dll")]
        private static extern bool SQLConfigDataSource(IntPtr parent, int request, String driver,
                                                       String attributes);

        public int ColumnCount
        {
            get { return 8; }
        }
    
        /// <summary>
        /// Always reports rows, whatever the query returns.
        /// </summary>
        public override bool HasRows {
            get { return true; }
        }

        public AttendancePercentage(string companyId, string reportId, string ownerId)
            : base(companyId, reportId, ownerId)
        {
            m_reportType = EnumReports.AttendancePercentage;
        }

        public override void InitializeReport()
        {
            m_report.Load(Resources.attendancePercentage);
        }

        public override StiReport GetReport()
        {
            // Creates and at once closes an empty file in the temp directory. If it cannot be
            // created, the exception leaves GetReport before any data work.
            File.CreateText(Path.GetTempPath() + "\\tempdirhaswritepermissions").Close();
            bool result = PrepareReportData();
            // On failure the report is returned as it was, not compiled or rendered.
            if (result)
            {
                ConnectDB();
                SetLocalizedText();
                RedrawReport();
                m_report.Render(false);
            }
            return m_report;
        }

        protected override bool PrepareReportData()
        {
            string query;
            const string ODBCName = "VelsaFen";
            // The connection string carries the decrypted password, while the DSN registered below
            // is given an empty one.
            var connString = String.Format("Dsn={0};uid={1};pwd={2}", ODBCName, ConnectionSettings.DatabaseUser,
                                           Encryption.Decrypt(ConnectionSettings.DatabasePassword));
            query = String.Format("SELECT IdEmpleado, Nombre, Apellidos, Mes, Anho, TipoDia, " + "COUNT(*) Total FROM CIERRE{0} c INNER JOIN EMPLEADOS{0} e ON " + "e.Codigo = c.IdEmpleado WHERE TipoDia <> 'D' AND {1} " +
                                  "GROUP BY IdEmpleado, Mes, Anho, TipoDia, Nombre, Apellidos", m_companyId, GetCondition());
            if (AddUserDSN(ODBCName, "odbcConnection1", ConnectionSettings.ServerAddress,
                           ConnectionSettings.DatabaseUser, String.Empty, ConnectionSettings.DatabaseName))
            {
                // Replaces every database in the report dictionary with one ODBC connection. The
                // first data source must be a StiSqlSource, or the cast throws.
                m_report.Dictionary.Databases.Clear();
                m_report.Dictionary.Databases.Add(new StiOdbcDatabase("odbcConnection1", connString));
                ((StiSqlSource)m_report.Dictionary.DataSources[0]).SqlCommand = query;
                m_report.Dictionary.Connect();
                return true;
            }
            else return false;
        }

        protected override void ConnectDB()
        {
            // Compiling here is what lets RedrawReport and the other steps use CompiledReport.
            m_report.Compile();
        }

        public bool AddUserDSN(string DSName, string description, string server, string uid, string passwd, string database)
        {
            string attr;
            attr = String.Format("DSN={0};Description={1};Server={2};Uid={3};Password={4};database={5}", DSName, description,
                                 server, uid, passwd, database);
            // Request 1 is the ODBC installer's add-data-source code. The attribute string is a
            // semicolon-separated list of key=value pairs.
            return SQLConfigDataSource(IntPtr.Zero, 1, "MySQL ODBC 5.1 Driver", attr);
        }

        private static string EscapeSql(string value)
        {
            // Same escaping as the other reports: backslashes first, then quotes. Null stays null.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        private string GetCondition()
        {
            string desde, hasta, center, department, dT1, dT2;
            dT1 = m_settings.GetSetting("FechaDesde").Value;
            dT2 = m_settings.GetSetting("FechaHasta").Value;
            desde = m_settings.GetSetting("Desde").Value;
            hasta = m_settings.GetSetting("Hasta").Value;
            department = m_settings.GetSetting("Departamento").Value;
            center = m_settings.GetSetting("Centro").Value;

            var conditions = new System.Collections.Generic.List<string>();
            // Unlike the punch report, an empty or "All" upper bound selects only the lower-bound
            // employee. For example, desde E1 with hasta All gives c.IdEmpleado = 'E1'.
            if (!String.IsNullOrEmpty(desde) && desde != "All")
                if (String.IsNullOrEmpty(hasta) || hasta == "All") conditions.Add("c.IdEmpleado = '" + EscapeSql(desde) + "'");
                else conditions.Add("c.IdEmpleado >= '" + EscapeSql(desde) + "' AND c.IdEmpleado <= '" + EscapeSql(hasta) + "'");
            if (!String.IsNullOrEmpty(department) && department != "All")
                conditions.Add("e.IdUbicacion = '" + EscapeSql(department) + "'");
            if (!String.IsNullOrEmpty(center) && center != "All")
                conditions.Add("e.IdCentro = '" + EscapeSql(center) + "'");
            // The date range is always added last, so the clause is never empty.
            conditions.Add(string.Format("c.Fecha >= '{0}' AND c.Fecha <= '{1}'", EscapeSql(dT1), EscapeSql(dT2)));
            return String.Join(" AND ", conditions.ToArray());
        }

        public override double RedrawReport()
        {
            m_report.Render(false);
            // Renders without any column layout and reports a fixed width of 19.
            return 19d;
        }

        protected override void RelocateControlsWithOrientation()
        {
            m_report.CompiledReport.Pages[0].Components["HeaderBand"].Width = PageWidth;
            // The header line gets the page width in either orientation.
            switch (m_orientation)
            {
                case StiPageOrientation.Portrait:
                    m_report.CompiledReport.GetComponentByName("HeaderLine").Width = PageWidth;
                    break;
                case StiPageOrientation.Landscape:
                    m_report.CompiledReport.GetComponentByName("HeaderLine").Width = PageWidth;
                    break;
            }
        }

        protected override void SetLocalizedText()
        {
            base.SetLocalizedText();
        }
    }
}
