/*
 * Connection settings that DeviceDataRetriever uses to reach one terminal.
 */
namespace Communication.AutoDetectDevices
{
  public struct DeviceToDetect
  {
    public string DeviceIP { get; set; }
    public int DevicePort { get; set; }
    public bool UseEthernet { get; set; }
    public int DeviceID { get; set; }

  }
}
