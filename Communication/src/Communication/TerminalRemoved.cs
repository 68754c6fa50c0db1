using System.Linq;
using Communication.DeviceClasses;
using Communication.DeviceHandlers;
using Communication.NewDeviceHandlers;

namespace Communication
{
 //Handles the event of a device removed from system
 public delegate void TerminalRemoved(object sender, TerminalRemovedEventArgs e);
}
