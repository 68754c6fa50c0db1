/*
 * Base class for the steps that copy data from an origin database to an enterprise one. It holds
 * the destination manager and both settings, storing the constructor's second argument as the
 * origin settings.
 */
using BD;

namespace DBTransfer.Classes.Transfer
{
    internal abstract class GeneralToEnterpriseDbTransfer
    {
        protected DbManagerBase m_destinationDbManager;
        protected DbSettings m_enterpriseDbSettings;
        protected DbSettings m_originDbSettings;

        public GeneralToEnterpriseDbTransfer(DbManagerBase destinationDbManager, DbSettings liteDbSettings, DbSettings enterpriseSettings)
        {
            m_destinationDbManager = destinationDbManager;
            m_enterpriseDbSettings = enterpriseSettings;
            m_originDbSettings = liteDbSettings;
        }
    }
}
