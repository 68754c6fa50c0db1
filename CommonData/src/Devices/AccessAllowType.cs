namespace CommonData.Devices
{
    /// <summary>
    /// Whether a profile lets its employees use a terminal, as stored in the boolean Acceso column
    /// of PERFILES_ACCESOS.
    /// </summary>
    public enum AccessAllowType
    {
        Deny = 0,
        Allow = 1
    }
}
