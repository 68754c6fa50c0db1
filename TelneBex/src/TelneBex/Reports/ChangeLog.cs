namespace TelneBex.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using BD;
    using TelneBex.ChangeLog;
    using global::Database.Enterprise.Punches;
    using Utils;
    using ZallaTec;
    using NorreTra;
    using NorreTra.Reports;

    /// <summary>
    /// Change log report: one row per change (HISTORICO_CAMBIOS) of the selected employees, by the chosen user (Quien) and, when asked, by the change date (ModificadoDesde..ModificadoHasta) and by the changed punch's date (FichajeDesde..FichajeHasta).
    /// </summary>
    public class ChangeLog : GeneralReport
    {
        public ChangeLog(string companyId, string reportId, string ownerId) : base(companyId, reportId, ownerId)
        {
            m_reportType = EnumReports.ChangeLog;
        }

        public override void InitializeReport()
        {
            m_report.Load(TelneBex.Properties.Resources.logReport);
        }

        /// <summary>
        /// The change filters: the user who made the change (Quien, "All" for anyone), and the
        /// change date range when its check is set; their values are added to <paramref name="values"/>.
        /// </summary>
        private string GetChangeSelection(List<object> values)
        {
            string filter = string.Empty;
            string who = m_settings.GetSetting("Quien").Value;

            if (!string.IsNullOrEmpty(who) && who != "All")
            {
                filter += string.Format(" AND h.IdUsuario = @p{0}", values.Count);
                values.Add(Convert.ToInt64(who));
            }
            if (Conversor.StringToBool(m_settings.GetSetting("VerFichajePorModificacion").Value))
            {
                filter += string.Format(" AND h.Fecha >= @p{0} AND h.Fecha <= @p{1}", values.Count, values.Count + 1);
                values.Add(m_settings.GetSetting("ModificadoDesde").Value);
                values.Add(m_settings.GetSetting("ModificadoHasta").Value);
            }

            return filter;
        }

        /// <summary>
        /// When the punch date range is set (VerFichajePorFecha), whether the change is of a punch of
        /// FichajeDesde..FichajeHasta: the log keeps the punch, as it was and as it became, in its
        /// values (a Check with its Date, as the punches write it), and either date counts. Changes
        /// of no punch are left out then.
        /// </summary>
        private bool IsOfPunchDates(params string[] punches)
        {
            if (!Conversor.StringToBool(m_settings.GetSetting("VerFichajePorFecha").Value))
                return true;
            string from = m_settings.GetSetting("FichajeDesde").Value, to = m_settings.GetSetting("FichajeHasta").Value;
            string date = LogHeaderManager.GetDatabaseHeader(LogHeaders.Date);
            foreach (string punch in punches)
            {
                Match match = Regex.Match(punch, "^<Check>.*<" + date + ">([0-9]{8})</" + date + ">");
                if (match.Success && string.CompareOrdinal(match.Groups[1].Value, from) >= 0 && string.CompareOrdinal(match.Groups[1].Value, to) <= 0)
                    return true;
            }
            return false;
        }

        protected override bool PrepareReportData()
        {
            List<object> values = new List<object>();
            string query = string.Format("SELECT h.IdEmpleado, e.Nombre, e.Apellidos, e.IdUbicacion, e.IdCentro, h.Fecha, h.Hora, h.TipoMensaje, h.ValorViejo, h.ValorNuevo, h.Observaciones, h.IdUsuario FROM HISTORICO_CAMBIOS{0} h INNER JOIN EMPLEADOS{0} e ON h.IdEmpleado = e.Codigo WHERE 1 = 1 {1}{2} ORDER BY h.IdEmpleado, h.Fecha, h.Hora", m_companyId, GetEmployeeSelection(), GetChangeSelection(values));
            m_reportDataSet.Start();
            return ParameterizedCommand.Read(query, db =>
            {
                // Employees hidden by the user's privileges are left out, and so are changes of punches out of the punch dates.
                if (Privileges.CanSeeEmployee(db.GetString("IdEmpleado"), db.GetString("IdUbicacion"), db.GetString("IdCentro")) && IsOfPunchDates(db.GetString("ValorViejo"), db.GetString("ValorNuevo")))
                {
                    m_reportDataSet.Write(new string[] { "Codigo", "1", "2", "3", "4", "5", "6", "7", "8" },
                        new string[] { db.GetString("IdEmpleado"), IEmployeeManager.ParseEmployeeName(db.GetString("Nombre"), db.GetString("Apellidos")), Conversor.StringToDate(db.GetString("Fecha"), true).ToShortDateString(), db.GetString("Hora"), db.GetString("TipoMensaje"), db.GetString("ValorViejo"), db.GetString("ValorNuevo"), db.GetString("Observaciones"), db.GetString("IdUsuario") });
                }
            }, values.ToArray());
        }
    }
}
