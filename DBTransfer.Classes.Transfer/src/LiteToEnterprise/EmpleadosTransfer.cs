/*
 * Moves employee data from the Lite database into the Enterprise database: access and no-access
 * profiles, employees and fingerprint records, plus one EmpleadosAltaBaja entry per employee.
 * TransferData runs four private steps. Each step reads Lite rows, converts them through its own
 * parser and queues the results in Enterprise repositories stored in fields. SaveData later writes
 * all five queues with the caller's transaction. Employees are built from the calendar, workday
 * and profile identifiers given to the constructor, and every EmpleadosAltaBaja entry takes its
 * date from the earliest punch in the Lite database.
 */
using CommonData.Constants;
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;
using CommonData.LiteRepositorys;
using DBTransfer.Exceptions;
using DBTransfer.Language;
using EnterpriseRepository.Classes.Repository;
using IRepository;
using LiteRepository.Classes.Repository;
using Parsers.LiteToEnterprise;
using System;
using System.Collections.Generic;
using System.Linq;
using BD;

namespace DBTransfer.Classes.Transfer.LiteToEnterprise
{
    class EmpleadosTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {

        private LiteEmpleadosRepository m_liteEmpleadosRepository;
        private LiteEmpleadosAccesoRepository m_liteEmpleadosAccesoRepository;
        private LiteEmpleadosHuellasRepository m_liteEmpleadosHuellasRepository;
        private LiteEmpleadosSinAccesoRepository m_liteEmpleadosSinAccesoRepository;

        private EmpleadosRepository m_enterpriseEmpleadosRepository;
        private EmpleadosHuellasRepository m_enterpriseEmpleadosHuellas;
        private PerfilesAccesoRepository m_enterprisePerfilesAccesoRepository;
        private PerfilesSinAccesoRepository m_enterprisePerfilesSinAccesoRepository;

        private EmpleadosAltaBajaRepository m_empleadosAltabajaRepository;

        /// <summary>
        /// These identifiers are handed unchanged to EmpleadosParser. They are kept in fields
        /// because the parser is only created when TransferEmpleados runs.
        /// </summary>
        private string m_defaultCalendarId;
        private string m_defaultWorkdayId;
        private string m_defaultProfileId;

        public EmpleadosTransfer(DbManagerBase dbManager, DbSettings liteDbSettings, DbSettings enterpriseDbSettings,
            string defaultCalendarId, string defaultWorkdayId, string defaultProfileId
        )
            :base(dbManager, liteDbSettings, enterpriseDbSettings)
        {
            m_defaultCalendarId = defaultCalendarId;
            m_defaultProfileId = defaultProfileId;
            m_defaultWorkdayId = defaultWorkdayId;
        }

        /// <summary>
        /// Each step creates fresh repositories and overwrites the fields. A second TransferData
        /// therefore leaves only the new instances to be saved, and whatever the earlier ones held
        /// is dropped.
        /// </summary>
        public void TransferData()
        {
            TransferEmpleadosSinAcceso();
            TransferEmpleadosAcceso();
            TransferEmpleados();
            TransferEmpleadosHuellas();
        }

        private void TransferEmpleadosHuellas()
        {
            LiteEmpleadosHuellasRepository _liteRepository = new LiteEmpleadosHuellasRepository(m_originDbSettings);
            m_enterpriseEmpleadosHuellas = new EmpleadosHuellasRepository(m_enterpriseDbSettings);
            EmpleadosHuellasParser _parser = new EmpleadosHuellasParser();

            IEnumerable<LiteEmpleadosHuellas> _liteEntities = _liteRepository.Select(null);

            foreach (EmpleadosHuellas nextEntity in _parser.ParseData(_liteEntities))
            {
                m_enterpriseEmpleadosHuellas.Add(nextEntity);
            }
        }

