using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;
using System.Text;
using System.Reflection;
using IniParser;
using IniParser.Model;
using Shared.Common.Extensions;

namespace Utils
{
	/// <summary>
	/// Summary description for IniFiles.
	/// </summary>
	public class IniFiles
	{
		/// <summary>
		/// Not read anywhere in this class; the public methods always route to the *New variants
		/// regardless of this value.
		/// </summary>
		private const bool UseOldWay = false;
		/// <summary>
		/// A single '\0' separator, because the Win32 profile API returns lists as null-terminated
		/// strings packed into one buffer.
		/// </summary>
		private static char[] sep = new char[1];
		/// <summary>
		/// One parsed IniData per path, shared by every caller; reads and writes change this cached
		/// copy and reach disk only through WriteFile.
		/// </summary>
		private static Dictionary<string, IniData> files = new Dictionary<string, IniData>();
		/// <summary>
		/// Write streams stay open per path until Dispose, so the file is held open for writing
		/// while others may only read it.
		/// </summary>
		private static Dictionary<string, FileStream> streams = new Dictionary<string, FileStream>();

		[DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
		private static extern Int32 GetPrivateProfileString(
			String lpAppName,
			String lpKeyName,
			String lpDefault,
			String lpReturnString,
			Int32 nSize,
			String lpFilename);

		[DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileStringW", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
		private static extern Int32 WritePrivateProfileString(
			String lpAppName,
			String lpKeyName,
			String lpString,
			String lpFilename);

		#region Private Methods ----------------------------------

		/// <summary>
		/// Read values from ini file
		/// </summary>
		/// <param name="iniFile">Path to ini file</param>
		/// <returns>List of headers</returns>
		public static List<string> GetCategories(string iniFile)
		{
			// The buffer is a string that the native call writes into in place; 65536 characters
			// caps the total length of all section names.
			string s = new string(' ', 65536);
			GetPrivateProfileString(null, null, null, s, 65536, iniFile);
			List<string> lstCategories = new List<string>(s.Split(sep));
			// Assumes the two trailing pieces are the list terminator and the unused tail of the
			// buffer; a list shorter than two pieces would make RemoveRange throw.
			lstCategories.RemoveRange(lstCategories.Count - 2, 2);
			return lstCategories;
		}

		/// <summary>
		/// Read values from ini file
		/// </summary>
		/// <param name="iniFile">Path to ini file</param>
		public static List<string> GetKeys(string iniFile, string category)
		{
			// Same in-place buffer scheme as GetCategories, with a 32768-character cap on the key
			// list of one section.
			string s = new string(' ', 32768);
			GetPrivateProfileString(category, null, null, s, 32768, iniFile);
			List<string> l = new List<string>(s.Split(sep));
			l.RemoveRange(l.Count - 2, 2);
			return l;
		}

		/// <summary>
		/// Read values from ini file
		/// </summary>
		/// <param name="iniFile">Path to ini file</param>
		public static string GetIniFileString(string iniFile, string category, string key, string defaultValue)
		{
			string s = new string(' ', 1024);
			GetPrivateProfileString(category, key, defaultValue, s, 1024, iniFile);
			// Everything after the first '\0' is unused buffer, so only the first piece is the
			// value.
			return s.Split(sep)[0];
		}
		#endregion

		#region Public Methods -----------------------------------

		/// <summary>
		/// Get Iniread all lines from the file. 
		/// </summary>
		/// <param name="file">The file to read.</param>
		/// <param name="section">The section.</param>
		/// <param name="key">The key.</param>
		/// <returns>Value in INI file</returns>
		public static string ReadKey(string file, string section, string key) => 
			ReadKeyNew(file, section, key);

		private static string ReadKeyOld(string file, string section, string key) => 
			ReadKeyOld(file, section, key, string.Empty);

		private static string ReadKeyNew(string file, string section, string key) => 
			ReadKeyNew(file, section, key, string.Empty);
		/// <summary>
		/// Get value from Ini file
		/// </summary>
		/// <param name="file">The file to read.</param>
		/// <param name="section">The section.</param>
		/// <param name="key">The key.</param>
		/// <param name="sDefault">Default value if no finded</param>
		/// <returns>Value in INI file</returns>
		public static string ReadKey(string file, string section, string key, string sDefault) => 
			ReadKeyNew(file, section, key, sDefault);

		/// <summary>
		/// Line-based scan: section and key names match case-insensitively, and the key must be
		/// followed directly by "=" with no spaces.
		/// </summary>
		private static string ReadKeyOld(string file, string section, string key, string sDefault)
		{
			//Comprobamos si existe el fichero
			if (!File.Exists(file)) return sDefault;
			string[] sLines = File.ReadAllLines(file, Encoding.Default);  //read all data from the text file

			bool found = false;
			bool inSection = false;
			int i;

			for (i = 0; i < sLines.Length && !found; i++)
			{
				if (sLines[i].StartsWith("["))
					inSection = sLines[i].ToLower().StartsWith("[" + section.ToLower() + "]");

				// Once the section header matches, inSection stays true until the next "[" line, so
				// only keys inside that section are tested.
				if (inSection)
					found = sLines[i].ToLower().StartsWith(key.ToLower() + "=");
			}

			//No se ha encontrado los datos
			if (!found) return sDefault;

			// The loop increments the index past the matching line, therefore one has to be subtracted
			return sLines[i - 1].Replace(key + "=", string.Empty);
		}

		/// <summary>
		/// Reads from the cached IniData, so values written without writeNow are seen at once even
		/// though the file is unchanged.
		/// </summary>
		private static string ReadKeyNew(string file, string section, string key, string sDefault)
		{
			//Comprobamos si existe el fichero
			if (!File.Exists(file) && !files.ContainsKey(file)) return sDefault;

			var curData = RetrieveIniData(file);
			// The parser yields null for a missing key, which is what lets the default apply
			// below.
			string value = curData[section]?[key];

			return value ?? sDefault;
		}


		/// <summary>
		/// Write data to the INI file
		/// </summary>
		/// <param name="path">Path to the INI file</param>
		/// <param name="section">Section name</param>
		/// <param name="key">Key name</param>
		/// <param name="Value">Value to Write</param>
		public static void WriteKey(string path, string section, string key, string Value,bool writeNow=false) => 
			WriteKeyNew(path, section, key, Value, writeNow);

		private static void WriteKeyOld(string path, string section, string key, string value)
		{
			int j = 0;
			// Writes up to five times and stops as soon as reading back gives the expected value.
			while (j++ <= 3 && ReadKey(path, section, key) != value)
			{
				WritePrivateProfileString(section, key, value, path);
			}
		}

		/// <summary>
		/// Creates the section and key when missing; without writeNow the change stays in memory
		/// until a later WriteFile for the same path.
		/// </summary>
		private static void WriteKeyNew(string path, string section, string key, string value,bool writeNow=false)
		{
			//Si no existe alguna sección/clave la creamos
			var curData = RetrieveIniData(path);

			if (!curData.Sections.ContainsSection(section))
				curData.Sections.AddSection(section);

			if (!curData[section].ContainsKey(key))
				curData[section].AddKey(key);

			curData[section][key] = value;
			if (writeNow)
				WriteFile(path);
		}

		/// <summary>
		/// Remove INI file section
		/// </summary>
		/// <param name="path">Path to the INI file</param>
		/// <param name="section">Section name to delete it from the file</param>
		public static void RemoveSection(string path, string section,bool writeNow=false) => 
			RemoveSectionNew(path, section, writeNow);

		private static void RemoveSectionOld(string path, string section) => 
			WritePrivateProfileString(section, null, null, path);

		private static void RemoveSectionNew(string path, string section,bool writeNow=false)
		{
			var curData = RetrieveIniData(path);
			// Removing a section that is absent leaves the data unchanged.
			curData?.Sections.RemoveSection(section);

			if (writeNow)
				WriteFile(path);
		}

		

		/// <summary>
		/// Loads a file once and keeps it cached; a missing file gives empty data that will be
		/// created on the first WriteFile.
		/// </summary>
		private static IniData RetrieveIniData(string file)
		{
			IniData data;
			lock (files)
			{
				if (!files.TryGetValue(file, out data))
				{
					//Si existe leemos lo que viene en fichero
					if (File.Exists(file))
							data = new FileIniDataParser().ReadFile(file);
					else
						data = new IniData();

					// Inside the lock this lookup repeats the one above, so under the lock only
					// the Add branch runs.
					if(files.TryGetValue(file, out var otherData))
					{
						data.Merge(otherData);
						RemoveEmptySections(data);
					}
					else
						files.Add(file, data);
				}
			}

			return data;
		}

		private static void RemoveEmptySections(IniData curData)
		{
			// ToList takes a snapshot first, since removing sections while enumerating the live
			// collection would invalidate the enumerator.
			foreach (string section in curData.Sections.Where(s => !s.Keys.Any()).Select(s => s.SectionName).ToList())
				curData.Sections.RemoveSection(section);
		}

		private static FileStream RetrieveStream(string file)
		{
			FileStream stream;
			lock (streams)
			{
				if (!streams.TryGetValue(file, out stream))
				{
					// A bare file name has no folder, so directory creation is skipped and the
					// file goes in the working directory.
					string folder = Path.GetDirectoryName(file);
					if (!string.IsNullOrEmpty(folder))
					{
						if (!Directory.Exists(folder))
							Directory.CreateDirectory(folder);
					}

					// OpenOrCreate keeps the old contents, which is why WriteFile truncates before
					// writing.
					stream = File.Open(file, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read);
					streams.Add(file, stream);
				}
			}

			return stream;
		}

		/// <summary>
		/// Does nothing for a path that was never read or written through this class.
		/// </summary>
		public static void WriteFile(string file)
		{
			lock (files)
			{
				if (files.TryGetValue(file, out var curData))
				{
					var stream = RetrieveStream(file);

					lock (stream)
					{
						// Rewind and truncate so a shorter new content leaves no tail from the
						// previous version.
						stream.Position = 0;
						stream.SetLength(0);

						// leaveOpen is true in CreateWriter, so closing the writer keeps the
						// cached stream usable for later writes.
						using (var swt = CreateWriter(stream))
						{
							try
							{
								//no escribimos las secciones vacías
								RemoveEmptySections(curData);
								var iniData = curData.ToString();
								swt.Write(iniData);
							}
							finally
							{
								swt.Close();
							}
						}
					}
				}
			}
		}

		private static StreamWriter CreateWriter(FileStream stream) => new StreamWriter(stream, Encoding.UTF8, 1024, true) { AutoFlush = true };

		/// <summary>
		/// Drops every cache and closes every stream; the next read of a path parses it from disk
		/// again.
		/// </summary>
		public static void Dispose()
		{
			files.Clear();

			streams.Values.ForEach(v =>
			{
				v.Flush();
				v.Close();
				v.Dispose();
			});

			streams.Clear();
		}

		public static void Dispose(string file)
		{
			files.Remove(file);

			streams.TryGetValue(file, out var stream);
			stream?.Flush();
			stream?.Close();
			stream?.Dispose();

			streams.Remove(file);
		}

		#endregion

		#region Properties ---------------------------------------

		/// <summary>
		/// Trailing backslash lets callers append a file name directly.
		/// </summary>
		public static string AppPath => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";

		#endregion

	}
}
