/*
 * Exception for a failed database connection. It keeps its own message text and can wrap the
 * DbException and an ExtendedError.
 */
using System;
using System.Data.Common;

using DB.Idioma;

using Shared.Exceptions;

namespace DB.Exceptions
{
  public class DatabaseConnectionErrorException : Exception
  {
    #region Constructors

    /// <summary>
    /// The parameterless and message-only constructors do not pass the text to the base class, so
    /// only the overridden Message returns it.
    /// </summary>
    public DatabaseConnectionErrorException ()
    {
      m_message = Error.DatabaseConnectionError;
    }

    public DatabaseConnectionErrorException (string message)
    {
      m_message = message;
    }

    public DatabaseConnectionErrorException (string message, DbException dbException) : base (message, dbException)
    {
      m_message = message;
    }

    public DatabaseConnectionErrorException (string message, DbException dbException, ExtendedError extended) :
      this (message, dbException)
    {
      m_extended = extended;
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Returns m_message; the default constructor takes this text from
    /// Error.DatabaseConnectionError.
    /// </summary>
    public override string Message
    {
      get
      {
        return m_message;
      }
    }

    /// <summary>
    /// Null unless the four-argument constructor was used.
    /// </summary>
    public ExtendedError Extended
    {
      get
      {
        return m_extended;
      }
    }

    #endregion

    #region Fields

    private string m_message;
    private ExtendedError m_extended;

    #endregion
  }
}
