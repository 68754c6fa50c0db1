using System.Collections.Generic;

namespace NorreTra.AutomatedTasks.ReportMailing
{
    /// <summary>
    /// Storage of the report-mailing settings that AutomatedReportManager works through.
    /// </summary>
    public interface ISettingsManager
    {
        List<ReportMailingSettings> LoadMailingSettingsFromDatabase();

        void SaveReportMailingSetting(ReportMailingSettings setting);

        void DeleteReportSetting(ReportMailingSettings setting);
    }
}
