/*
 * Replaces three calendar tables in the enterprise database with the origin's contents: calendars,
 * calendar generation and calendar profiles. For each table, TransferData opens the destination
 * repository, marks every existing row for deletion, then adds every origin row to that same
 * repository. The three repositories are kept in fields. SaveData saves them in the same fixed
 * order, all through one caller-supplied transaction, so TransferData must run before SaveData.
 * The origin repositories yield the enterprise entity types directly, so rows are added without
 * any mapping.
 */
using BD;
using CommonData.ProRepository;
using ProRepository.Classes;
using EnterpriseRepository.Classes.Repository;
using DBTransfer.Exceptions;
using DBTransfer.Language;
using CommonData.Constants;

namespace DBTransfer.Classes.Transfer.ProToEnterprise
{
    internal class CalendariosTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        private CalendarioRepository m_enterpriseRepository; 
        private CalendarioGeneracionRepository m_calendarioGeneracionRepository;
        private CalendarioPerfilRepository m_calendarioPerfilRepository;

        public CalendariosTransfer(DbManagerBase dbManager, DbSettings proDbSettings, DbSettings enterpriseDbSettings) 
            : base(dbManager, proDbSettings, enterpriseDbSettings)
        {
        }

        /// <summary>
        /// TransferCalendars must run first because it sets the only field that SaveData checks. If
        /// TransferData completes, all three repositories are set before SaveData uses them.
        /// </summary>
        public void TransferData()
        {
            TransferCalendars();
            TransferCalendarsGenerate();
            TransferCalendariosPerfil();
        }

        private void TransferCalendariosPerfil()
        {
            var proCalendarioPerfilRepository = new ProCalendarioPerfilRepository(m_originDbSettings);
            m_calendarioPerfilRepository = new CalendarioPerfilRepository(m_enterpriseDbSettings);
            // The destination context is opened first so its current rows can be enumerated and
            // deleted before the origin rows are added.
            m_calendarioPerfilRepository.GetContext(null, null, null, null, true);
            foreach (CommonData.EnterpriseRepository.CalendarioPerfil calendarioPerfil in m_calendarioPerfilRepository.Select())
            {
                // Deleting every existing profile row before adding makes the result a
                // replacement, not a merge. For example, with 3 rows already in the destination
                // and 2 in the origin, the destination repository ends with 3 deletes and 2 adds.
                m_calendarioPerfilRepository.Delete(calendarioPerfil);
            }
            proCalendarioPerfilRepository.GetContext(null, null, null, null, true);
            foreach (CommonData.EnterpriseRepository.CalendarioPerfil calendarioPerfil in proCalendarioPerfilRepository.Select())
            {
                m_calendarioPerfilRepository.Add(calendarioPerfil);
            }
        }

        private void TransferCalendarsGenerate()
        {
            var proCalendarioGeneracionRepository = new ProCalendarioGeneracionRepository(m_originDbSettings);
            m_calendarioGeneracionRepository = new CalendarioGeneracionRepository(m_enterpriseDbSettings);
            // The destination's current generation rows are marked for deletion first, so only the
            // origin's rows are added back.
            m_calendarioGeneracionRepository.GetContext(null, null, null, null, true);
            foreach (CommonData.EnterpriseRepository.CalendarioGeneracion calendario in m_calendarioGeneracionRepository.Select())
            {
                m_calendarioGeneracionRepository.Delete(calendario);
            }
            proCalendarioGeneracionRepository.GetContext(null, null, null, null, true);
            foreach (CommonData.EnterpriseRepository.CalendarioGeneracion calendario in proCalendarioGeneracionRepository.Select())
            {
                m_calendarioGeneracionRepository.Add(calendario);
            }
        }

        private void TransferCalendars()
        {
            var proCalendariosRepository = new ProCalendarioRepository(m_originDbSettings);
            m_enterpriseRepository = new CalendarioRepository(m_enterpriseDbSettings);
            // The existing destination calendars are enumerated and deleted through the same
            // repository that later receives the origin rows.
            m_enterpriseRepository.GetContext(null, null, null, null, true);
            foreach (CommonData.EnterpriseRepository.Calendario calendario in m_enterpriseRepository.Select())
            {
                m_enterpriseRepository.Delete(calendario);
            }
            // The origin context is opened only after the deletes are staged.
            proCalendariosRepository.GetContext(null, null, null, null, true);
            foreach (CommonData.EnterpriseRepository.Calendario calendario in proCalendariosRepository.Select())
            {
                m_enterpriseRepository.Add(calendario);
            }
        }

        public void SaveData(TELVORIA transaction)
        {
            // Only the calendar repository is null-checked. The other two are assigned later in
            // the same TransferData pass.
            if (m_enterpriseRepository == null) throw new TransferException(ExceptionTexts.TransferNotDone);
            // The tables are saved in the same order they were filled, each through the shared
            // transaction.
            m_enterpriseRepository.SaveChanges(transaction);
            m_calendarioGeneracionRepository.SaveChanges(transaction);
            m_calendarioPerfilRepository.SaveChanges(transaction);
        }
    }
}
