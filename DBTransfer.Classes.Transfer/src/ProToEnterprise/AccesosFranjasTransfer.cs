/*
 * Copies TerminalesFranjas rows from the origin database into the enterprise database in two
 * calls. TransferData reads the origin rows and adds each one to a new enterprise repository held
 * in a field. SaveData then saves that repository through the caller's transaction, so it must
 * come after TransferData.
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
    internal class AccesosFranjasTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        private TerminalesFranjasRepository m_enterpriseRepository;

        public AccesosFranjasTransfer(DbManagerBase dbManager, DbSettings proDbSettings, DbSettings enterpriseDbSettings) 
            : base(dbManager, proDbSettings, enterpriseDbSettings)
        {
        }

        public void TransferData()
        {
            var proAccesosFranjasRepository = new ProAccesosFranjasRepository(m_originDbSettings);
            m_enterpriseRepository = new TerminalesFranjasRepository(m_enterpriseDbSettings);
            // The origin context is opened before Select is enumerated. The destination is not
            // cleared first, so rows are only added.
            proAccesosFranjasRepository.GetContext(null, null, null, null, true);
            foreach (TerminalesFranjas franja in proAccesosFranjasRepository.Select())
            {
                m_enterpriseRepository.Add(franja);
            }
        }

        public void SaveData(TELVORIA transaction)
        {
            // A null repository means TransferData has not run yet. That case is raised as a
            // TransferException carrying the localized "transfer not done" text.
            if (m_enterpriseRepository == null) throw new TransferException(ExceptionTexts.TransferNotDone);
            m_enterpriseRepository.SaveChanges(transaction);
        }
    }
}
