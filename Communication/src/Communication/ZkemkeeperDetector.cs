/*
 * Reports whether the zkemkeeper component is registered by opening its AppID key under
 * HKEY_CLASSES_ROOT read-only.
 */
namespace Communication
{
    using CommonData;
    using Microsoft.Win32;

    public static class ZkemkeeperDetector
    {
        public static bool IsRegistered()
        {
            return Registry.ClassesRoot.OpenSubKey( "AppID\\zkemkeeper.DLL" , false ) != null;
        }
    }
}
