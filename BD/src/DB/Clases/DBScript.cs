/*
 * Base class for versioned SQL scripts. Each script is loaded from a file under a Scripts folder
 * next to the executing assembly, the company ID is put into it with string.Format, and it is run
 * as one non-query on an IDB or a TELVORIA transaction. Subclasses supply scriptFolder and
 * scriptFile. The public CreateOrUpdateScript methods only forward to the virtual CreateScript
 * overloads, which subclasses may override.
 */
using System.IO;
using System.Reflection;

using BD;

namespace DB.Clases {
  public abstract class DBScript : IScript, IVersionable, IObsoletedVersionable {
    #region Protected Members

    protected string m_name;

    #endregion Protected Members

    #region Public Properties

    public virtual string scriptFolder {
      get;
    }

    public virtual string scriptFile {
      get;
    }

    #endregion Public Properties

    #region Protected Members

    /// <summary>
    /// Ends in \Scripts\, and CreateScript appends the folder, a backslash and the file. For
    /// example, folder "Views" and file "v.sql" give &lt;assembly dir&gt;\Scripts\Views\v.sql.
    /// </summary>
    protected string appPath = Path.GetDirectoryName (Assembly.GetExecutingAssembly ().Location) + @"\Scripts\";

    #endregion Protected Members

    #region Constructors

    protected DBScript (string scriptName, double version, bool isObsolete = false, double obsoletedInVersion = 0) {
      m_name = scriptName;
      CurrentVersion = version;
      IsObsolete = isObsolete;
      ObsoletedInVersion = obsoletedInVersion;
    }

    #endregion Constructors

    #region Properties

    public double CurrentVersion {
      get;
      set;
    }

    public bool IsObsolete {
      get;
      set;
    }

    public double ObsoletedInVersion {
      get;
      set;
    }

    #endregion Properties

    #region Methods

    protected virtual bool CreateScript (IDB transaction, string companyID) {
      return transaction.TransactionalNonQuery (ReadScript (appPath + scriptFolder + "\\" + scriptFile, companyID));
    }

    protected virtual bool CreateScript (TELVORIA transaction, string companyID) {
      return transaction.TransactionalNonQuery (ReadScript (appPath + scriptFolder + "\\" + scriptFile, companyID));
    }

    /// <summary>
    /// m_name is used as a format pattern: a name "Vista{0}" with company ID "01" gives "Vista01".
    /// </summary>
    protected string GetScriptName (string companyID) {
      return string.Format (m_name, companyID);
    }

    /// <summary>
    /// The file text is the format string, so any literal brace in the SQL must be doubled.
    /// Otherwise string.Format throws FormatException.
    /// </summary>
    protected string ReadScript (string file, params object[] parameters) {
      return string.Format (File.ReadAllText (file), parameters);
    }

    #endregion Methods

    #region IScript Members

    public bool CreateOrUpdateScript (IDB transaction, string companyID) {
      return CreateScript (transaction, companyID);
    }

    public bool CreateOrUpdateScript (TELVORIA transaction, string companyID) {
      return CreateScript (transaction, companyID);
    }

    #endregion IScript Members
  }
}
