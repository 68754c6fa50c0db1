using Library.ExtensionMethods;
using System.Security.Cryptography;

namespace Utils
{
    /// <summary>
    /// Culture names in language-region form, usable with CultureInfo.
    /// </summary>
    public static class CultureName
    {
        public const string EnglishUK = "en-GB";
        public const string EnglishUS = "en-US";
    }

    /// <summary>
    /// Members take the implicit values 0 to 6 in declaration order, so adding a task anywhere but
    /// the end renumbers the later ones.
    /// </summary>
    public enum ExtractorServiceTask
    {
        UpdateEventTask,
        UpdateSlotsGroupsTask,
        UpdateBellsTask,
        UpdateEmployeeTask,
        DownloadPunchTask,
        AutomaticReports,
        UpdateDateTime,
        // The names the main program's extractor settings (ExtractorServiceConf) give the tasks
        // above, and the three tasks only it names, numbered after them.
        REMOTE_LISTENING = DownloadPunchTask,
        UPDATE_BELLS = UpdateBellsTask,
        UPDATE_EMPLOYEE = UpdateEmployeeTask,
        UPDATE_EVENTS = UpdateEventTask,
        UPDATE_SLOTS_GROUPS = UpdateSlotsGroupsTask,
        CLOSURE_PUNCHES = UpdateDateTime + 1,
        IMPORT_EMPLOYEES,
        EXPORT_PUNCHES
    }
}
