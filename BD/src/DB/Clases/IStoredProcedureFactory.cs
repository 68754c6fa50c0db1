using BD;

namespace DB.Clases
{
    /// <summary>
    /// Gives a stored procedure's version for a server, or null where the server has none.
    /// </summary>
    public interface IStoredProcedureFactory
    {
        IStoredProcedure GetStoredProcedure(ServerType server);
    }
}
