
/*
 * Holds what DeviceDataRetriever read from one terminal. The plain flags are true only for the
 * option text "1", while the nullable ones also tell an unreported option apart.
 */
namespace Communication.AutoDetectDevices
{
  public struct DeviceDataRetrieved
  {
    public string DeviceName { get; set; }
    public string DevicePlatform { get; set; }
    public bool DeviceIsRFOnly { get; set; }
    public bool DeviceIsTFT { get; set; }
    public bool DeviceIsFace { get; set; }
    public bool DeviceIsFinger { get; set; }
    public bool IsUserValidTimeFunActivated { get; set; }
    public string DeviceSerialNumber { get; set; }
    public string BiokeyVersion { get; set; }
    /// <summary>
    /// Null when the device gave null or empty text for the option, true for "1" and false for any
    /// other text.
    /// </summary>
    public bool? SupportsTemperature { get; set; }
    public bool? SupportsMask { get; set; }
    public bool? IsMachineTZFunActivated { get; set; }
    public string MachineTZ { get; set; }
  }
}
