/*
 * Reports whether the zkemkeeper SDK is registered by looking for its AppID key under
 * HKEY_CLASSES_ROOT, opened read-only.
 */
using Microsoft.Win32;

namespace Communication
{
    public static class ZkemkeeperDetector
    {
        public static bool IsRegistered()
        {
            if (Registry.ClassesRoot.OpenSubKey("AppID\\zkemkeeper.DLL", false) != null)
                return true;
            return false;
        }
    }
}
