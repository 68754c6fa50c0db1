using BD;

namespace DB.Clases
{
    /// <summary>
    /// Gives a script's version for a server, or null where the server has none.
    /// </summary>
    public interface IScriptFactory
    {
        IScript GetScript(ServerType server);
    }
}
