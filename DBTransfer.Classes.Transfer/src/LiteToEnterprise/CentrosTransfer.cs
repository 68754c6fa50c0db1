/*
 * Copies centre records from the Lite database into the Enterprise database in two steps.
 * TransferData reads the Lite rows, converts them with CentrosParser and queues each result in an
 * Enterprise repository kept in a field. SaveData then writes that queue inside the caller's
 * transaction. SaveData must come after TransferData, because the repository only exists once
 * TransferData has run.
 */
using System.Collections.Generic;
using System.Linq;
using CommonData.Constants;
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;
using DBTransfer.Exceptions;
using DBTransfer.Language;
using EnterpriseRepository.Classes.Repository;
using LiteRepository.Classes.Repository;
using IRepository;
using Parsers.LiteToEnterprise;
using BD;

namespace DBTransfer.Classes.Transfer.LiteToEnterprise
{
    class CentrosTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        private LiteCentrosRepository m_liteRepository;
        private CentrosRepository m_enterpriseRepository;

        public CentrosTransfer(DbManagerBase dbManager, DbSettings liteDbSettings, DbSettings enterpriseDbSettings)
            :base(dbManager, liteDbSettings, enterpriseDbSettings)
        {
        }

        public void TransferData()
        {
            CentrosParser _parser = new CentrosParser();

            m_liteRepository = new LiteCentrosRepository(m_originDbSettings);
            m_enterpriseRepository = new CentrosRepository(m_enterpriseDbSettings);

            IEnumerable<LiteCentros> _liteEntities = m_liteRepository.Select(null);

            foreach (Centros nextEntity in _parser.ParseData(_liteEntities))
            {
                m_enterpriseRepository.Add(nextEntity);
            }
        }

        public void SaveData(TELVORIA transaction)
        {
            // This guards the call order. SaveData without a prior TransferData leaves the
            // repository null, and that case is reported as a TransferException with the
            // TransferNotDone text.
            if (m_enterpriseRepository == null)
            {
                throw new TransferException(ExceptionTexts.TransferNotDone);
            }

            m_enterpriseRepository.SaveChanges(transaction);
        }
    }
}
