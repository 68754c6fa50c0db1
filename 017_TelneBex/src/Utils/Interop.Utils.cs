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
        UpdateDateTime
    }
}
