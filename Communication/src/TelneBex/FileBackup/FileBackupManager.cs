/*
 * Chooses a backup format. OpenBackup returns the XML format when the file parses as XML and the
 * fixed-width text format otherwise, while SaveBackup always returns the XML format.
 */
using System.Windows.Forms;
using System.Xml;

namespace TelneBex.FileBackup
{
    public static class FileBackupManager
    {
        #region Atributos

        /// <summary>
        /// Public and static, so every caller sees the format OpenBackup chose last; SaveBackup
        /// does not change it.
        /// </summary>
        public static FileBackup m_estrategia;

        #endregion Atributos

        #region Operaciones

        public static FileBackup OpenBackup(string filename)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                // The file is parsed only to test its format and the result is discarded. Other
                // exceptions, such as a missing file, are not caught.
                doc.Load(filename);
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

        #endregion Operaciones

        #region Funciones Privadas

        private static FileBackup SelectXML(string filename)
        {
            return new XmlFile(filename);
        }

        private static FileBackup SelectFile(string filename)
        {
            return new File(filename);
        }

        #endregion Funciones Privadas
    }
}
