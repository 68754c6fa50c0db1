/*
 * Stores and reads back, per company, user and terminal, which device the user communicates with,
 * kept as the integer text of a DeviceSelection in DeviceSettings.ini under the roaming
 * application-data folder.
 */
using System;

using Stimulsoft.Report;

using BD;
using DrasaNix;
using Utils;
using TelneBex.Communication;
using System.Windows.Forms;
using TelneBex.Idioma;
using TelneBex;

namespace TelneBex.Communication
{
  public static class DevicesToCommunicate
  {
    public static void SetTerminalToCommunicate(
      string companyId, 
      string userId, 
      string terminalId,
      DeviceSelection deviceSelection)
    {
      // The section is the company id and the key is userId[terminalId]; for example, user 7 on
      // terminal 3 writes key 7[3]. GetTerminalToCommunicate must build the key the same way to
      // find it.
      Utils.IniFiles.WriteKey(DeviceSettingsFile, companyId, userId + "[" + terminalId + "]", ((int)deviceSelection).ToString());
    }

    public static DeviceSelection GetTerminalToCommunicate(string companyId, string userId, string terminalId)
    {
      string settingsValue = Utils.IniFiles.ReadKey(DeviceSettingsFile, companyId, userId + "[" + terminalId + "]");

      return (DeviceSelection)Utils.Conversor.StringToInt(settingsValue);
    }

    public static string DeviceSettingsDirectory
    {
      get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\" + Application.ProductName; }
    }

    public static string DeviceSettingsFile
    {
      get { return DeviceSettingsDirectory + "\\DeviceSettings.ini"; }
    }
  }
}
