namespace NorreTra.Idioma
{
    /// <summary>
    /// The employee form's texts (resource NorreTra.Idioma.EmployeeTexts, EmployeeTexts.resx beside it), with the members the built
    /// files read.
    /// </summary>
    public class EmployeeTexts
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal EmployeeTexts()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("NorreTra.Idioma.EmployeeTexts", typeof(EmployeeTexts).Assembly));

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string EmployeeNotHiringDate => ResourceManager.GetString("EmployeeNotHiringDate", Culture);
    }
}
