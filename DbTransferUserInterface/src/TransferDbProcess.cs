/*
 * Runs one transfer from the origin database to the destination using the wizard's shared model.
 * StartDBTransferProcess reports early progress and builds the companies to create from the
 * current selection and conflict resolutions. It then gets a transfer object from the transfer
 * provider, hooks that object's progress and error events, and starts it asynchronously. Progress
 * and errors from the transfer are raised again through this class's own events, which do nothing
 * when no handler is attached.
 */
using System;
using System.Collections.Generic;
using DBTransfer.Classes.Transfer;
using DBTransfer.Classes;
namespace DbTransferUserInterface
{
    class TransferDbProcess
    {
        private DBTransferModelProvider m_model;

        public TransferDbProcess(DBTransferModelProvider model)
        {
            m_model = model;
        }

        public event ProgressChanged TransferProgressChanged;

        public event ErrorDelegate ErrorEvent;

        public void StartDBTransferProcess()
        {
            new TelneBex.Database.DbManagerSelector();
            ReportProgress(Language.Texts.GeneratingDatabase, 10);
            GetCompaniesCodesToGenerate();
            ReportProgress(Language.Texts.TransferringData, 40);

            // Default identifiers are padded to the configured code lengths: zeros for the
            // calendar and profile, and "1" left-padded with zeros for the workday. With length 3,
            // for example, these give "000" and "001".
            var transfer = DBTransfer.Classes.Transfer.DbTransferProvider.GetDbTransfer(m_model.OriginSoftwareType,
                m_model.DestinationDbManager,
                m_model.OriginDbSettings,
                m_model.EnterpriseDbSettings,
                string.Empty.PadLeft(CommonData.CodeLenghts.CodeLengths.CalendarId, '0'),
                "1".PadLeft(CommonData.CodeLenghts.CodeLengths.WorkdayId, '0'),
                string.Empty.PadLeft(CommonData.CodeLenghts.CodeLengths.ProfileId, '0'),
                GetCompaniesToCreate(),
                m_model.DestinationSoftwareType);

            // Both handlers are attached before TransferAsync is called, so they are in place when
            // the transfer starts.
            transfer.ProgressChangedEvent += new DBTransfer.Classes.Transfer.ProgressChangedDelegate(transfer_ProgressChangedEvent);
            transfer.ErrorEvent += new ErrorDelegate(transfer_ErrorEvent);
            transfer.TransferAsync();
        }

        private List<string> GetCompaniesCodesToGenerate()
        {
            var conflictedCompanies = GetCompaniesToCreate();
            List<string> codes = new List<string>();
            foreach (var item in conflictedCompanies)
            {
                codes.Add(item.CodeTo);
            }

            return codes;
        }

        void transfer_ErrorEvent(object sender, Exception e)
        {
            if (ErrorEvent != null)
            {
                ErrorEvent(sender, e);
            }
        }

        void transfer_ProgressChangedEvent(double percentage, string message)
        {
            // The fractional percentage is truncated toward zero, e.g. 42.9 is reported as 42.
            ReportProgress(message, (int)percentage);
        }

        private List<ConflictedCompany> GetCompaniesToCreate()
        {

            // The selection is copied, so this loop works on a snapshot of the selector's list.
            List<string> selectedCompanies = new List<string>(m_model.GetLiteCompanySelector().SelectedCompanies);

            List<ConflictedCompany> companiesToCreate = new List<ConflictedCompany>();
            var conflictedCompanies = m_model.GetCompanyCodeConflictHandler().ConflictedCompanies;
            foreach (var company in selectedCompanies)
            {
                // A selected code that has a stored pair uses that pair; any other code maps to
                // itself, e.g. "05" becomes ("05","05").
                if (conflictedCompanies.Exists(x => x.CodeFrom == company))
                {
                    companiesToCreate.Add(conflictedCompanies.Find(x => x.CodeFrom == company));
                }
                else
                {
                    companiesToCreate.Add(new ConflictedCompany(company, company));
                }

            }

            return companiesToCreate;
        }

        private void ReportProgress(string msg, int percentage)
        {
            if (TransferProgressChanged != null)
            {
                TransferProgressChanged(msg, percentage);
            }
        }
    }
}
