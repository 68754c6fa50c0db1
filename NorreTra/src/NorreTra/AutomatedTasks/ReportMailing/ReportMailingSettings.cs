/*
 * Plain data for one mailing task. The constructor creates the e-mail and report lists empty, and
 * outside code cannot replace them, so callers fill them through AddEmailTo and AddReport.
 */
using System;
using System.Collections.Generic;

namespace NorreTra.AutomatedTasks.ReportMailing
{
    /// <summary>
    /// One report-mailing task: when it is sent, who sends it to whom, and which reports go with it.
    /// </summary>
    public class ReportMailingSettings
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Sender { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime LastDate { get; set; }
        public EnumPeriod Period { get; set; }
        public EnumDayPeriod DayOfPeriod { get; set; }
        public TimeSpan Hour { get; set; }
        public bool ReportLastPeriod { get; set; }
        public List<string> Emails { get; private set; }
        public List<ReportMailing> Reports { get; private set; }

        /// <summary>
        /// Always ReportMailing, whatever the instance holds.
        /// </summary>
        public EnumTask Type
        {
            get { return EnumTask.ReportMailing; }
        }

        public ReportMailingSettings()
        {
            Emails = new List<string>();
            Reports = new List<ReportMailing>();
        }

        public void AddEmailTo(string email)
        {
            // There is no validation or duplicate check: an address added twice is kept twice.
            Emails.Add(email);
        }

        public void AddReport(string report, ReportMailingFormat format)
        {
            // Each call wraps the name and format in a new ReportMailing entry, appended in call
            // order.
            Reports.Add(new ReportMailing(report, format));
        }
    }
}
