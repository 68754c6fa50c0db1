/*
 * Copies one company from the origin database into the enterprise database under a new code.
 * TransferData looks up the company whose code matches the conflicted company's source code. It
 * stamps that row with the destination manager's current version string and the target code, then
 * stages it in an enterprise repository built with a database generator. SaveData then writes it
 * through the given transaction.
 */
namespace DBTransfer.Classes.Transfer.ProToEnterprise
{
    using BD;
    using DBTransfer.Exceptions;
    using DBTransfer.Language;
    using EnterpriseRepository.Classes.Database;
    using EnterpriseRepository.Classes.Repository;
    using IRepository;
    using ProRepository.Classes;
    using Shared.Common;
    using System.Linq;

    internal class EmpresasTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        private EmpresasRepository m_enterpriseRepository;
        private ConflictedCompany m_conflictedCompany;
        private SoftwareType m_destinationSoftwareType;

        public EmpresasTransfer(BD.DbManagerBase dbManager, DbSettings liteDbSettings, DbSettings enterpriseDbSettings, ConflictedCompany conflictedCompany,
                                SoftwareType destinationSoftwareType)
            : base(dbManager, liteDbSettings, enterpriseDbSettings)
        {
            m_conflictedCompany = conflictedCompany;
            m_destinationSoftwareType = destinationSoftwareType;
        }

        public void TransferData()
        {
            ProEmpresasRepository proRepository = new ProEmpresasRepository(m_originDbSettings);
            DbGenerator enterpriseDbGenerator = new DbGenerator(m_enterpriseDbSettings, m_destinationDbManager);
            m_enterpriseRepository = new EmpresasRepository(m_destinationDbManager, enterpriseDbGenerator, m_enterpriseDbSettings);
            string codeFrom = m_conflictedCompany.CodeFrom;
            // Only rows whose Codigo equals CodeFrom are loaded. The lambda captures the local
            // string rather than reading the field.
            proRepository.GetContext(x => x.Codigo == codeFrom);
            // If no company matches, ElementAt(0) throws ArgumentOutOfRangeException and nothing
            // is staged. If several match, only the first is taken.
            CommonData.EnterpriseRepository.Empresas liteEmployee = proRepository.Select().ElementAt(0);
            liteEmployee.UltimaVersion = m_destinationDbManager.CurrentVersionString;
            // Overwriting Codigo with CodeTo is what places the copied company under its new code
            // in the destination.
            liteEmployee.Codigo = m_conflictedCompany.CodeTo;
            m_enterpriseRepository.Add(liteEmployee);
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
