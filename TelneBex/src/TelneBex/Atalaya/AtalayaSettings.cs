/*
 * Keeps the Atalaya link settings in an INI file under the user's application data folder and
 * opens a login page in the default browser. Both properties read or write the "Atalaya" section
 * on every access, with nothing cached, so OpenURL always uses the URL stored last.
 */
using System;
using System.Diagnostics;
using Utils;
using System.Windows.Forms;

namespace TelneBex.Atalaya
{
    public static class AtalayaSettings
    {
        public static string FilePath { get { return Directory + "\\AtalayaSettings.ini"; } }
        public static string Directory { get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\" + Application.ProductName; } }

        public static bool LinkedToAtalaya
        {
            get { return Conversor.StringToBool(IniFiles.ReadKey(FilePath, "Atalaya", "Linked", "0")); }
            set { IniFiles.WriteKey(FilePath, "Atalaya", "Linked", Conversor.BoolToString(value), true); }
        }

        public static string URL
        {
            get { return IniFiles.ReadKey(FilePath, "Atalaya", "URL"); }
            set { IniFiles.WriteKey(FilePath, "Atalaya", "URL", value, true); }
        }

        public static void OpenURL(string companyId, string user, string password)
        {
            // Only the user name goes through Encryption.Hash; the password is placed in the query
            // string exactly as passed in.
            string url = string.Format("{0}/?loginhash&c={1}&u={2}&p={3}&s=petitions", URL, companyId, Encryption.Hash(user), password);
            if (!url.StartsWith("http://") && !url.StartsWith("https://")) url = "http://" + url;

            Process.Start(url);
        }
    }
}
