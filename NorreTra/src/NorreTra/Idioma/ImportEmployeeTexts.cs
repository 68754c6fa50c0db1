/*
 * Static lookups of the localized messages the employee import shows, read on every access through
 * one ResourceManager built on first use. Each property passes its own name as the key, so a
 * property and its resx entry have to be renamed together. A key missing from every culture yields
 * null.
 */
namespace NorreTra.Idioma
{
    /// <summary>
    /// The texts of the employee import (resource NorreTra.Idioma.ImportEmployeeTexts, ImportEmployeeTexts.resx beside it), with the
    /// members the built files read.
    /// </summary>
    public class ImportEmployeeTexts
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal ImportEmployeeTexts()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("NorreTra.Idioma.ImportEmployeeTexts", typeof(ImportEmployeeTexts).Assembly));

        /// <summary>
        /// Shared by every property of this class; null means the thread's current UI culture.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string NoFields => ResourceManager.GetString("NoFields", Culture);

        public static string BadNumberColumns => ResourceManager.GetString("BadNumberColumns", Culture);

        public static string LoadingFromFile => ResourceManager.GetString("LoadingFromFile", Culture);

        public static string ProcessFinished => ResourceManager.GetString("ProcessFinished", Culture);

        public static string ExistingCode => ResourceManager.GetString("ExistingCode", Culture);

        /// <summary>
        /// ErrorGettingDataFromDb and ErrorGettingIdFromDb are separate keys, each with its own
        /// text.
        /// </summary>
        public static string ErrorGettingDataFromDb => ResourceManager.GetString("ErrorGettingDataFromDb", Culture);

        public static string Error => ResourceManager.GetString("Error", Culture);

        public static string ErrorImportingName => ResourceManager.GetString("ErrorImportingName", Culture);

        public static string ErrorImportingCode => ResourceManager.GetString("ErrorImportingCode", Culture);

        /// <summary>
        /// The key is matched exactly as spelled here, so the resx entry must use the identical
        /// spelling.
        /// </summary>
        public static string AliasLenghtLimitExceeded => ResourceManager.GetString("AliasLenghtLimitExceeded", Culture);

        public static string ErrorImportingBadFormatCard => ResourceManager.GetString("ErrorImportingBadFormatCard", Culture);

        public static string BadPasswordLengthList => ResourceManager.GetString("BadPasswordLengthList", Culture);

        public static string ErrorImporting => ResourceManager.GetString("ErrorImporting", Culture);

        public static string FinishOK => ResourceManager.GetString("FinishOK", Culture);

        public static string ErrorGettingIdFromDb => ResourceManager.GetString("ErrorGettingIdFromDb", Culture);

        public static string ErrorImportingDuplicatedCard => ResourceManager.GetString("ErrorImportingDuplicatedCard", Culture);

        public static string CardIdExistsInDatabase => ResourceManager.GetString("CardIdExistsInDatabase", Culture);

        /// <summary>
        /// OK and Warning are separate entries from FinishOK and ErrorImporting, each fetched by
        /// its own key.
        /// </summary>
        public static string OK => ResourceManager.GetString("OK", Culture);

        public static string Warning => ResourceManager.GetString("Warning", Culture);
    }
}
