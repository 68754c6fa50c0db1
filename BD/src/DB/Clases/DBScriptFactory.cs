/*
 * Returns the IScript for a server type. Each script is built lazily by an overridable creator and
 * cached per factory instance. Server types other than SqlServer and PostgreSQL give null, as does
 * any creator a subclass does not override.
 */
using BD;

namespace DB.Clases
{
  public abstract class DBScriptFactory : IScriptFactory
  {
    #region Public Members

    public IScript GetScript(ServerType server)
    {
      switch (server)
      {
        case ServerType.SqlServer: return GetSQLServer();
        case ServerType.PostgreSQL: return GetPostgres();
      }
      return null;
    }
    #endregion Public Members

    #region Private Members

    private IScript _postgres;
    private IScript _sqlServer;

    private IScript GetPostgres()
    {
      // A null result from the creator is not cached, so the creator runs again on the next call.
      if (_postgres == null)
        _postgres = CreatePostgreSQL();
      return _postgres;
    }
    protected virtual IScript CreatePostgreSQL()
    {
      return null;
    }

    private IScript GetSQLServer()
    {
      if (_sqlServer == null)
        _sqlServer = CreateSQLServer();
      return _sqlServer;
    }
    protected virtual IScript CreateSQLServer()
    {
      return null;
    }
    #endregion Private Members

  }
}
