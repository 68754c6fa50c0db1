using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using BD;
using DrasaNix;
using NorreTra;
using NorreTra.Databases;
using Stimulsoft.Report;
using Utils;
using ZallaTec.Idioma;

namespace ZallaTec
{
    /// <summary>
    /// The day punch report (communications menu): downloads the terminals' punches through the main
    /// window, then lists for each hired employee of the chosen department and centre today's two
    /// sessions, lateness against the workday's first theoretical entry, absence, workday or
    /// incident, whether in or out, and the last punch, in the generic report viewer.
    /// </summary>
    public class frmPunchesTodayReport : TelneBex.EnterpriseTemplate
    {
        /// <summary>The name the main window's worker hands back when the download has ended.</summary>
        private const string FormName = "frmPunchesTodayReport";

        private static frmPunchesTodayReport m_instance;

        internal LiteComboBox m_cmbDepartment;
        internal LiteComboBox m_cmbCenter;
        private LiteComboBox m_cmbOrder;
        private System.Windows.Forms.Button m_cmdShow;

        public static frmPunchesTodayReport GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmPunchesTodayReport();
            }
            return m_instance;
        }

        public static void Open(Form parent)
        {
            GetInstance();
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        public frmPunchesTodayReport()
        {
            Text = Miscelanea.DayChecksReport;
            ClientSize = new System.Drawing.Size(360, 150);

            m_cmbDepartment = AddCombo(Miscelanea.Department, 10);
            m_cmbCenter = AddCombo(Miscelanea.Center, 40);
            m_cmbOrder = AddCombo(TelneBex.Idioma.Reporte.OrderBy, 70);
            m_cmbOrder.AddItem(TelneBex.Idioma.Reporte.Code, "Codigo");
            m_cmbOrder.AddItem(TelneBex.Idioma.Reporte.Name, "Nombre");
            m_cmbOrder.SelectedIndex = 0;

            m_cmdShow = new System.Windows.Forms.Button();
            m_cmdShow.Text = Miscelanea.DayChecksReport;
            m_cmdShow.SetBounds(130, 105, 220, 28);
            m_cmdShow.Click += new EventHandler(m_cmdShow_Click);
            Controls.Add(m_cmdShow);

            Load += new EventHandler(frmPunchesTodayReport_Load);
        }

        private LiteComboBox AddCombo(string caption, int y)
        {
            Label label = new Label();
            label.Text = caption;
            label.SetBounds(10, y + 3, 110, 20);
            Controls.Add(label);

            LiteComboBox combo = new LiteComboBox();
            combo.SetBounds(130, y, 220, 21);
            Controls.Add(combo);
            return combo;
        }

        /// <summary>
        /// The order the report lists the employees in: "Codigo" (by code) or "Nombre" (by name).
        /// </summary>
        public string SortTag
        {
            get { return m_cmbOrder.SelectedKey; }
        }

        private void frmPunchesTodayReport_Load(object sender, EventArgs e)
        {
            ImageComboItem[] items;

            m_cmbDepartment.AddItem(Miscelanea.All, "All");
            if (ComboManager.GetComboItems(out items, ComboItems.Department))
            {
                m_cmbDepartment.AddRange(items);
            }
            m_cmbDepartment.SelectedIndex = 0;

            m_cmbCenter.AddItem(Miscelanea.All, "All");
            if (ComboManager.GetComboItems(out items, ComboItems.Center))
            {
                m_cmbCenter.AddRange(items);
            }
            m_cmbCenter.SelectedIndex = 0;
        }

        private void m_cmdShow_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            DownloadPunches();
            Cursor = Cursors.Default;
            ShowReport();
        }

        /// <summary>
        /// Has the main window download the terminals' punches and waits until its worker says the
        /// download has ended (at once when the worker is busy with another order).
        /// </summary>
        private void DownloadPunches()
        {
            frmMain main = frmMain.GetInstance();
            main.LaunchCommunications(new Communication.DeviceCommands(NorreTra.Communication.Orders.DownloadChecks, null), FormName);
            while (!(bool)main.CommCompleted)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Builds today's data and shows it in the generic report viewer; with no employee to list, a
        /// message says so.
        /// </summary>
        public void ShowReport()
        {
            ReportDataSet data = new ReportDataSet();
            if (!FillReportData(data, DateTime.Today))
            {
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            StiReport report = new StiReport();
            report.Tag = "TodayCheks";

            frmGenericReportViewer viewer = new frmGenericReportViewer();
            viewer.Text = Miscelanea.DayChecksReport;
            viewer.Titlee = Miscelanea.DayChecksReport;
            viewer.CurrentReport = report;
            viewer.RDataSet = data;
            if (viewer.ViewReport())
            {
                viewer.Open(MdiParent);
            }
            else
            {
                viewer.Dispose();
                MessageBox.Show(TelneBex.Idioma.Reporte.NoSelectedData, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// One row per hired employee of the chosen department and centre whom the user may see:
        /// code, name (1), first and second session (2, 3), lateness (4), absence (5), workday or
        /// incident (6), in or out (7) and last punch (8).
        /// </summary>
        internal bool FillReportData(ReportDataSet data, DateTime day)
        {
            string date = Conversor.DateToString(day);
            string company = DrasaNix.Template.companyId;
            Dictionary<string, List<string[]>> punches = new Dictionary<string, List<string[]>>();

            bool ok = ParameterizedCommand.Read(string.Format("SELECT IdEmpleado, Hora, IdIncidencia FROM FICHAJES{0} WHERE Fecha = @p0 ORDER BY IdEmpleado, Hora", company), db =>
            {
                string employee = db.GetString("IdEmpleado");
                if (!punches.ContainsKey(employee))
                {
                    punches.Add(employee, new List<string[]>());
                }
                punches[employee].Add(new string[] { db.GetString("Hora"), db.GetString("IdIncidencia") });
            }, date);
            if (!ok)
            {
                return false;
            }

            Dictionary<string, string[]> workdays = new Dictionary<string, string[]>();
            ok = ParameterizedCommand.Read(string.Format("SELECT Codigo, Descripcion, EntradaTeorica1 FROM HORARIOS{0}", company), db =>
            {
                workdays[db.GetString("Codigo")] = new string[] { db.GetString("Descripcion"), db.GetString("EntradaTeorica1") };
            });
            if (!ok)
            {
                return false;
            }

            List<object> values = new List<object>();
            values.Add(date);
            string filter = string.Empty;
            if (m_cmbDepartment.SelectedKey != "All" && !string.IsNullOrEmpty(m_cmbDepartment.SelectedKey))
            {
                values.Add(m_cmbDepartment.SelectedKey);
                filter += " AND e.IdUbicacion = @p" + (values.Count - 1);
            }
            if (m_cmbCenter.SelectedKey != "All" && !string.IsNullOrEmpty(m_cmbCenter.SelectedKey))
            {
                values.Add(m_cmbCenter.SelectedKey);
                filter += " AND e.IdCentro = @p" + (values.Count - 1);
            }
            string order = SortTag == "Nombre" ? "e.Nombre, e.Apellidos" : "e.Codigo";

            string[] fields = new string[] { "Codigo", "1", "2", "3", "4", "5", "6", "7", "8" };
            data.Start();
            // Today's workday is the one the employee's calendar gives for the day, else the
            // employee's own.
            return ParameterizedCommand.Read(string.Format("SELECT e.Codigo, e.Nombre, e.Apellidos, e.IdUbicacion, e.IdCentro, e.IdHorario, c.IdHorario AS IdHorarioDia FROM EMPLEADOS{0} e LEFT JOIN CALENDARIO{0} c ON c.IdCalendario = e.IdCalendario AND c.Fecha = @p0 WHERE e.Activo = 1{1} ORDER BY {2}", company, filter, order), db =>
            {
                string employee = db.GetString("Codigo");
                if (!Privileges.CanSeeEmployee(employee, db.GetString("IdUbicacion"), db.GetString("IdCentro")))
                {
                    return;
                }
                string workdayId = string.IsNullOrEmpty(db.GetString("IdHorarioDia")) ? db.GetString("IdHorario") : db.GetString("IdHorarioDia");
                string[] workday = workdays.ContainsKey(workdayId) ? workdays[workdayId] : new string[] { string.Empty, string.Empty };
                List<string[]> dayPunches = punches.ContainsKey(employee) ? punches[employee] : new List<string[]>();
                data.Write(fields, GetRow(employee, IEmployeeManager.ParseEmployeeName(db.GetString("Nombre"), db.GetString("Apellidos")), dayPunches, workday[0], workday[1]));
            }, values.ToArray());
        }

        /// <summary>
        /// The row of one employee from the day's punches ("hhmmss" and incident, in time order) and
        /// the workday's description and first theoretical entry ("hhmm").
        /// </summary>
        internal static string[] GetRow(string code, string name, List<string[]> punches, string workday, string theoreticalEntry)
        {
            string[] row = new string[9];
            row[0] = code;
            row[1] = name;
            row[2] = GetSession(punches, 0);
            row[3] = GetSession(punches, 2);
            row[4] = string.Empty;
            row[5] = punches.Count == 0 ? Miscelanea.Yes : string.Empty;
            row[6] = workday;
            row[7] = string.Empty;
            row[8] = string.Empty;

            if (punches.Count > 0)
            {
                string first = punches[0][0];
                if (!string.IsNullOrEmpty(theoreticalEntry) && theoreticalEntry.Length >= 4 && first.Length >= 4)
                {
                    int late = Conversor.StringToInt(first.Substring(0, 2)) * 60 + Conversor.StringToInt(first.Substring(2, 2))
                        - (Conversor.StringToInt(theoreticalEntry.Substring(0, 2)) * 60 + Conversor.StringToInt(theoreticalEntry.Substring(2, 2)));
                    if (late > 0)
                    {
                        row[4] = string.Format("{0:00}:{1:00}", late / 60, late % 60);
                    }
                }

                string[] last = punches[punches.Count - 1];
                if (!string.IsNullOrEmpty(last[1]) && last[1].Trim('0').Length > 0)
                {
                    row[6] = last[1];
                }
                row[7] = punches.Count % 2 == 1 ? Miscelanea.In : Miscelanea.Out;
                row[8] = Conversor.ToTimeFormat(last[0], false);
            }
            return row;
        }

        /// <summary>
        /// The session from the punch at index start to the next one, e.g. "08:00 - 13:00"; an entry
        /// without its exit shows alone, and no punch gives an empty text.
        /// </summary>
        private static string GetSession(List<string[]> punches, int start)
        {
            if (punches.Count <= start)
            {
                return string.Empty;
            }
            string session = Conversor.ToTimeFormat(punches[start][0], false);
            if (punches.Count > start + 1)
            {
                session += " - " + Conversor.ToTimeFormat(punches[start + 1][0], false);
            }
            return session;
        }
    }
}
