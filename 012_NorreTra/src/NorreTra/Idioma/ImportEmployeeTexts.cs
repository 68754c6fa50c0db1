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

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string NoFields => ResourceManager.GetString("NoFields", Culture);

        public static string BadNumberColumns => ResourceManager.GetString("BadNumberColumns", Culture);

        public static string LoadingFromFile => ResourceManager.GetString("LoadingFromFile", Culture);

        public static string ProcessFinished => ResourceManager.GetString("ProcessFinished", Culture);

        public static string ExistingCode => ResourceManager.GetString("ExistingCode", Culture);
    }
}
