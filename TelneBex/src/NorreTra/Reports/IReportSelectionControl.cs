namespace NorreTra.Reports
{
    /// <summary>
    /// A report screen as the report settings forms drive it (TelneBex.ReportSelectionControl).
    /// </summary>
    public interface IReportSelectionControl
    {
        bool NewRecord { get; }
        string Title { get; }
        string SelectedReportId { get; }
        string ReportTypeId { get; }
        int ColumnCount { get; }
        bool[] ViewCols { get; set; }
        string[] ColumnNames { get; }
        bool HasRows { get; }

        void ClearScreen();
        void LoadReport(string reportId);
        bool Save();
        bool Delete();
        bool ShowReport();
    }
}
