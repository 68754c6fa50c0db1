/*
 * Picks the backup format for a file. OpenBackup tries to parse the file as XML and chooses
 * XmlFile on success, or the fixed-width File reader when parsing throws XmlException. Only that
 * exception falls back to File; others, such as a missing file, propagate. The parsed document is
 * only a probe and is then discarded. SaveBackup always returns an XmlFile, and only OpenBackup
 * stores its choice in the static m_estrategia.
 */
using System.IO;
using System.Xml;

namespace TelneBex.FileBackup
{
    public static class FileBackupManager
    {
        public static FileBackup m_estrategia;

        public static FileBackup OpenBackup(string filename)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            try
            {
                document.Load(filename);
                m_estrategia = SelectXML(filename);
                return m_estrategia;
            }
            catch (XmlException)
            {
                m_estrategia = SelectFile(filename);
                return m_estrategia;
            }
        }

        public static FileBackup SaveBackup(string filename)
        {
            return new XmlFile(filename);
        }

        #region SaveStrategy
        
        private static FileBackup SelectXML(string filename)
        {
            return new XmlFile(filename);
        }
        private static FileBackup SelectFile(string filename)
        {
            return new File(filename);
        }

        #endregion
    }
}
