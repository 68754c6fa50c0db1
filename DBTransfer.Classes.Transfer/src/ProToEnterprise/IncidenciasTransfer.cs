/*
 * Copies incidents, accumulators and incident-accumulator links from the origin database into the
 * enterprise database. Incidents pass through IncidenciasParser before being added, while the
 * other two tables are added row by row with filtering: default accumulator codes and links that
 * use "0000" are skipped. SaveData commits accumulators, then links, then incidents, in the given
 * transaction.
 */
using System;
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
    class IncidenciasTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        #region Enterprise Repositories

        IncidenciasRepository m_enterpriseIncidenciasRepository;

        AcumuladoresRepository m_enterpriseAcumuladoresRepository;

        IncidenciasAcumuladoresRepository m_enterpriseIncidenciasAcumuladoresRepository;

        #endregion

        #region Constructor

        public IncidenciasTransfer(DbManagerBase dbManager, DbSettings proDbSettings, DbSettings enterpriseDbSettings)
            : base(dbManager, proDbSettings, enterpriseDbSettings)
        {
        }

        #endregion

        #region Methods

        #region Transfer

        public void TransferData()
        {
            var originRepository = new ProIncidenciasRepository(m_originDbSettings);
            var originAcumuladoresRepository = new ProAcumuladoresRepository(m_originDbSettings);
            var originIncidenciasAcumuladoresRepository = new ProIncidenciasAcumuladoresRepository(m_originDbSettings);

            m_enterpriseAcumuladoresRepository = new AcumuladoresRepository(m_enterpriseDbSettings);
            m_enterpriseIncidenciasAcumuladoresRepository = new IncidenciasAcumuladoresRepository(m_enterpriseDbSettings);
            m_enterpriseIncidenciasRepository = new IncidenciasRepository(m_enterpriseDbSettings);


            // Only incident rows are converted by the parser; accumulators and links are added in
            // their origin form.
            var parser = new IncidenciasParser();

            // All three origin contexts are opened before any Select runs.
            originRepository.GetContext(null, null, null, null, true);
            originAcumuladoresRepository.GetContext(null, null, null, null, true);
            originIncidenciasAcumuladoresRepository.GetContext(null, null, null, null, true);

            var enterpriseIncidencias = parser.ParseData(originRepository.Select());

            var proAcumuladores = originAcumuladoresRepository.Select();
            var proIncidenciasAcumuladores = originIncidenciasAcumuladoresRepository.Select();

            foreach (var incidencia in enterpriseIncidencias)
            {
                m_enterpriseIncidenciasRepository.Add(incidencia);
            }

            // Range(0, 9) gives 0 to 8, so the skipped codes are "0000" to "0008". For example,
            // "0003" is skipped, while "0009" and "0010" are copied.
            var acumuladoresDefaults = Enumerable.Range(0, 9).Select(i => string.Format("000{0}", i)).ToList(); ;
            foreach (var acumulador in proAcumuladores)
            {
                // Exact string match, so codes such as "3" or "03" are not treated as defaults.
                if (!acumuladoresDefaults.Contains(acumulador.Codigo))
                    m_enterpriseAcumuladoresRepository.Add(acumulador);
            }

            foreach (var acumuladorIncidencia in proIncidenciasAcumuladores)
            {
                // A link is kept only if neither id is "0000". Links to "0001" through "0008" are
                // still copied, even though those accumulators are skipped above.
                if (acumuladorIncidencia.IdAcumulador != "0000" && acumuladorIncidencia.IdIncidencia != "0000")
                    m_enterpriseIncidenciasAcumuladoresRepository.Add(acumuladorIncidencia);
            }
        }

        #endregion

        #region Save

        public void SaveData(TELVORIA transaction)
        {
            // All three repositories must exist, which holds only after TransferData has run.
            if (m_enterpriseAcumuladoresRepository == null || m_enterpriseIncidenciasAcumuladoresRepository == null
                || m_enterpriseIncidenciasRepository == null)
                throw new TransferException(ExceptionTexts.TransferNotDone);

            // Accumulators are committed before the links that reference them, and incidents last.
            m_enterpriseAcumuladoresRepository.SaveChanges(transaction);
            m_enterpriseIncidenciasAcumuladoresRepository.SaveChanges(transaction);
            m_enterpriseIncidenciasRepository.SaveChanges(transaction);
        }

        #endregion

        #endregion
    }
}
