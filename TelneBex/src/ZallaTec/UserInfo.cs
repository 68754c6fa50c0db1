namespace ZallaTec
{
    /// <summary>
    /// Implicit values 0 to 4: None is 0, which is also the default of an unset field of this type.
    /// </summary>
    public enum AccessPrivilege
    {
        None,
        View,
        Modify,
        MakePetitions,
        ModifyAnyoneButHim,
        // The names the terminal time slot and workday forms give the right to modify.
        Capture = Modify,
        Change = Modify,
        Full = Modify,
        // The punch management form's name for the right to ask for changes.
        Petition = MakePetitions,
        // The names the payroll, punch settings, events and profiles forms give it.
        FullAccess = Modify,
        Write = Modify,
        ReadWrite = Modify,
        Edition = Modify,
        Maintenance = Modify
    }

    /// <summary>
    /// A value type, so copies in a list are independent of the one they came from.
    /// </summary>
    public struct TerminalPrivileges
    {
        public string Code;
        public string Description;
        public bool CanCommunicate;
    }

    /// <summary>
    /// Every field is static, so this holds one set of values for the whole process; an instance of
    /// the struct carries none of them.
    /// </summary>
    public struct UserInfo
    {
        public static string ConnectLogin;
        public static string ConnectPassword;
        public static string Id;
        public static string User;
        public static bool Root;
        public static string Password;
    }
}
