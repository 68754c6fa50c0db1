/*
 * Copies punch records and punch-access records from the origin database into the enterprise
 * database. Each table is read in full and every row is added to its own enterprise repository.
 * SaveData then commits both repositories in the given transaction, and it refuses to run unless
 * TransferData has created them.
 */
using System.Linq;
using BD;
using CommonData.EnterpriseRepository;
using DBTransfer.Exceptions;
using DBTransfer.Language;
using EnterpriseRepository.Classes.Repository;
using IRepository;
using Parsers.Database.ProToEnterprise;
using ProRepository.Classes;

namespace DBTransfer.Classes.Transfer.ProToEnterprise
{
    class FichajesTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        #region Enterprise Repositories

        /// <summary>
        /// Stays null until TransferFichajes runs; SaveData uses that null to detect a missing
        /// transfer.
        /// </summary>
        FichajesRepository m_enterpriseFichajesRepository;

        FichajesAccesoRepository m_enterpriseFichajesAccesoRepository;

        #endregion

        #region Constructor

        public FichajesTransfer(DbManagerBase dbManager, DbSettings proDbSettings, DbSettings enterpriseDbSettings)
            : base(dbManager, proDbSettings, enterpriseDbSettings)
        {
        }

        #endregion

        #region Methods

        #region Transfer

        public void TransferData()
        {
            // Both methods must run, because SaveData requires both repositories to be set.
            TransferFichajes();
            TransferFichajesAcceso();
        }

        private void TransferFichajesAcceso()
        {
            var originRepository = new ProFichajesAccesoRepository(m_originDbSettings);
            m_enterpriseFichajesAccesoRepository = new FichajesAccesoRepository(m_enterpriseDbSettings);

            originRepository.GetContext(null, null, null, null, true);
            var dataPro = originRepository.Select();

            foreach (var employee in dataPro)
            {
                // Rows are passed to Add as read, with no filtering. An empty origin table adds
                // nothing but still leaves the repository set, so SaveData proceeds.
                m_enterpriseFichajesAccesoRepository.Add(employee);
            }
        }

        private void TransferFichajes()
        {
            var originRepository = new ProFichajesRepository(m_originDbSettings);
            m_enterpriseFichajesRepository = new FichajesRepository(m_enterpriseDbSettings);

            originRepository.GetContext(null, null, null, null, true);
            var dataPro = originRepository.Select();

            foreach (var employee in dataPro)
            {
                m_enterpriseFichajesRepository.Add(employee);
            }
        }

        #endregion

        #region Save

        public void SaveData(TELVORIA transaction)
        {
            // Guards against SaveData being called before TransferData.
            if (m_enterpriseFichajesRepository == null || m_enterpriseFichajesAccesoRepository == null)
                throw new TransferException(ExceptionTexts.TransferNotDone);

            // Access records are committed before punch records in the same transaction.
            m_enterpriseFichajesAccesoRepository.SaveChanges(transaction);
            m_enterpriseFichajesRepository.SaveChanges(transaction);
        }

        #endregion

        #endregion
    }
}
