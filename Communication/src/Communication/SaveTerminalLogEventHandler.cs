using Communication.DeviceClasses;

namespace Communication
{
    /// <summary>
    /// Defines a method that receives a Terminal Log to save
    /// </summary>
    /// <param name="log"></param>
       public delegate void SaveTerminalLogEventHandler(TerminalLog log);
}
