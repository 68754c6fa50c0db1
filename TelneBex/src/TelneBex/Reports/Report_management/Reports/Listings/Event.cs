/*
 * PrepareReportData builds an optional code range from the FromEventID and ToEventID settings and
 * writes the code, description and type of each matching event. Unlike the employee reports, no
 * privilege check or employee selection applies.
 */
namespace TelneBex.Reports.Report_management.Reports.Listings
{
    using System.Collections.Generic;
    using BD;
    using NorreTra.Reports;

    /// <summary>
    /// Event listing: the events (INCIDENCIAS) whose code lies between FromEventID and ToEventID
    /// ("All" or empty leaves that end open), with their description and type.
    /// </summary>
    public class Event : GeneralReport
    {
        public Event(string companyId, string reportId, string ownerId) : base(companyId, reportId, ownerId)
        {
            m_reportType = EnumReports.Event;
        }

        public override void InitializeReport()
        {
            m_report.Load(TelneBex.Properties.Resources.eventReport);
        }

        protected override bool PrepareReportData()
        {
            string filter = string.Empty;
            List<object> values = new List<object>();
            string from = m_settings.GetSetting("FromEventID").Value;
            string to = m_settings.GetSetting("ToEventID").Value;

            // Each bound is added only when it is set to something other than "All". The
            // placeholder index is values.Count before the Add, so names match positions: with
            // only ToEventID set it becomes @p0, and with both set they are @p0 and @p1.
            if (!string.IsNullOrEmpty(from) && from != "All")
            {
                filter += string.Format(" AND Codigo >= @p{0}", values.Count);
                values.Add(from);
            }
            if (!string.IsNullOrEmpty(to) && to != "All")
            {
                filter += string.Format(" AND Codigo <= @p{0}", values.Count);
                values.Add(to);
            }

            m_reportDataSet.Start();
            // WHERE 1 = 1 lets every filter start with AND; with no bounds, the whole table is
            // listed.
            return ParameterizedCommand.Read(string.Format("SELECT Codigo, Descripcion, Tipo FROM INCIDENCIAS{0} WHERE 1 = 1{1} ORDER BY Codigo", m_companyId, filter), db =>
            {
                m_reportDataSet.Write(new string[] { "Codigo", "1", "2" }, new string[] { db.GetString("Codigo"), db.GetString("Descripcion"), db.GetString("Tipo") });
            }, values.ToArray());
        }
    }
}
