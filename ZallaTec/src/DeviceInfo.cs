namespace ZallaTec
{
    /// <summary>
    /// What the terminals' status window reads from a connected terminal: its punch and user
    /// counts (-1 when the terminal did not give them) and its firmware version.
    /// </summary>
    public class DeviceInfo
    {
        public bool Connected { get; set; }

        public int ChecksInDevice { get; set; }

        public int UsersInDevice { get; set; }

        public string FirmwareVersion { get; set; }
    }
}
