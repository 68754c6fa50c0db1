/*
 * Copies company records from the Lite database into the Enterprise database, but only companies
 * listed as conflicted, and each one under its new code. TransferData builds an Enterprise
 * repository backed by a DbGenerator for the destination software type. It then parses the Lite
 * companies and queues the listed ones. SaveData writes the queue with the caller's transaction
 * and throws TransferException if TransferData has not run first.
 */
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;
using DBTransfer.Exceptions;
using DBTransfer.Language;
using EnterpriseRepository.Classes.Database;
using EnterpriseRepository.Classes.Repository;
using IRepository;
using LiteRepository.Classes.Repository;
using Parsers.LiteToEnterprise;
using Shared.Common;
using System.Collections.Generic;
using System.Linq;
using BD;
using TelneBex.Database;

namespace DBTransfer.Classes.Transfer.LiteToEnterprise
{
    class EmpresasTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        private EmpresasRepository m_enterpriseRepository;
        private List<ConflictedCompany> m_conflictedCompanies;
        private SoftwareType m_destinationSoftwareType;

        public EmpresasTransfer(DbManagerBase dbManager, DbSettings liteDbSettings, DbSettings enterpriseDbSettings, List<ConflictedCompany> conflictedCompanies, SoftwareType destinationSoftwareType)
            :base(dbManager, liteDbSettings, enterpriseDbSettings)
        {
            m_conflictedCompanies = conflictedCompanies;
            m_destinationSoftwareType = destinationSoftwareType;
        }

        public void TransferData()
        {
            DbManagerSelector _dbManagerSelector = new DbManagerSelector();
            LiteEmpresasRepository _liteRepository = new LiteEmpresasRepository(m_originDbSettings);
            // The generator gets its own manager from DbManagerSelector for the destination
            // software type. The repository itself uses the base class's m_destinationDbManager.
            DbGenerator _dbGeneratror = new EnterpriseRepository.Classes.Database.DbGenerator(m_enterpriseDbSettings, _dbManagerSelector.GetDbManager(m_destinationSoftwareType, true));
            m_enterpriseRepository = new EmpresasRepository(m_destinationDbManager, _dbGeneratror, m_enterpriseDbSettings);

            EmpresasParser _parser = new EmpresasParser();
            IEnumerable<LiteEmpresas> _liteEntities = _liteRepository.Select(null);

            foreach (Empresas nextEntity in _parser.ParseData(_liteEntities))
            {
                // Companies with no matching CodeFrom are skipped entirely. For a match, such as
                // CodeFrom "01" with CodeTo "05", company "01" is stored as "05". If several
                // entries share a CodeFrom, Find uses the first one.
                if (m_conflictedCompanies.Exists(x => x.CodeFrom == nextEntity.Codigo ))
                {
                    // The version string is stamped before Codigo is replaced, and the lookup on
                    // the next line still uses the original code.
                    nextEntity.UltimaVersion = m_destinationDbManager.CurrentVersionString;
                    nextEntity.Codigo = m_conflictedCompanies.Find(x => x.CodeFrom == nextEntity.Codigo).CodeTo;
                    m_enterpriseRepository.Add(nextEntity);
                }
            }
        }

        public void SaveData(TELVORIA transaction)
        {
            if (m_enterpriseRepository == null)
            {
                throw new TransferException(ExceptionTexts.TransferNotDone);
            }

            m_enterpriseRepository.SaveChanges(transaction);
        }
    }
}
