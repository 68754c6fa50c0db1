namespace NorreTra.AutomatedTasks.ReportMailing
{
    /// <summary>
    /// One report of a mailing: the report's IdListado and the format it is sent in.
    /// </summary>
    public class ReportMailing
    {
        public string Report { get; set; }

        public ReportMailingFormat ExportFormat { get; set; }

        public ReportMailing(string report, ReportMailingFormat exportFormat)
        {
            Report = report;
            ExportFormat = exportFormat;
        }
    }
}
