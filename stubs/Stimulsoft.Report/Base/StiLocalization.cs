// Stand-in for Stimulsoft's StiLocalization (Stimulsoft.Base.Localization): the texts of the report tools, loaded from a file.
// The stand-in keeps the file's text; its viewer has no texts of its own to translate.
using System.IO;

namespace Stimulsoft.Base.Localization
{
    public static class StiLocalization
    {
        internal static string CurrentLocalization { get; private set; }

        public static void Load(string file)
        {
            CurrentLocalization = File.ReadAllText(file);
        }
    }
}
