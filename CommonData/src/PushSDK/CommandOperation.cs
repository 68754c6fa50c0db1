using System.ComponentModel;

namespace CommonData.PushSDK
{
    /// <summary>
    /// Second word of a DATA command: what is done with the table or subject that follows.
    /// </summary>
    public enum CommandOperation
    {
        None = 0,
        [Description("UPDATE")] Update,
        [Description("DELETE")] Delete,
        [Description("QUERY")] Query,
        [Description("INSERT")] Insert,
        [Description("BROWSE")] Browse,
        [Description("SYNC")] Sync,
        [Description("SYSTEM")] System,
        [Description("OPTION")] OPTION,
        [Description("HANDSHAKE")] HANDSHAKE,
    }
}
