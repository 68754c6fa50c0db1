// Stand-in (no part of the terminal SDK): the memory of one time-and-attendance terminal, which the stand-in CZKEMClass
// talks to. Terminals are devices and are not rebuilt: this one answers at this machine's own addresses only, keeps the
// users, cards, fingerprints, faces, punches, options, settings and clock it is sent, and gives them back.
// Punch() is what a person does at the device; nothing else puts punches on it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace zkemkeeper
{
    public sealed class StandInTerminal
    {
        public sealed class User
        {
            public string Name = string.Empty, Password = string.Empty, Card = string.Empty;
            public int Privilege;
            public bool Enabled = true;
            public int Expires, ValidCount;
            public string StartDate = string.Empty, EndDate = string.Empty;
        }

        public sealed class PunchRecord
        {
            public string EnrollNumber;
            public int VerifyMode, InOutMode, WorkCode;
            public DateTime Time;
        }

        /// <summary>Column order of the device tables whose rows the callers read by position.</summary>
        private static readonly Dictionary<string, string[]> s_tableColumns = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "Pers_Biotemplate", new[] { "Pin", "Valid", "Duress", "Type", "MajorVer", "MinorVer", "Format", "No", "Index", "Tmp" } },
        };

        private static readonly Dictionary<string, StandInTerminal> s_terminals = new Dictionary<string, StandInTerminal>();

        internal readonly object Sync = new object();
        internal readonly SortedDictionary<string, User> Users = new SortedDictionary<string, User>(Comparer<string>.Create(CompareEnrollNumbers));
        /// <summary>Fingerprint templates by "enroll number/finger index": the flag and the template text.</summary>
        internal readonly Dictionary<string, KeyValuePair<int, string>> Templates = new Dictionary<string, KeyValuePair<int, string>>();
        internal readonly Dictionary<string, string> Faces = new Dictionary<string, string>();
        internal readonly List<PunchRecord> Punches = new List<PunchRecord>();
        internal readonly Dictionary<string, string> Options = new Dictionary<string, string>();
        internal readonly Dictionary<string, List<Dictionary<string, string>>> Tables = new Dictionary<string, List<Dictionary<string, string>>>(StringComparer.OrdinalIgnoreCase);
        internal readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        internal readonly SortedDictionary<string, string> SettingsStore = new SortedDictionary<string, string>();
        internal TimeSpan ClockOffset;
        internal event Action<PunchRecord> Punched;

        private StandInTerminal(string address)
        {
            Address = address;
        }

        public string Address { get; }
        public string SerialNumber { get; set; } = string.Empty;
        public string Platform { get; set; } = string.Empty;
        public string FirmwareVersion { get; set; } = string.Empty;
        public bool IsTFT { get; set; }

        /// <summary>What the terminal was sent that the SDK has no call to read back (time zones, holidays, messages,
        /// work codes, function keys, door commands ...), by "call/key".</summary>
        public IDictionary<string, string> Settings
        {
            get { lock (Sync) return new Dictionary<string, string>(SettingsStore); }
        }

        /// <summary>The terminal at this address and port of this machine, or null when the address is not this machine's.</summary>
        public static StandInTerminal At(string ip, int port)
        {
            if (!IPAddress.TryParse((ip ?? string.Empty).Trim(), out IPAddress address) || !IsThisMachine(address))
                return null;
            string key = address + ":" + port;
            lock (s_terminals)
            {
                if (!s_terminals.TryGetValue(key, out StandInTerminal terminal))
                    s_terminals[key] = terminal = new StandInTerminal(key);
                return terminal;
            }
        }

        /// <summary>A person punches at the terminal: the punch is kept, and sent to the connections that registered events.</summary>
        public void Punch(string enrollNumber, DateTime time, int verifyMode = 1, int inOutMode = 0, int workCode = 0)
        {
            var punch = new PunchRecord { EnrollNumber = enrollNumber, Time = time, VerifyMode = verifyMode, InOutMode = inOutMode, WorkCode = workCode };
            Action<PunchRecord> punched;
            lock (Sync)
            {
                Punches.Add(punch);
                punched = Punched;
            }
            punched?.Invoke(punch);
        }

        internal DateTime Now => DateTime.Now + ClockOffset;

        internal void Set(string key, string value) => SettingsStore[key] = value;

        internal void RemoveSettings(string prefix)
        {
            foreach (string key in SettingsStore.Keys.Where(k => k.StartsWith(prefix, StringComparison.Ordinal)).ToList())
                SettingsStore.Remove(key);
        }

        internal static string TemplateKey(string enrollNumber, int index) => enrollNumber + "/" + index;

        internal void DeleteUser(string enrollNumber)
        {
            Users.Remove(enrollNumber);
            foreach (string key in Templates.Keys.Where(k => k.StartsWith(enrollNumber + "/", StringComparison.Ordinal)).ToList())
                Templates.Remove(key);
            foreach (string key in Faces.Keys.Where(k => k.StartsWith(enrollNumber + "/", StringComparison.Ordinal)).ToList())
                Faces.Remove(key);
            foreach (string call in new[] { "UserGroup/", "UserTZStr/", "UserTZs/" })
                SettingsStore.Remove(call + enrollNumber);
            RemoveSettings("UserSMS/" + enrollNumber + "/");
            RemoveSettings("UserHoliday/" + enrollNumber + "/");
        }

        /// <summary>Rows are "Field=Value" pairs split by tabs, one row a line.</summary>
        internal void SetTableRows(string table, string datas)
        {
            if (!Tables.TryGetValue(table, out var rows))
                Tables[table] = rows = new List<Dictionary<string, string>>();
            foreach (string line in (datas ?? string.Empty).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                rows.Add(Conditions(line));
        }

        internal List<Dictionary<string, string>> TableRows(string table, string filter)
        {
            var conditions = Conditions(filter);
            return Tables.TryGetValue(table, out var rows)
                ? rows.Where(row => conditions.All(c => row.TryGetValue(c.Key, out string v) && v == c.Value)).ToList()
                : new List<Dictionary<string, string>>();
        }

        internal int DeleteTableRows(string table, string filter)
        {
            var matching = TableRows(table, filter);
            if (matching.Count > 0)
                Tables[table].RemoveAll(matching.Contains);
            return matching.Count;
        }

        /// <summary>The rows as text: a header line of the field names, then one line a row, values split by commas.</summary>
        internal string TableText(string table, List<Dictionary<string, string>> rows, string fieldNames)
        {
            List<string> columns;
            if (!string.IsNullOrWhiteSpace(fieldNames) && fieldNames.Trim() != "*")
                columns = fieldNames.Split(new[] { ',', '\t' }, StringSplitOptions.RemoveEmptyEntries).Select(f => f.Trim()).ToList();
            else
            {
                columns = s_tableColumns.TryGetValue(table, out string[] known) ? known.ToList() : new List<string>();
                foreach (string field in rows.SelectMany(r => r.Keys))
                    if (!columns.Contains(field, StringComparer.OrdinalIgnoreCase))
                        columns.Add(field);
            }
            var lines = new List<string> { string.Join(",", columns) };
            lines.AddRange(rows.Select(row => string.Join(",", columns.Select(c => row.TryGetValue(c, out string v) ? v : string.Empty))));
            return string.Join("\r\n", lines) + "\r\n";
        }

        /// <summary>"Field=Value" pairs split by tabs; a bare value stands for the user's Pin, "*" for any.</summary>
        private static Dictionary<string, string> Conditions(string text)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string part in (text ?? string.Empty).Split('\t').Select(p => p.Trim()).Where(p => p.Length > 0 && p != "*"))
            {
                int equals = part.IndexOf('=');
                if (equals < 0)
                    result["Pin"] = part;
                else
                    result[part.Substring(0, equals).Trim()] = part.Substring(equals + 1);
            }
            return result;
        }

        private static int CompareEnrollNumbers(string a, string b)
        {
            bool aNumber = long.TryParse(a, out long x), bNumber = long.TryParse(b, out long y);
            if (aNumber && bNumber) return x.CompareTo(y);
            if (aNumber != bNumber) return aNumber ? -1 : 1;
            return string.CompareOrdinal(a, b);
        }

        private static bool IsThisMachine(IPAddress address)
        {
            if (IPAddress.IsLoopback(address)) return true;
            try
            {
                return NetworkInterface.GetAllNetworkInterfaces()
                    .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                    .Any(u => u.Address.Equals(address));
            }
            catch (NetworkInformationException)
            {
                return false;
            }
        }
    }
}
