// Stand-in for MTParser's MTDouble (MTPARSERCOMLib): a variable holding a number.
namespace MTPARSERCOMLib
{
    public class MTDouble : IMTVariable
    {
        private string m_name;
        private double m_value;

        public void create(string name, double value)
        {
            m_name = name;
            m_value = value;
        }

        public string getName() => m_name;

        public double evaluate() => m_value;
    }
}
