namespace CommonData.Communications.StandaloneSDK
{
    /// <summary>
    /// An employee as a standalone terminal keeps it: its number on the terminal, the name shown
    /// there, its password, privilege level and whether it may punch.
    /// </summary>
    public class StandaloneSDKEmployee
    {
        public string EmployeeID { get; set; }
        public string Alias { get; set; }
        public string Password { get; set; }
        public int Privileges { get; set; }
        public bool Enabled { get; set; }
    }
}
