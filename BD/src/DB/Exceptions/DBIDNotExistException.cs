/*
 * Exception raised when a database id cannot be found, carrying error code "2005".
 */
using System;
using System.Runtime.CompilerServices;

namespace DB.Exceptions {
  public class DBIDNotExistException : ApplicationException {
    #region Constants

    public const string ErrorCode = "2005";

    #endregion Constants

    #region Constructors

    public DBIDNotExistException (string msg, Exception inner = null) : base (msg, inner) { }

    /// <summary>
    /// [CallerMemberName] fills memberName with the name of the calling member, and the message
    /// includes it.
    /// </summary>
    public DBIDNotExistException (string dbId, [CallerMemberName] string memberName = "") :
      this ($@"Database id '{dbId}' not found. Caller: {memberName}", inner: null) { }

    #endregion Constructors
  }
}
