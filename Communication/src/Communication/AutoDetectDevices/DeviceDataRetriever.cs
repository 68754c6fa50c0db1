/*
 * Connects to one terminal through the zkemkeeper SDK, reads a fixed set of options and identity
 * values into a DeviceDataRetrieved, and then disconnects. RetrieveDataFromDevice drives the order
 * of calls. ConnectToDevice builds a new CZKEMClass and sets m_isConnected. If that worked,
 * GetAllNecessaryDataFromDevice queries every field through the shared Zk instance and
 * DisconnectFromDevice closes the link. If connecting fails, a CommunicationException is thrown
 * and nothing is read. Every query passes DeviceID as the machine number.
 */
using CommonData.Constants;
using Communication.Idioma;
using Shared.Exceptions;
using zkemkeeper;

namespace Communication.AutoDetectDevices
{
  public class DeviceDataRetriever
  {
    private const string m_deviceNameField = "~DeviceName";
    private const string m_devicePlatFormField = "~Platform";
    private const string m_deviceIsRFOnlyField = "~IsOnlyRFMachine";
    private const string m_deviceFaceField = "FaceFunOn";
    private const string m_deviceFingerField = "FingerFunOn";
    private const string m_DeviceModel = "~ModelType";
    private const string m_deviceBiokeyVersion = "~ZKFPVersion";
    private const string m_supportsTemperature = "IRTempDetectionFunOn";
    private const string m_supportsMask = "MaskDetectionFunOn";

    /// <summary>
    /// Null until ConnectToDevice runs and replaced on every connect, so each getter below needs a
    /// prior successful connect.
    /// </summary>
    private CZKEMClass Zk;
    private DeviceToDetect m_device;
    private bool m_isConnected;
    
    public DeviceDataRetriever(DeviceToDetect device)
    {
      m_device = device;
    }

    private void DisconnectFromDevice()
    {
      Zk.Disconnect();
    }

    public DeviceDataRetrieved RetrieveDataFromDevice()
    {
      var deviceData = new DeviceDataRetrieved();
      ConnectToDevice();
      if (m_isConnected)
      {
        // Each field is a separate SDK call on the open connection, made in the initializer order
        // below.
        deviceData = GetAllNecessaryDataFromDevice();
        DisconnectFromDevice();
      }
      else
        throw new CommunicationException(Error.CannotCommunicate);
      return deviceData;
    }

    private DeviceDataRetrieved GetAllNecessaryDataFromDevice()
    {
      var dto = new DeviceDataRetrieved
      {
        DeviceName = GetDeviceName(),
        DevicePlatform = GetDevicePlatform(),
        DeviceIsRFOnly = GetDeviceIsRFOnly(),
        DeviceIsTFT = GetDeviceIsTFT(),
        DeviceIsFace = GetDeviceIsFace(),
        DeviceIsFinger = GetDeviceIsFinger(),
        DeviceSerialNumber = GetDeviceSerialNumber(),
        IsUserValidTimeFunActivated = GetIfUserValidTimeFunIsActivated(),
        BiokeyVersion = GetBiokeyVersionFromDevice(),
        SupportsTemperature = GetSupportsTemperature(),
        SupportsMask = GetSupportsMask(),
        IsMachineTZFunActivated = GetMachineTZFun(),
        MachineTZ = GetMachineTZ()
      };
      return dto;
    }

    /// <summary>
    /// Maps option text to three states, for example "1" gives true, "0" gives false, and null or
    /// "" gives null.
    /// </summary>
    private bool? ThreeStateResult(string option)
    {
      if (!string.IsNullOrEmpty(option))
        return option == "1";
      return null;
    }

    private bool? GetMachineTZFun()
    {
      return ThreeStateResult(GetDeviceOption("MachineTZFunOn"));
    }

    private string GetMachineTZ()
    {
      return GetDeviceOption("MachineTZ");
    }

    private bool? GetSupportsMask()
    {
      return ThreeStateResult(GetDeviceOption(m_supportsMask));
    }

    private bool? GetSupportsTemperature()
    {
      return ThreeStateResult(GetDeviceOption(m_supportsTemperature));
    }

    private string GetBiokeyVersionFromDevice()
    {
      return GetDeviceOption(m_deviceBiokeyVersion);
    }

    private bool GetIfUserValidTimeFunIsActivated()
    {
      // False when GetSysOption reports failure, even if the out value happens to be "1".
      return Zk.GetSysOption(m_device.DeviceID, Constants.DeviceConfigurationOptions.UserValidTimeFun, out string result) && result == "1";
    }

    private string GetDeviceSerialNumber()
    {
      // The SDK's success flag is ignored, so the out value is returned as it comes back.
      Zk.GetSerialNumber(m_device.DeviceID, out string result);
      return result;
    }

    private bool GetDeviceIsFinger()
    {
      return GetDeviceOption(m_deviceFingerField) == "1";
    }

    private bool GetDeviceIsFace()
    {
      return GetDeviceOption(m_deviceFaceField) == "1";
    }

    private bool GetDeviceIsTFT()
    {
      return Zk.IsTFTMachine(m_device.DeviceID);
    }

    private bool GetDeviceIsRFOnly()
    {
      return GetDeviceOption(m_deviceIsRFOnlyField) == "1";
    }

    private string GetDevicePlatform()
    {
      return GetDeviceOption(m_devicePlatFormField);
    }

    private string GetDeviceName()
    {
      // Falls back to the model type when the name is null, empty or whitespace only.
      var result = GetDeviceOption(m_deviceNameField);
      if (string.IsNullOrWhiteSpace(result))
      {
        result = GetDeviceOption(m_DeviceModel);
      }
      return result;
    }

    private string GetDeviceOption(string option)
    {
      // Returns the out value whether or not the call succeeded, and callers compare it to "1" or
      // pass it on as text.
      Zk.GetSysOption(m_device.DeviceID, option, out string result);
      return result;
    }

    private void ConnectToDevice()
    {
      Zk = new CZKEMClass();
      if (m_device.UseEthernet)
      {
        // Ethernet uses IP and port only; DeviceID still serves as the machine number for the
        // queries.
        m_isConnected = Zk.Connect_Net(m_device.DeviceIP, m_device.DevicePort);
      }
      else
      {
        // Serial link: DevicePort is taken as the COM port number and DeviceID as the machine
        // number, at 9600 baud.
        m_isConnected = Zk.Connect_Com(m_device.DevicePort, m_device.DeviceID, 9600);
      }
    }
  }
}
