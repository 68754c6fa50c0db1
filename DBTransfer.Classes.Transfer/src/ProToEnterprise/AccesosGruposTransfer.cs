/*
 * Copies TerminalesGrupos rows from the origin database into the enterprise database. TransferData
 * fills a fresh enterprise repository, kept in a field, with every row the origin repository
 * selects. SaveData saves that repository in the caller's transaction and refuses to run before
 * TransferData.
 */
using BD;
using CommonData.ProRepository;
using System.Linq;
using ProRepository.Classes;
using EnterpriseRepository.Classes.Repository;
using CommonData.EnterpriseRepository;
using CommonData.Constants;
using DBTransfer.Exceptions;
using DBTransfer.Language;

namespace DBTransfer.Classes.Transfer.ProToEnterprise
{
    internal class AccesosGruposTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        private TerminalesGruposRepository m_enterpriseRepository;

        public AccesosGruposTransfer(DbManagerBase dbManager, DbSettings proDbSettings, DbSettings enterpriseDbSettings) 
            : base(dbManager, proDbSettings, enterpriseDbSettings)
        {
        }

        public void TransferData()
        {
            var proAccesosGruposRepository = new ProAccesosGruposRepository(m_originDbSettings);
            m_enterpriseRepository = new TerminalesGruposRepository(m_enterpriseDbSettings);
            // The origin context is opened before enumerating Select. Existing destination rows
            // are left in place and the origin rows are added alongside them.
            proAccesosGruposRepository.GetContext(null, null, null, null, true);
            foreach (TerminalesGrupos franja in proAccesosGruposRepository.Select())
            {
                m_enterpriseRepository.Add(franja);
            }
        }

        public void SaveData(TELVORIA transaction)
        {
            // Calling SaveData before TransferData leaves the field null, so a TransferException
            // is thrown instead of a null dereference.
            if (m_enterpriseRepository == null) throw new TransferException(ExceptionTexts.TransferNotDone);
            m_enterpriseRepository.SaveChanges(transaction);
        }
    }
}
