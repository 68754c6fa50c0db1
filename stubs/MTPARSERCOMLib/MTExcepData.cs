// Stand-in for MTParser's MTExcepData (MTPARSERCOMLib): one error of the parser, filled by MTParser.getLastExcep;
// its id is "ok" when no error is left.
namespace MTPARSERCOMLib
{
    public class MTExcepData
    {
        private string m_id = "ok";
        private string m_description = string.Empty;

        internal void Set(string id, string description)
        {
            m_id = id;
            m_description = description;
        }

        public string getID() => m_id;

        public string getDescription() => m_description;
    }
}
