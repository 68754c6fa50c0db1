/*
 * Copies every interruption row from the origin database into the enterprise interruptions table,
 * and commits it in the given transaction once TransferData has run.
 */
using System.Linq;
using BD;
using DBTransfer.Exceptions;
using DBTransfer.Language;
using EnterpriseRepository.Classes.Repository;
using IRepository;
using ProRepository.Classes;

namespace DBTransfer.Classes.Transfer.ProToEnterprise
{
    class InterrupcionesTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        #region Enterprise Repositories

        /// <summary>
        /// Null until TransferData runs; SaveData throws while it is still null.
        /// </summary>
        InterrupcionesRepository m_enterpriseRepository;

        #endregion

        #region Constructor

        public InterrupcionesTransfer(DbManagerBase dbManager, DbSettings proDbSettings, DbSettings enterpriseDbSettings)
            : base(dbManager, proDbSettings, enterpriseDbSettings)
        {
        }

        #endregion

        #region Methods

        #region Transfer

        public void TransferData()
        {
            var originRepository = new ProInterrupcionesRepository(m_originDbSettings);
            m_enterpriseRepository = new InterrupcionesRepository(m_enterpriseDbSettings);

            originRepository.GetContext(null, null, null, null, true);
            var dataPro = originRepository.Select();

            foreach (var employee in dataPro)
            {
                // Rows are added unfiltered; an empty origin table adds nothing.
                m_enterpriseRepository.Add(employee);
            }
        }

        #endregion

        #region Save

        public void SaveData(TELVORIA transaction)
        {
            // Guards against saving before the transfer.
            if (m_enterpriseRepository == null)
                throw new TransferException(ExceptionTexts.TransferNotDone);

            m_enterpriseRepository.SaveChanges(transaction);
        }

        #endregion

        #endregion
    }
}
