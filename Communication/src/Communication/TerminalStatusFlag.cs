namespace Communication
{
   /// <summary>
   /// Enumeration representing the offset from an integer by composition
   /// </summary>
   public enum TerminalStatusFlag
   {
      UsersCount = 0x00000002, // 2 (in base 10) 
      ChecksCount = 0x00000006, // 6 (in base 10) 
   }
}
