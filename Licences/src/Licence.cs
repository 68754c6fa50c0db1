using System;
using System.IO;

namespace Licences
{
    /// <summary>
    /// The licence of one program on this machine. A licence code is three groups of eight
    /// characters (AAAAAAAA-BBBBBBBB-CCCCCCCC) that MD8 checks against the program. The licence
    /// server activates a code (or grants a demo) for this machine's installation code and answers
    /// with the licence text that is kept, encrypted by Cipher, in fileName:
    /// "keycode|installation code|employee limit (0 = none)|last day (yyyyMMdd, demo only)".
    /// Without the server a code can only be activated offline, with the activation code that the
    /// vendor gives for the code and the installation code.
    /// </summary>
    public class Licence
    {
        private const string DemoKeycode = "DEMO";

        public App app;
        public string fileName;
        /// <summary>Set once the code was activated offline, so Install keeps it without the server.</summary>
        public bool offline;

        public Licence(App app)
        {
            this.app = app;
            fileName = app.DataPath + "\\" + app.CabName + ".lic";
        }

        /// <summary>Joins the three groups of a code as the server and MD8 expect them.</summary>
        public static string Format(string code1, string code2, string code3)
        {
            return (code1.Trim() + "-" + code2.Trim() + "-" + code3.Trim()).ToUpperInvariant();
        }

        /// <summary>This machine's installation code, which offline activation is bound to.</summary>
        public static string GetOfflineCode()
        {
            return Cipher.MD8(Environment.MachineName.ToUpperInvariant().PadRight(16, '0'), 8);
        }

        /// <summary>
        /// True when activationCode is the one given for this code and this machine's
        /// installation code.
        /// </summary>
        public static bool ValidateOffline(string keycode, string activationCode)
        {
            if (string.IsNullOrEmpty(keycode) || string.IsNullOrEmpty(activationCode))
                return false;
            return activationCode.Trim().ToUpperInvariant() == Cipher.MD8(keycode.Replace("-", "") + GetOfflineCode(), 8);
        }

        /// <summary>
        /// Checks a code: with online, the licence server answers one of LicenceStatus (conexion
        /// when it cannot be reached); without, only the code itself is checked.
        /// </summary>
        public int Validate(string keycode, bool online)
        {
            if (!online)
                return MD8.Validate(Product, keycode) ? LicenceStatus.success : LicenceStatus.error;
            int status;
            string answer = HTTP.Get("validate?p=" + app.Id + "&k=" + keycode + "&c=" + GetOfflineCode());
            return int.TryParse(answer, out status) ? status : LicenceStatus.error;
        }

        /// <summary>
        /// Activates the code for this machine and keeps the licence. A code activated offline is
        /// kept as it is; otherwise the server gives the licence.
        /// </summary>
        public bool Install(string keycode)
        {
            if (offline)
                return Save(keycode + "|" + GetOfflineCode() + "|0|");
            return SaveAnswer(HTTP.Get("activate?p=" + app.Id + "&k=" + keycode + "&c=" + GetOfflineCode()));
        }

        /// <summary>Asks the server for a demo licence of this program for this machine.</summary>
        public bool InstallDemo()
        {
            return SaveAnswer(HTTP.Get("demo?p=" + app.Id + "&c=" + GetOfflineCode()));
        }

        /// <summary>
        /// Releases the licence on the server (keycode null: the installed one) and removes it.
        /// Returns true on error.
        /// </summary>
        public bool Uninstall(string keycode, bool online)
        {
            if (keycode == null) keycode = getKeycode();
            if (online && HTTP.Get("uninstall?p=" + app.Id + "&k=" + keycode + "&c=" + GetOfflineCode()) == "-1")
                return true;
            try
            {
                if (File.Exists(fileName)) File.Delete(fileName);
                return false;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>Releases another program's installed licence, if it has one. Returns true on error.</summary>
        public static bool Uninstall(App other)
        {
            var licence = new Licence(other);
            return File.Exists(licence.fileName) && licence.Uninstall(null, true);
        }

        /// <summary>
        /// True when the kept licence is this machine's, and its code is valid for the program or
        /// it is a demo still in its days.
        /// </summary>
        public bool Exists()
        {
            string[] fields = Read();
            if (fields == null || fields[1] != GetOfflineCode())
                return false;
            if (fields[0] == DemoKeycode)
                return fields[3].CompareTo(DateTime.Today.ToString("yyyyMMdd")) >= 0;
            return MD8.Validate(Product, fields[0]);
        }

        public bool IsDemo()
        {
            string[] fields = Read();
            return fields != null && fields[0] == DemoKeycode;
        }

        public string getKeycode()
        {
            string[] fields = Read();
            return fields == null ? string.Empty : fields[0];
        }

        /// <summary>Most employees the licence allows; 0 means no limit.</summary>
        public int EmployeesLimit()
        {
            int limit;
            string[] fields = Read();
            return fields != null && int.TryParse(fields[2], out limit) ? limit : 0;
        }

        private string Product
        {
            get { return app.Id.ToString(); }
        }

        private string[] Read()
        {
            try
            {
                string[] fields = Cipher.Decrypt(File.ReadAllText(fileName).Trim()).Split('|');
                return fields.Length == 4 ? fields : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Keeps the licence text the server answered; "-1" or an empty answer is a refusal.</summary>
        private bool SaveAnswer(string answer)
        {
            if (string.IsNullOrEmpty(answer) || answer == "-1")
                return false;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                File.WriteAllText(fileName, answer);
                if (Exists())
                    return true;
                File.Delete(fileName);
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool Save(string text)
        {
            return SaveAnswer(Cipher.Encrypt(text));
        }
    }
}