        private void TransferEmpleados()
        {
            m_liteEmpleadosRepository = new LiteEmpleadosRepository(m_originDbSettings);
            m_enterpriseEmpleadosRepository = new EmpleadosRepository(m_enterpriseDbSettings);
            m_empleadosAltabajaRepository = new EmpleadosAltaBajaRepository(m_enterpriseDbSettings);

            // This is computed once, before the loop, so every employee gets the same date. For
            // example, if the earliest Lite punch is at 08:02, each EmpleadosAltaBaja row gets
            // that same timestamp.
            DateTime _earliestDateTime = GetEarliestDateOfEmployeePunchFromDB();

            EmpleadosParser _parser = new EmpleadosParser(m_defaultCalendarId,
                    m_defaultWorkdayId,
                    m_defaultProfileId
                );
            IEnumerable<CommonData.LiteRepository.LiteEmpleados> _liteEntities = m_liteEmpleadosRepository.Select(null);

            foreach (Empleados nextEntity in _parser.ParseData(_liteEntities))
            {
                // IdEmpleado is read from the parsed entity, so it carries the employee code
                // exactly as it goes to the Enterprise employee row.
                m_empleadosAltabajaRepository.Add(new EmpleadosAltaBaja()
                {
                    Fecha = _earliestDateTime,
                    IdEmpleado = nextEntity.Codigo,
                });
                m_enterpriseEmpleadosRepository.Add(nextEntity);
            }
        }

        /// <summary>
        /// If there is no punch, fecha for empleado altaBaja is set to this PC time.
        /// </summary>
        private DateTime GetEarliestDateOfEmployeePunchFromDB()
        {
            // The punches are read only to find the minimum Fecha, and the sequence is enumerated
            // by both Count() and Min().
            IEnumerable<LiteFichajes> _liteFichajes = new LiteFichajesRepository(m_originDbSettings).Select(null);
            
            if (_liteFichajes.Count() <= 0)
            {
                // DateTime.Now is local machine time. The empty case must return here, because Min
                // over an empty sequence throws.
                return DateTime.Now;
            }
            else
            {
                return _liteFichajes.Min(x => x.Fecha);
            }
        }

        private void TransferEmpleadosAcceso()
        {
            m_liteEmpleadosAccesoRepository = new LiteEmpleadosAccesoRepository(m_originDbSettings);
            m_enterprisePerfilesAccesoRepository = new PerfilesAccesoRepository(m_enterpriseDbSettings);
            EmpleadosAccesoParser _parser = new EmpleadosAccesoParser();

            IEnumerable<LiteEmpleadosAcceso> _liteEntities = m_liteEmpleadosAccesoRepository.Select(null);
            // Lite access-employee rows become PerfilesAcceso entries in the Enterprise model.
            // Likewise, the no-access step below turns Lite rows into PerfilesSinAcceso.
            IEnumerable<PerfilesAcceso> _parsedData = _parser.ParseData(_liteEntities);

            foreach (PerfilesAcceso nextEntity in _parsedData)
            {
                m_enterprisePerfilesAccesoRepository.Add(nextEntity);
            }
        }

        private void TransferEmpleadosSinAcceso()
        {
            m_liteEmpleadosSinAccesoRepository = new LiteEmpleadosSinAccesoRepository(m_originDbSettings);
            m_enterprisePerfilesSinAccesoRepository = new PerfilesSinAccesoRepository(m_enterpriseDbSettings);
            EmpleadosSinAccesoParser _parser = new EmpleadosSinAccesoParser();

            IEnumerable<LiteEmpleadosSinAcceso> _liteEntities = m_liteEmpleadosSinAccesoRepository.Select(null);

            foreach (PerfilesSinAcceso nextEntity in _parser.ParseData(_liteEntities))
            {
                m_enterprisePerfilesSinAccesoRepository.Add(nextEntity);
            }
        }

        public void SaveData(TELVORIA transaction) 
        {
            // A null in any of these means TransferData has not run. One completed TransferData
            // call creates all five repositories that are saved below.
            if (m_enterpriseEmpleadosRepository == null
                || m_enterprisePerfilesAccesoRepository == null
                || m_enterprisePerfilesSinAccesoRepository == null)
            {
                throw new TransferException(ExceptionTexts.TransferNotDone);
            }

            // Writes go in this order, which differs from the fill order in TransferData:
            // employees, access profiles, no-access profiles, fingerprints, then
            // EmpleadosAltaBaja. All five writes receive the same transaction object.
            m_enterpriseEmpleadosRepository.SaveChanges(transaction);
            m_enterprisePerfilesAccesoRepository.SaveChanges(transaction);
            m_enterprisePerfilesSinAccesoRepository.SaveChanges(transaction);
            m_enterpriseEmpleadosHuellas.SaveChanges(transaction);
            m_empleadosAltabajaRepository.SaveChanges(transaction);
        }
    }
}
