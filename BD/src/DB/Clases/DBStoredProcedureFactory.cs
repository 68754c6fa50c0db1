/*
 * Gives out one stored-procedure object per server for each factory instance: GetStoredProcedure
 * sends SQL Server to one cached slot and every other server to the other, and each slot is filled
 * on first use by the matching abstract create method that a subclass supplies.
 */
using BD;

using Shared.Common;

namespace DB.Clases
{
  public abstract class DBStoredProcedureFactory : IStoredProcedureFactory
  {
    #region Protected Members
    protected SoftwareType _softwareType;
    #endregion Protected Members

    #region Private Members

    private IStoredProcedure _postgres;
    private IStoredProcedure _sqlServer;

    #region F A C T O R Y   M E T H O D S

    /// <summary>
    /// Its result is also what SQL Server-less servers receive.
    /// </summary>
    protected abstract IStoredProcedure CreatePostgreSQL();

    protected abstract IStoredProcedure CreateSQLServer();

    #endregion Factory Methods

    #endregion Private Members

    #region Public Members

    /// <summary>
    /// Any server other than SQL Server falls through to the PostgreSQL procedure.
    /// </summary>
    public IStoredProcedure GetStoredProcedure(ServerType server)
    {
      switch (server)
      {
        case ServerType.SqlServer: return GetSQLServer();
      }
      return GetPostgres();
    }

    #endregion Public Members

    #region Private Members
    /// <summary>
    /// Lazily created and cached per factory instance.
    /// </summary>
    private IStoredProcedure GetPostgres()
    {
      if (_postgres == null)
        _postgres = CreatePostgreSQL();
      return _postgres;
    }

    private IStoredProcedure GetSQLServer()
    {
      // A null from CreateSQLServer is not kept, so the create method runs again on the next
      // request.
      if (_sqlServer == null)
        _sqlServer = CreateSQLServer();
      return _sqlServer;
    }
    #endregion Private Members
  }
}
