/*
 * Base class for a versioned stored procedure whose definition is read from a file under
 * Scripts\StoredProcedures next to the assembly. The company ID is formatted into both the file
 * text and the procedure name. CreateOrUpdateStoredProcedure drops the existing procedure and
 * recreates it only if the drop succeeded, on either an IDB or a TELVORIA transaction. The drop
 * depends on the server: SQL Server checks OBJECT_ID before DROP PROCEDURE, while PostgreSQL drops
 * by the full signature, which it reads from the server through the same transaction. Subclasses
 * supply Folder and FileName.
 */
using System.IO;
using System.Reflection;

using BD;

using Shared.Common;

namespace DB.Clases
{
  public abstract class DBStoredProcedure : IStoredProcedure, IVersionable, IObsoletedVersionable
  {
    #region Constructors
    /// <summary>
    /// The script path is m_appPath + Folder + FileName with no separator added in between, so
    /// Folder must end with a backslash.
    /// </summary>
    protected string m_appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Scripts\StoredProcedures\";

    protected DBStoredProcedure(SoftwareType software, string procedureName, double version, bool isObsolete, double obsoletedInVersion = 0)
    {
      Software = software;
      ProcedureName = procedureName;
      CurrentVersion = version;
      IsObsolete = isObsolete;
      ObsoletedInVersion = obsoletedInVersion;
    }
    #endregion Constructors

    #region Protected Properties
    protected abstract string Folder { get; }

    protected abstract string FileName { get; }
    #endregion Protected Properties

    #region Public Properties
    public SoftwareType Software { get; protected set; }
    public double CurrentVersion { get; set; }
    public bool IsObsolete { get; set; }
    public double ObsoletedInVersion { get; set; }
    /// <summary>
    /// A format pattern: GetProcedureName fills {0} with the company ID, and the result is used in
    /// the drop statements.
    /// </summary>
    public string ProcedureName { get; }

    #endregion Public Properties

    #region Public Methods

    #region Protected Members

    #region Create

    protected virtual bool CreateStoredProcedure(IDB transaction, string companyID)
    {
      return transaction.TransactionalNonQuery(ReadScript(m_appPath + Folder + FileName, companyID));
    }

    protected virtual bool CreateStoredProcedure(TELVORIA transaction, string companyID)
    {
      return transaction.TransactionalNonQuery(ReadScript(m_appPath + Folder + FileName, companyID));
    }

    #endregion

    #region Drop

    public virtual bool DropStoredProcedure(IDB transaction, string companyID)
    {
      var res = true;
      // The server kind comes from the static IDB.CurrentServer, not from the transaction passed
      // in. Any other server type skips the drop and leaves res true.
      switch (IDB.CurrentServer)
      {
        case ServerType.SqlServer:
          var procedure = GetProcedureName(companyID);
          res = transaction.TransactionalNonQuery($@"IF OBJECT_ID ( '{procedure}', 'P' ) IS NOT NULL
DROP PROCEDURE {procedure}");
          break;
        case ServerType.PostgreSQL:
          // PostgreSQL procedures can be overloaded, so the drop gives the argument list to choose
          // exactly one signature.
          res = transaction.TransactionalNonQuery($@"DROP PROCEDURE IF EXISTS {GetProcedureFingerprint(transaction, companyID)};");
          break;
      }

      return res;
    }

    public virtual bool DropStoredProcedure(TELVORIA transaction, string companyID)
    {
      var res = true;
      // Unlike the IDB overload, the server kind here is read from the TELVORIA transaction
      // itself.
      switch (transaction.CurrentServer)
      {
        case ServerType.SqlServer:
          var procedure = GetProcedureName(companyID);
          res = transaction.TransactionalNonQuery($@"IF OBJECT_ID ( '{procedure}', 'P' ) IS NOT NULL
DROP PROCEDURE {procedure}");
          break;
        case ServerType.PostgreSQL:
          res = transaction.TransactionalNonQuery($@"DROP PROCEDURE IF EXISTS {GetProcedureFingerprint(transaction, companyID)};");
          break;
      }

      return res;
    }

    #endregion

    #region G E T   M E T H O D S

    protected string GetProcedureFingerprint(IDB transaction, string companyID)
    {
      var procedure = GetProcedureName(companyID);
      var args = transaction.TransactionalGetStoredProcedureArgumentsInfo(procedure);
      // Builds name(args). For example, name "p01" with argument info "integer, text" gives
      // "p01(integer, text)".
      return $"{procedure}({args})";
    }

    protected string GetProcedureFingerprint(TELVORIA transaction, string companyID)
    {
      var procedure = GetProcedureName(companyID);
      var args = transaction.TransactionalGetStoredProcedureArgumentsInfo(procedure);
      return $"{procedure}({args})";
    }

    protected string GetProcedureName(string companyID)
    {
      return string.Format(ProcedureName, companyID);
    }
    #endregion

    protected string ReadScript(string file, string companyID)
    {
      return string.Format(File.ReadAllText(file), companyID);
    }
    #endregion Protected Members

    #region Interface Members

    public bool CreateOrUpdateStoredProcedure(IDB transaction, string companyID)
    {
      // If the drop fails, creation is skipped and false is returned. Nothing here rolls the
      // transaction back; that is left to whoever owns it.
      var res = DropStoredProcedure(transaction, companyID);
      if (res)
        res = CreateStoredProcedure(transaction, companyID);
      return res;
    }

    public bool CreateOrUpdateStoredProcedure(TELVORIA transaction, string companyID)
    {
      var res = DropStoredProcedure(transaction, companyID);
      if (res)
        res = CreateStoredProcedure(transaction, companyID);
      return res;
    }

    #endregion Interface Members

    #endregion Public Members
  }
}
