/*
 * Copies punch records and access punch records from the Lite database into the Enterprise
 * database. TransferData fills two Enterprise repositories, ordinary punches first and access
 * punches second, each by parsing the Lite rows with its own parser. SaveData writes both with the
 * caller's transaction. It throws TransferException if TransferData has not created them.
 */
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;
using DBTransfer.Exceptions;
using DBTransfer.Language;
using EnterpriseRepository.Classes.Repository;
using IRepository;
using LiteRepository.Classes.Repository;
using Parsers.LiteToEnterprise;
using System.Collections.Generic;
using System.Linq;
using BD;

namespace DBTransfer.Classes.Transfer.LiteToEnterprise
{
    class FichajesTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        private LiteFichajesRepository m_liteFichajesRepository;
        private LiteFichajesAccesoRepository m_liteFichajesAccesoRepository;

        private FichajesRepository m_enterpriseFichajesRepository;
        private FichajesAccesoRepository m_enterpriseFichajesAccesoRepository;

        public FichajesTransfer(DbManagerBase dbManager, DbSettings liteDbSettings, DbSettings enterpriseDbSettings)
            :base(dbManager, liteDbSettings, enterpriseDbSettings)
        {
        }

        public void TransferData()
        {
            // The two steps read separate Lite repositories and fill separate Enterprise ones.
            // Each step replaces its field, so a repeated TransferData discards the earlier queue.
            TransferFichajes();
            TransferFichajesAcceso();
        }

        private void TransferFichajesAcceso()
        {
            m_liteFichajesAccesoRepository = new LiteFichajesAccesoRepository(m_originDbSettings);
            m_enterpriseFichajesAccesoRepository = new FichajesAccesoRepository(m_enterpriseDbSettings);
            FichajesAccesoParser _parser = new FichajesAccesoParser();

            IEnumerable<LiteFichajesAcceso> _liteEntities = m_liteFichajesAccesoRepository.Select(null);

            // Each parsed FichajesAcceso is only queued here, and nothing reaches the Enterprise
            // database until SaveData.
            foreach (FichajesAcceso nextEntity in _parser.ParseData(_liteEntities))
            {
                m_enterpriseFichajesAccesoRepository.Add(nextEntity);
            }
        }

        private void TransferFichajes()
        {
            m_liteFichajesRepository = new LiteFichajesRepository(m_originDbSettings);
            m_enterpriseFichajesRepository = new FichajesRepository(m_enterpriseDbSettings);
            FichajesParser _parser = new FichajesParser();

            IEnumerable<LiteFichajes> _liteEntities = m_liteFichajesRepository.Select(null);

            foreach (Fichajes nextEntity in _parser.ParseData(_liteEntities))
            {
                m_enterpriseFichajesRepository.Add(nextEntity);
            }
        }

        public void SaveData(TELVORIA transaction)
        {
            if (m_enterpriseFichajesRepository == null || m_enterpriseFichajesAccesoRepository == null)
            {
                throw new TransferException(ExceptionTexts.TransferNotDone);
            }

            // Access punches are saved before ordinary punches, the reverse of the fill order in
            // TransferData. Both writes use the same transaction object.
            m_enterpriseFichajesAccesoRepository.SaveChanges(transaction);
            m_enterpriseFichajesRepository.SaveChanges(transaction);
        }
    }
}
