/*
 * Delegate signature for handlers that receive a TerminalLog record to save.
 */
using Communication.DeviceClasses;

namespace Communication
{
    public delegate void SaveTerminalLogEventHandler(TerminalLog log);

}
