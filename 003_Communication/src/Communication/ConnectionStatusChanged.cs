using Communication.DeviceClasses;
using Communication.DeviceHandlers;

namespace Communication
{
  //Handles communication connection event
  public delegate void ConnectionStatusChanged(  object sender, ConnectionStatusChangedEventArgs e);
}
