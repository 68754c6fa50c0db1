/*
 * Copies Centros rows from the origin database into the enterprise database. TransferData selects
 * the origin rows and adds each one to an enterprise repository stored in a field. SaveData later
 * saves that repository with the transaction passed in, and throws if TransferData has not run.
 */
using BD;
using CommonData.ProRepository;
using System.Linq;
using ProRepository.Classes;
using EnterpriseRepository.Classes.Repository;
using CommonData.Constants;
using DBTransfer.Exceptions;
using DBTransfer.Language;

namespace DBTransfer.Classes.Transfer.ProToEnterprise
{
    internal class CentrosTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        private CentrosRepository m_enterpriseRepository;

        public CentrosTransfer(DbManagerBase dbManager, DbSettings proDbSettings, DbSettings enterpriseDbSettings) 
            : base(dbManager, proDbSettings, enterpriseDbSettings)
        {
        }

        public void TransferData()
        {
            var proCentrosRepository = new ProCentrosRepository(m_originDbSettings);
            m_enterpriseRepository = new CentrosRepository(m_enterpriseDbSettings);
            // The origin context is opened before Select. Rows are appended to the destination
            // without removing what is already there.
            proCentrosRepository.GetContext(null, null, null, null, true);
            foreach (CommonData.EnterpriseRepository.Centros centro in proCentrosRepository.Select())
            {
                m_enterpriseRepository.Add(centro);
            }
        }

        public void SaveData(TELVORIA transaction)
        {
            // A null repository means TransferData has not run, reported as a TransferException.
            if (m_enterpriseRepository == null) throw new TransferException(ExceptionTexts.TransferNotDone);
            m_enterpriseRepository.SaveChanges(transaction);
        }
    }
}
