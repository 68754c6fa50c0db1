namespace NorreTra.AutomatedTasks.ReportMailing
{
    /// <summary>
    /// File format a mailed report is exported to; stored as its number in LISTADOS_EMAIL.Formato.
    /// </summary>
    public enum ReportMailingFormat
    {
        PDF,
        EXCEL
    }
}
