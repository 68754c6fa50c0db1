namespace Licences
{
    /// <summary>
    /// Answers of Licence.Validate. They are numbers, because the Installer switches on them as
    /// such and the Uninstaller by name.
    /// </summary>
    public static class LicenceStatus
    {
        /// <summary>The licence server could not be reached.</summary>
        public const int conexion = -1;
        /// <summary>The code is not valid.</summary>
        public const int error = 0;
        /// <summary>The code is valid but its installations are used up or it was withdrawn.</summary>
        public const int delete = 2;
        /// <summary>The code is valid for this installation.</summary>
        public const int success = 3;
    }
}
