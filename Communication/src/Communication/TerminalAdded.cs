using Communication.DeviceClasses;
using Communication.DeviceHandlers;

namespace Communication
{
  //Handles the event of a new terminal added to the system
  public delegate void TerminalAdded(  object sender, TerminalAddedEventArgs e);
}
