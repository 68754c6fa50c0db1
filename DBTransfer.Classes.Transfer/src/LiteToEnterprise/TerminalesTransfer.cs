/*
 * Copies terminals and no-access terminals from the Lite database into the Enterprise database.
 * TransferData fills one Enterprise repository for each kind, each from its own Lite repository
 * and parser, and keeps both repositories in fields. SaveData writes them with the caller's
 * transaction.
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
    class TerminalesTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        private TerminalesRepository m_enterpriseTerminales;
        private TerminalesSinAccesoRepository m_enterpriseTerminalesSinAccesoRepository;

        public TerminalesTransfer(DbManagerBase dbManager, DbSettings liteDbSettings, DbSettings enterpriseDbSettings)
            :base(dbManager, liteDbSettings, enterpriseDbSettings)
        {
        }

        public void TransferData()
        {
            // The two steps share no data. Each reads its own Lite repository and fills its own
            // Enterprise repository.
            TransferTerminales();
            TransferTerminalesSinAcceso();
        }

        private void TransferTerminalesSinAcceso()
        {
            LiteTerminalesSinAccesoRepository _liteRepository = new LiteTerminalesSinAccesoRepository(m_originDbSettings);
            TerminalesSinAccesoParser _parser = new TerminalesSinAccesoParser();
            m_enterpriseTerminalesSinAccesoRepository = new TerminalesSinAccesoRepository(m_enterpriseDbSettings);

            IEnumerable<LiteTerminalesSinAcceso> _liteEntities = _liteRepository.Select(null);
            // Parsed entities are only queued here, and the write happens in SaveData.
            foreach (TerminalesSinAcceso nextEntity in _parser.ParseData(_liteEntities))
            {
                m_enterpriseTerminalesSinAccesoRepository.Add(nextEntity);
            }
        }

        private void TransferTerminales()
        {
            LiteTerminalesRepository _liteRepository = new LiteTerminalesRepository(m_originDbSettings);
            TerminalesParser _parser = new TerminalesParser();
            m_enterpriseTerminales = new TerminalesRepository(m_enterpriseDbSettings);

            IEnumerable<LiteTerminales> _liteEntities = _liteRepository.Select(null);
            foreach (Terminales nextEntity in _parser.ParseData(_liteEntities))
            {
                m_enterpriseTerminales.Add(nextEntity);
            }
        }

        /// <summary>
        /// Precondition: TransferData must have run first. Both repositories are created only
        /// there, and this method does not check them for null before use.
        /// </summary>
        public void SaveData(TELVORIA transaction)
        {
            m_enterpriseTerminales.SaveChanges(transaction);
            m_enterpriseTerminalesSinAccesoRepository.SaveChanges(transaction);
        }
    }
}
