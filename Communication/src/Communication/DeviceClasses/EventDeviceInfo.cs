/*
 * Describes one identification event on a device, its code, its description and whether it opens
 * the door, as a struct with plain properties. Because it is a struct, a copy is independent:
 * setting a property on a copy leaves the original unchanged.
 */
using CommonData.Communications.FunctionKeys;
using CommonData.AccessSettings;

namespace Communication.DeviceClasses
{
    /// <summary>
    /// Represents an Identification event on a device
    /// </summary>
    public struct EventDeviceInfo
    {
       private string m_code;
       private string m_description;
       private bool m_opensDoor;

       public string Code
        {
           get { return m_code; }
           set { m_code = value; }
        }

       public string Description
        {
          get { return m_description; }
          set { m_description = value; }
        }

       public bool OpensDoor
        {
          get { return m_opensDoor; }
          set { m_opensDoor = value; }
        }
    }
}
