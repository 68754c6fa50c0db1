/*
 * Reads and writes Windows INI files. Listing sections and keys and reading single values go
 * through the kernel32 private-profile functions, which write into a preallocated string that is
 * then split on NUL. ReadKey instead parses the file text itself, line by line. WriteKey passes
 * straight through to WritePrivateProfileString. Every member is static, and an instance carries
 * no state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace PushSDK
{
    internal class IniFile
    {
        /// <summary>
        /// characters used for separate all ini file's entries
        /// </summary>
        private static char[] sep = new char[1];

        #region GetPrivateProfileString

        /// <summary>
        /// The readers below depend on this call writing its result into the string passed as
        /// lpReturnString; the string's length bounds what fits.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        [PreserveSig]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, string lpReturnString, int nSize, string lpFilename);


        #endregion GetPrivateProfileString

        #region WritePrivateProfileString

        [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileStringW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        [PreserveSig]
        private static extern int WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFilename);

        #endregion WritePrivateProfileString

        #region Ctor

        /// <summary>
        /// Initializes a new instance to the <see cref="IniFile"/> class.
        /// </summary>
        public IniFile()
        {
        }

        #endregion Ctor

        #region Static methods

        /// <summary>
        /// Gets categories in file
        /// </summary>
        /// <param name="iniFile">File name</param>
        /// <returns>List of categories</returns>
        public static List<string> GetCategories(string iniFile)
        {
            // init buffer
            string buffer = new string(' ', 65536);

            // With null section and key, the buffer is filled with every section name, each
            // terminated by NUL, plus a final NUL; the rest of the buffer stays as spaces. sep
            // holds a single '\0', so the split yields the names, then an empty token, then the
            // leftover spaces.
            GetPrivateProfileString(null, null, null, buffer, 65536, iniFile);

            var tokens = new List<string>(buffer.Split(sep));

            // Drops those two trailing tokens. For example, "A\0B\0\0   " splits into A, B, "", "
            // " and leaves A and B.
            tokens.RemoveRange(tokens.Count - 2, 2);

            return tokens;
        }

        /// <summary>
        /// Gets keys in category
        /// </summary>
        /// <param name="iniFile">File name</param>
        /// <param name="category">Category</param>
        /// <returns>List of keys</returns>
        public static List<string> GetKeys(string iniFile, string category)
        {
            // init buffer
            string buffer = new string(' ', 32768);

            // Same layout, listing the key names of one section; 32768 characters limits how many
            // names fit.
            GetPrivateProfileString(category, null, null, buffer, 32768, iniFile);

            var tokens = new List<string>(buffer.Split(sep));

            tokens.RemoveRange(tokens.Count - 2, 2);

            return tokens;
        }

        /// <summary>
        /// Gets value in file
        /// </summary>
        /// <param name="iniFile">File name</param>
        /// <param name="category">Category</param>
        /// <param name="key">Key</param>
        /// <param name="defaultValue">Default value</param>
        /// <returns>Value or empty string</returns>
        public static string GetIniFileString(string iniFile, string category, string key, string defaultValue)
        {
            // init buffer
            string buffer = new string(' ', 1024);

            // The value ends at the first NUL, so token 0 is the value, or defaultValue when the
            // key is absent; at most 1023 characters are returned.
            GetPrivateProfileString(category, key, defaultValue, buffer, 1024, iniFile);

            return buffer.Split(sep)[0];
        }

        /// <summary>
        /// Read ini file key
        /// </summary>
        /// <param name="file"></param>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string ReadKey(string file, string section, string key)
        {
            return ReadKey(file, section, key, string.Empty);
        }

        /// <summary>
        /// Reads the key.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="section">The section.</param>
        /// <param name="key">The key.</param>
        /// <param name="sDefault">The s default.</param>
        /// <returns></returns>
        public static string ReadKey(string file, string section, string key, string sDefault)
        {
            if (!File.Exists(file))
            {
                return sDefault;
            }

            // Decodes the text with Encoding.Default, not with the encoding the file may declare.
            string[] lineas = File.ReadAllLines(file, Encoding.Default);

            bool ok = false, find = false;
            int i;
            // Any line starting with '[' switches whether we are inside the wanted section, using
            // a case-insensitive prefix match. Inside it, the first line starting with "key=" sets
            // ok. The loop's i++ still runs after that, so the match is at i - 1.
            for (i = 0; i < lineas.Length && !ok; i++)
            {
                if (lineas[i].StartsWith("["))
                {
                    find = lineas[i].ToLower().StartsWith("[" + section.ToLower() + "]");
                }

                if (find)
                {
                    ok = lineas[i].ToLower().StartsWith(key.ToLower() + "=");
                }
            }

            if (!ok)
            {
                return sDefault;
            }
            else
            {
                // Returns the raw text after "key=", untrimmed. For key "Port" and the line
                // "port=8080" this gives "8080". Spaces around '=' prevent a match.
                return lineas[i - 1].Substring(key.Length + 1);
            }
        }

        /// <summary>
        /// Write ini file key
        /// </summary>
        /// <param name="path"></param>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="Value"></param>
        public static void WriteKey(string path, string section, string key, string Value)
        {
            // The result is discarded, so a failed write is silent.
            long ret = WritePrivateProfileString(section, key, Value, path);
        }

        /// <summary>
        /// Application startup path
        /// </summary>
        public static string AppPath
        {
            // Directory of the executing assembly, with a trailing backslash so file names can be
            // appended directly.
            get
            {
                // return application startup path
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\";
            }
        }

        #endregion Static methods
    }
}
