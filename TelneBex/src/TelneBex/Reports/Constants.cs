namespace TelneBex.Reports
{
    /// <summary>
    /// Names under which the report screens store their settings (LISTADOS filters), as the
    /// report generators read them.
    /// </summary>
    public static class Constants
    {
        public static class ReportAvailableSettings
        {
            public const string orientationSetting = "OrientacionPapel";
            public const string empFromSetting = "Desde";
            public const string empToSetting = "Hasta";
            public const string centerSetting = "Centro";
            public const string departmentSetting = "Departamento";
            public const string dateFromSetting = "FechaDesde";
            public const string dateToSetting = "FechaHasta";
            public const string totalizeSetting = "Totalizar";
            public const string pagePerUser = "PaginaPorEmpleado";
            public const string absentOnly = "AlmenosConUnaAusencia";
        }
    }
}
