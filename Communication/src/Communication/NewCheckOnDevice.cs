using Communication.DeviceClasses;
using Communication.DeviceHandlers;

namespace Communication
{
  //Handles the new check on the access control device
  public delegate void NewCheckOnDevice(object sender, NewCheckEventArgs e);
}
