/*
 * Copies location records from the Lite database into the Enterprise database. TransferData parses
 * the Lite rows with UbicacionesParser and queues them in an Enterprise repository kept in a
 * field. SaveData writes that queue with the caller's transaction.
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
    class UbicacionesTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        private UbicacionesRepository m_enterpriseUbicacionesRepository;

        public UbicacionesTransfer(DbManagerBase dbManager, DbSettings liteDbSettings, DbSettings enterpriseDbSettings)
            :base(dbManager, liteDbSettings, enterpriseDbSettings)
        {
        }

        public void TransferData()
        {
            LiteUbicacionesRepository _liteRepository = new LiteUbicacionesRepository(m_originDbSettings);
            UbicacionesParser _parser = new UbicacionesParser();
            m_enterpriseUbicacionesRepository = new UbicacionesRepository(m_enterpriseDbSettings);

            IEnumerable<LiteUbicaciones> _liteEntities = _liteRepository.Select(null);

            foreach (Ubicaciones nextEntity in _parser.ParseData(_liteEntities))
            {
                m_enterpriseUbicacionesRepository.Add(nextEntity);
            }
        }

        /// <summary>
        /// Precondition: TransferData must have run first. The repository is created only there,
        /// and no null check happens here.
        /// </summary>
        public void SaveData(TELVORIA transaction)
        {
            m_enterpriseUbicacionesRepository.SaveChanges(transaction);
        }
    }
}
