/*
 * Moves employee data from the origin database into the enterprise database: employees first, then
 * fingerprint records converted to biometry entries, then standard hours, then hire and leave
 * records. Each step reads every row from an origin repository and adds it to an enterprise
 * repository held in a field. Nothing is written until SaveData saves all four repositories with
 * one transaction. Fingerprint rows are the only ones altered on the way: a zero algorithm code is
 * replaced, and rows the repository rejects as duplicates are dropped.
 */
namespace DBTransfer.Classes.Transfer.ProToEnterprise
{
    using BD;
    using DBTransfer.Exceptions;
    using DBTransfer.Language;
    using EnterpriseRepository.Classes.Repository;
    using IRepository.Exceptions;
    using ProRepository.Classes;
    using System.Linq;

    internal class EmpleadosTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        private EmpleadosRepository m_enterpriseEmpleadosRepository;
        private EmpleadosBiometriasRepository m_enterpriseEmpleadosBiometrias;
        private EmpleadosAltaBajaRepository m_empleadosAltabajaRepository;
        private EmpleadosHorasEstandarRepository m_empleadosHorasEstandarRepository;

        public EmpleadosTransfer(BD.DbManagerBase dbManager, BD.DbSettings proDbSettings, BD.DbSettings enterpriseDbSettings)
            : base(dbManager, proDbSettings, enterpriseDbSettings) { }

        public void TransferData()
        {
            TransferEmpleados();
            TransferEmpleadosHuellas();
            TransferEmpleadosHorasEstandar();
            TransferEmpleadosAltaBaja();
        }

        private void TransferEmpleadosAltaBaja()
        {
            var proRepository = new ProEmpleadosAltabajaRepository(m_originDbSettings);
            m_empleadosAltabajaRepository = new EmpleadosAltaBajaRepository(m_enterpriseDbSettings);

            proRepository.GetContext();

            foreach (var rep in proRepository.Select())
            {
                m_empleadosAltabajaRepository.Add(rep);
            }
        }

        private void TransferEmpleadosHorasEstandar()
        {
            var proRepository = new ProEmpleadosHorasEstandarRepository(m_originDbSettings);
            m_empleadosHorasEstandarRepository = new EmpleadosHorasEstandarRepository(m_enterpriseDbSettings);

            proRepository.GetContext();

            foreach (var rep in proRepository.Select())
            {
                m_empleadosHorasEstandarRepository.Add(rep);
            }
        }

        private void TransferEmpleadosHuellas()
        {
            var proRepository = new ProEmpleadosHuellasRepository(m_originDbSettings);
            m_enterpriseEmpleadosBiometrias = new EmpleadosBiometriasRepository(m_enterpriseDbSettings);

            proRepository.GetContext();

            foreach (var rep in proRepository.Select())
            {
                // Rows stored with algorithm 0 are given code 9 before ToBiometry runs, so the
                // converted entry is built from 9 instead of 0.
                if (rep.Algoritmo == 0)
                {
                    rep.Algoritmo = 9; // ZK7
                }

                // When the enterprise repository reports a biometry as duplicated, the
                // DuplicatedEntityException is caught and that row is skipped. The earlier
                // matching fingerprint stays staged, and the loop continues with the next row.
                try
                {
                    m_enterpriseEmpleadosBiometrias.Add(rep.ToBiometry());
                }
                catch (DuplicatedEntityException) { }
            }
        }

        private void TransferEmpleados()
        {
            var proRepository = new ProEmpleadosRepository(m_originDbSettings);
            m_enterpriseEmpleadosRepository = new EmpleadosRepository(m_enterpriseDbSettings);

            proRepository.GetContext();

            foreach (var rep in proRepository.Select())
            {
                m_enterpriseEmpleadosRepository.Add(rep);
            }
        }

        public void SaveData(TELVORIA transaction)
        {
            // Only the employee repository is checked. TransferData creates it first, so null
            // means no transfer has run, and a TransferException is thrown.
            if (m_enterpriseEmpleadosRepository == null)
            {
                throw new TransferException(ExceptionTexts.TransferNotDone);
            }

            // Employees are saved ahead of their biometry, hire/leave and standard-hours rows, all
            // with the same transaction.
            m_enterpriseEmpleadosRepository.SaveChanges(transaction);
            m_enterpriseEmpleadosBiometrias.SaveChanges(transaction);
            m_empleadosAltabajaRepository.SaveChanges(transaction);
            m_empleadosHorasEstandarRepository.SaveChanges(transaction);
        }
    }
}
