/*
 * Copies the schedule tables from the origin database into the enterprise database: costs,
 * incidents, rotating schedules, variants, rounding rules and finally the main schedules. Each
 * method opens its origin repository, selects every row and adds each row unfiltered to a newly
 * created enterprise repository held in a field. SaveData commits all six repositories in the
 * given transaction. It checks only the main schedules repository, which is valid because
 * TransferHorarios runs last and only from TransferData.
 */
using System.Collections.Generic;
using System.Linq;
using BD;
using DBTransfer.Exceptions;
using DBTransfer.Language;
using EnterpriseRepository.Classes.Repository;
using IRepository;
using Parsers.Database.ProToEnterprise;
using ProRepository.Classes;

namespace DBTransfer.Classes.Transfer.ProToEnterprise
{
    class HorariosTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        #region Enterprise Repositories

        /// <summary>
        /// Set last during TransferData, so a non-null value means the other five repositories were
        /// created as well.
        /// </summary>
        HorariosRepository m_enterpriseRepository;

        HorarioCostesRepository m_enterpriseHorarioCostesRepository;

        HorarioIncidenciasRepository m_enterpriseHorarioIncidenciasRepository;

        HorarioRotativosRepository m_enterpriseHorarioRotativosRepository;

        HorarioVariantesRepository m_enterpriseHorarioVariantesRepository;

        /// <summary>
        /// Receives the rounding rows read from the origin rounding repository.
        /// </summary>
        HorariosESRepository m_enterpriseHorariosESRepository;

        #endregion

        #region Constructor

        public HorariosTransfer(DbManagerBase dbManager, DbSettings proDbSettings, DbSettings enterpriseDbSettings)
            : base(dbManager, proDbSettings, enterpriseDbSettings)
        {
        }

        #endregion

        #region Methods

        #region Transfer

        /// <summary>
        /// The order matters for SaveData's single null check: TransferHorarios must stay last.
        /// </summary>
        public void TransferData()
        {
            //Tipo 1
            TransferHorariosCostes();
            TransferHorarioIncidencias();
            TransferHorarioRotativos();
            TransferHorarioVariantes();//Usa el registro con Codigo 0000
            TransferHorarioRedondeos();//Usa el registro con Codigo 0000
            //Tipo 2
            TransferHorarios();
        }

        /// <summary>
        /// Main schedules; every origin row is added as read.
        /// </summary>
        private void TransferHorarios()
        {
            var originRepository = new ProHorariosRepository(m_originDbSettings);
            m_enterpriseRepository = new HorariosRepository(m_enterpriseDbSettings);

            originRepository.GetContext(null, null, null, null, true);
            var dataPro = originRepository.Select();

            foreach (var employee in dataPro)
            {
                m_enterpriseRepository.Add(employee);
            }
        }

        /// <summary>
        /// Rounding rows are copied into the HorariosES enterprise table rather than a table with a
        /// matching name.
        /// </summary>
        private void TransferHorarioRedondeos()
        {
            var originRepository = new ProHorariosRedondeosRepository(m_originDbSettings);
            m_enterpriseHorariosESRepository = new HorariosESRepository(m_enterpriseDbSettings);

            originRepository.GetContext(null, null, null, null, true);
            var dataPro = originRepository.Select();

            foreach (var employee in dataPro)
            {
                m_enterpriseHorariosESRepository.Add(employee);
            }
        }

        private void TransferHorarioVariantes()
        {
            var originRepository = new ProHorarioVariantesRepository(m_originDbSettings);
            m_enterpriseHorarioVariantesRepository = new HorarioVariantesRepository(m_enterpriseDbSettings);

            originRepository.GetContext(null, null, null, null, true);
            var dataPro = originRepository.Select();

            foreach (var employee in dataPro)
            {
                m_enterpriseHorarioVariantesRepository.Add(employee);
            }
        }

        private void TransferHorarioRotativos()
        {
            var originRepository = new ProHorarioRotativosRepository(m_originDbSettings);
            m_enterpriseHorarioRotativosRepository = new HorarioRotativosRepository(m_enterpriseDbSettings);

            originRepository.GetContext(null, null, null, null, true);
            var dataPro = originRepository.Select();

            foreach (var employee in dataPro)
            {
                m_enterpriseHorarioRotativosRepository.Add(employee);
            }
        }

        private void TransferHorarioIncidencias()
        {
            var originRepository = new ProHorarioIncidenciasRepository(m_originDbSettings);
            m_enterpriseHorarioIncidenciasRepository = new HorarioIncidenciasRepository(m_enterpriseDbSettings);

            originRepository.GetContext(null, null, null, null, true);
            var dataPro = originRepository.Select();
            var correctIdsIncident = new HashSet<string>() { "0" };
            // Every incident row is added; nothing here filters them.
            foreach (var employee in dataPro)
            {
                m_enterpriseHorarioIncidenciasRepository.Add(employee);
            }
        }

        private void TransferHorariosCostes()
        {
            var originRepository = new ProHorarioCostesRepository(m_originDbSettings);
            m_enterpriseHorarioCostesRepository = new HorarioCostesRepository(m_enterpriseDbSettings);

            originRepository.GetContext(null, null, null, null, true);
            var dataPro = originRepository.Select();

            foreach (var employee in dataPro)
            {
                m_enterpriseHorarioCostesRepository.Add(employee);
            }
        }

        #endregion

        #region Save

        /// <summary>
        /// Only the main repository is checked; the others are assumed to be set, per the order in
        /// TransferData.
        /// </summary>
        public void SaveData(TELVORIA transaction)
        {
            if (m_enterpriseRepository == null)
                throw new TransferException(ExceptionTexts.TransferNotDone);

            // Commits in the reverse of the transfer's type grouping: main schedules first, then
            // the dependent tables.
            m_enterpriseRepository.SaveChanges(transaction);
            m_enterpriseHorarioCostesRepository.SaveChanges(transaction);
            m_enterpriseHorarioIncidenciasRepository.SaveChanges(transaction);
            m_enterpriseHorarioRotativosRepository.SaveChanges(transaction);
            m_enterpriseHorarioVariantesRepository.SaveChanges(transaction);
            m_enterpriseHorariosESRepository.SaveChanges(transaction);
        }

        #endregion

        #endregion
    }
}
