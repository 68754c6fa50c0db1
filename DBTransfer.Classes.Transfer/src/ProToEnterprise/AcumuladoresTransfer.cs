/*
 * Copies Acumuladores rows from the origin database into the enterprise database in two stages.
 * TransferData creates the enterprise repository, stores it in a field and adds each origin row to
 * it. SaveData writes those additions with the caller's transaction and is only valid once
 * TransferData has run.
 */
using BD;
using CommonData.ProRepository;
using System.Linq;
using ProRepository.Classes;
using EnterpriseRepository.Classes.Repository;
using CommonData.EnterpriseRepository;
using CommonData.Constants;
using DBTransfer.Exceptions;
using DBTransfer.Language;

namespace DBTransfer.Classes.Transfer.ProToEnterprise
{
    internal class AcumuladoresTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        private AcumuladoresRepository m_enterpriseRepository;

        public AcumuladoresTransfer(DbManagerBase dbManager, DbSettings proDbSettings, DbSettings enterpriseDbSettings) 
            : base(dbManager, proDbSettings, enterpriseDbSettings)
        {
        }

        public void TransferData()
        {
            var proAcumuladoresRepository = new ProAcumuladoresRepository(m_originDbSettings);
            m_enterpriseRepository = new AcumuladoresRepository(m_enterpriseDbSettings);
            // The origin context must be opened before Select is enumerated. Each row is added as
            // read, with no clearing or matching against rows already in the destination.
            proAcumuladoresRepository.GetContext(null, null, null, null, true);
            foreach (Acumuladores acumulador in proAcumuladoresRepository.Select())
            {
                m_enterpriseRepository.Add(acumulador);
            }
        }

        public void SaveData(TELVORIA transaction)
        {
            // A null field signals that TransferData was skipped. That is turned into a
            // TransferException with a localized message.
            if (m_enterpriseRepository == null) throw new TransferException(ExceptionTexts.TransferNotDone);
            m_enterpriseRepository.SaveChanges(transaction);
        }
    }
}
