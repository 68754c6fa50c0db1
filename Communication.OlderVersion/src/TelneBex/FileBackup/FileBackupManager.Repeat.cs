using System.Xml;

namespace TelneBex.FileBackup
{
    /// <summary>
    /// Classe estática que abre a estratégia de acordo com o arquivo selecionado.
    /// </summary>
    public static class FileBackupManager
    {
        /// <summary>
        /// Holds the strategy most recently chosen by OpenBackup; SaveBackup does not update it.
        /// </summary>
        public static FileBackup m_estrategia;

        /// <summary>
        /// Abre o arquivo através da estratégia selecionada.
        /// </summary>
        /// <param name="filename">Nome do arquivo a ser aberto.</param>
        /// <returns>
        /// Retorna a estratégia XML se o arquivo for XML válido, caso contrário a estratégia de arquivo texto.
        /// </returns>
        public static FileBackup OpenBackup(string filename)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, loading a file never fetches external DTDs or entities.
            doc.XmlResolver = null;
            
            try
            {
                // The file is parsed here only to test whether it is valid XML. XmlFile parses it
                // again in RestoreBackup. Errors that are not XmlException, such as file not
                // found, propagate.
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

        /// <summary>
        /// Salva o arquivo em XML.
        /// </summary>
        /// <param name="filename">Nome do arquivo.</param>
        /// <returns></returns>
        public static FileBackup SaveBackup(string filename)
        {
            // New backups are always written as XML; the text format is only read.
            return new XmlFile(filename);
        }
        
        private static FileBackup SelectXML(string filename)
        {
            return new XmlFile(filename);
        }

        private static FileBackup SelectFile(string filename)
        {
            return new File(filename);
        }        
    }
}
