/*
 * Copies Incidencias records from the Lite database into the Enterprise database and creates, for
 * each one, a matching Acumuladores record and an IncidenciasAcumuladores link between the two.
 * TransferData parses the Lite rows and, for each result, queues the incidence, the accumulator
 * built from it and the link in three Enterprise repositories. SaveData writes all three with the
 * caller's transaction. It throws TransferException if TransferData has not run.
 */
using CommonData.Constants;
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
    class IncidenciasTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        private LiteIncidenciasRepository m_liteRepository;
        private IncidenciasRepository m_enterpriseIncidenciasRepository;
        private AcumuladoresRepository m_enterpriseAcumuladoresRepository;
        private IncidenciasAcumuladoresRepository m_enterpriseIncidenciasAcumuladoresRepository;

        public IncidenciasTransfer(DbManagerBase dbManager, DbSettings liteDbSettings, DbSettings enterpriseDbSettings)
            :base(dbManager, liteDbSettings, enterpriseDbSettings)
        {
        }

        public void TransferData()
        {
            IncidenciasParser _parser = new IncidenciasParser();

            m_liteRepository = new LiteIncidenciasRepository(m_originDbSettings);
            m_enterpriseAcumuladoresRepository = new AcumuladoresRepository(m_enterpriseDbSettings);
            m_enterpriseIncidenciasAcumuladoresRepository = new IncidenciasAcumuladoresRepository(m_enterpriseDbSettings);

            m_enterpriseIncidenciasRepository = new IncidenciasRepository(m_enterpriseDbSettings);

            IEnumerable<LiteIncidencias> _liteEntities = m_liteRepository.Select(null);

            foreach (Incidencias nextEntity in _parser.ParseData(_liteEntities))
            {
                m_enterpriseIncidenciasRepository.Add(nextEntity);

                // The accumulator shares the incidence's code, so one Lite row yields three rows
                // keyed by the same Codigo. For example, incidence "007" produces accumulator
                // "007" and a link whose IdAcumulador and IdIncidencia are both "007".
                Acumuladores _acumuladore = GetAcumFromEvent(nextEntity);
                m_enterpriseAcumuladoresRepository.Add(_acumuladore);

                IncidenciasAcumuladores _eventAccumRelationship = GetEventAcumRelationship(nextEntity, _acumuladore);
                m_enterpriseIncidenciasAcumuladoresRepository.Add(_eventAccumRelationship);
            }
        }

        /// <summary>
        /// Both ids come from acum.Codigo, which GetAcumFromEvent copied from the incidence, so
        /// both equal entity.Codigo. Operacion is always 0.
        /// </summary>
        private IncidenciasAcumuladores GetEventAcumRelationship(Incidencias entity, Acumuladores acum)
        {
            return new IncidenciasAcumuladores()
            {
                IdAcumulador = acum.Codigo,
                IdIncidencia = acum.Codigo,
                Operacion = 0
            };
        }

        /// <summary>
        /// Only the code and description are copied, and every other Acumuladores field keeps its
        /// default.
        /// </summary>
        private Acumuladores GetAcumFromEvent(Incidencias entity)
        {
            return new Acumuladores()
            {
                Codigo = entity.Codigo,
                Descripcion = entity.Descripcion
            };
        }

        public void SaveData(TELVORIA transaction)
        {
            if (m_enterpriseAcumuladoresRepository == null
                || m_enterpriseIncidenciasAcumuladoresRepository == null
                || m_enterpriseIncidenciasRepository == null
                )
            {
                throw new TransferException(ExceptionTexts.TransferNotDone);
            }

            // Accumulators and links are written before the incidences themselves, all with the
            // same transaction object.
            m_enterpriseAcumuladoresRepository.SaveChanges(transaction);
            m_enterpriseIncidenciasAcumuladoresRepository.SaveChanges(transaction);
            m_enterpriseIncidenciasRepository.SaveChanges(transaction);
        }
    }
}
