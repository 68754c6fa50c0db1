// Stand-in for MTParser's IMTVariable (MTPARSERCOMLib): a variable that a formula can use, with its name and value.
namespace MTPARSERCOMLib
{
    public interface IMTVariable
    {
        string getName();

        double evaluate();
    }
}
