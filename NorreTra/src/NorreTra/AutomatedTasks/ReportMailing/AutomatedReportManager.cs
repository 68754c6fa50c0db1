/*
 * Passes every call straight to the ISettingsManager given to its constructor, adding no checks.
 * Empty lists, missing settings and errors therefore behave exactly as that manager makes them.
 */
using System.Collections.Generic;

namespace NorreTra.AutomatedTasks.ReportMailing
{
    /// <summary>
    /// Lists, saves and deletes the report-mailing settings through the settings manager it is given.
    /// </summary>
    public class AutomatedReportManager
    {
        private readonly ISettingsManager m_settingsManager;

        /// <summary>
        /// There is no null check here, so a null manager fails only on the first method call.
        /// </summary>
        public AutomatedReportManager(ISettingsManager settingsManager)
        {
            m_settingsManager = settingsManager;
        }

        public List<ReportMailingSettings> GetReportMailingSettings()
        {
            return m_settingsManager.LoadMailingSettingsFromDatabase();
        }

        public void SaveReportMailingSetting(ReportMailingSettings setting)
        {
            m_settingsManager.SaveReportMailingSetting(setting);
        }

        public void DeleteReportSetting(ReportMailingSettings setting)
        {
            m_settingsManager.DeleteReportSetting(setting);
        }
    }
}
