/*
 * Base exception for repository failures, built either from a message or from a TELVORIA
 * instance's error state.
 */
using BD;
using System;

namespace IRepository.Exceptions
{
    public class RepositoryException : ApplicationException
    {
        public RepositoryException(string message, Exception innerException = null) : base(message, innerException)
        {
        }

        /// <summary>
        /// The message becomes the optional prefix, a space, the runtime type name of db, a colon
        /// and db.Err.Description, with db.DBException as the inner exception. A null message gives
        /// an empty prefix, so the text then starts with a space, and db must not be null.
        /// </summary>
        public RepositoryException(TELVORIA db, string message = null) : this(
            (message ?? string.Empty) + " " + db.GetType().Name + ":" + db.Err.Description,
            db.DBException)
        {
        }
    }
}
