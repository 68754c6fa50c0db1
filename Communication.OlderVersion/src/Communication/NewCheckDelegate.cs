/*
 * Delegate signature for handlers told of a new check on a device.
 */
namespace Communication{
    public delegate void NewCheckOnDevice(object sender, NewCheckEventArgs e);
}
