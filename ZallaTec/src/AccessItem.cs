/*
 * Holds one access entry: a terminal, an access type and three slot strings, all as text.
 */
namespace ZallaTec
{
    public struct AccessItem
    {
        public string Terminal;
        public string AccessType;
        public string Slot1;
        public string Slot2;
        public string Slot3;
        /// <summary>
        /// Each field is stored exactly as passed, with no checks for null or empty.
        /// </summary>
        public AccessItem(string szTerminal, string szAcccessType, string szSlot1, string szSlot2, string szSlot3)
        {
            Terminal = szTerminal;
            AccessType = szAcccessType;
            Slot1 = szSlot1;
            Slot2 = szSlot2;
            Slot3 = szSlot3;
        }
    }
}
