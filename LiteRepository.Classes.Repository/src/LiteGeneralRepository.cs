using CommonData.LiteRepository;
using IRepository.Exceptions;
using ExtensionMethods;
using System.Linq.Expressions;

namespace LiteRepository.Classes.Repository
{
    using System.Data;
    using System.Data.SqlClient;

    using BD;

    /// <summary>
    /// Base for the read-only repositories: holds the settings and opens every connection the same
    /// way.
    /// </summary>
    public abstract class LiteGeneralRepository 
    {
        private DbSettings m_databaseSettings;
        public LiteGeneralRepository(DbSettings databaseSettings)
        {
            m_databaseSettings = databaseSettings;
        }

        /// <summary>
        /// Snapshot isolation gives each read a consistent view while other writers change the
        /// tables; a failed connection shows in HasErrors, which each read turns into an exception.
        /// </summary>
        protected TELVORIA GetTELVORIA()
        {
            return TELVORIAProvider.GetTELVORIA(m_databaseSettings, IsolationLevel.Snapshot, memberName: "GetTELVORIA");
        }

        public void TestConnection()
        {
            // Opens its own connection under the "TestConnection" caller name instead of reusing
            // GetTELVORIA's.
            using (TELVORIA nSql = TELVORIAProvider.GetTELVORIA(m_databaseSettings, IsolationLevel.Snapshot, memberName: "TestConnection"))
            {
                // A failed test throws with the database error text rather than returning false.
                if (!nSql.TestConnection())
                    throw new RepositoryException(nSql.Err.Description);
            }
        }
    }
}
