using Communication.DeviceClasses;

namespace Communication
{
  //Handles communication connection event
  public delegate void ConnectionStatusChanged(  object sender, ConnectionStatusChangedEventArgs e);
}
