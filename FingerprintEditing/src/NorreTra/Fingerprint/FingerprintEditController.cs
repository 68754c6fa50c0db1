/*
 * Loads an employee's fingerprints and other biometries into the base class's lists, writes them
 * back inside a caller's transaction, and starts an online enrolment on a terminal. A load comes
 * before a save: it sets m_employeeId, which SaveBiometry falls back on, and the Set...ToDelete
 * methods empty the pending deletions. Each save removes the pending deletions first, then
 * rewrites every held template, and skips all later calls once one of them fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BD;
using BrabeTro;
using CommonData.PushSDK.BioData;
using Communication;
using Communication.DeviceHandlers;

namespace NorreTra.Fingerprint
{
    /// <summary>
    /// The employee form's fingerprints and other biometric templates, kept in the company's
    /// biometries table through <see cref="BiometryDBManager"/> (fingerprints as FP50, the finger
    /// in Numero), and enrolled online on a terminal of the communication manager.
    /// </summary>
    public class FingerprintEditController : FingerprintEditControllerBase
    {
        /// <summary>
        /// Every read and write of the biometries rows goes through this manager, bound to the
        /// company given to the constructor.
        /// </summary>
        private readonly BiometryDBManager m_biometries;
        private readonly CommunicationManagerBase m_commManager;

        public FingerprintEditController(string companyId, CommunicationManagerBase commManager) : base(companyId)
        {
            m_biometries = new BiometryDBManager(companyId);
            m_commManager = commManager;
        }

        public override bool LoadEmployeesFingerprints(string employeeId)
        {
            m_employeeId = employeeId;
            m_templates.Clear();
            // The list is emptied first, so a second load replaces the fingerprints rather than
            // adding to them; a read error gives false.
            return Read(() => m_templates.AddRange(m_biometries.GetBiometries(employeeId, bioTypes: BioDataType.FP50)
                .Select(b => new FingerprintTemplate(b.Numero, b.Cadena, employeeId, b.Algoritmo))));
        }

        public override bool LoadEmployeesBiometries(string employeeId)
        {
            m_employeeId = employeeId;
            m_bioTemplates.Clear();
            // Keeps every biometry whose Tipo differs from FP50's value, so fingerprints live only
            // in m_templates and are not saved twice.
            return Read(() => m_bioTemplates.AddRange(m_biometries.GetBiometries(employeeId)
                .Where(b => b.Tipo != BioDataType.FP50.GetHashCode())));
        }

        /// <summary>Starts the fingerprints' pending deletions afresh (after a load).</summary>
        public bool SetFingerprintsToDelete(string companyId)
        {
            m_templatesToDelete.Clear();
            return true;
        }

        /// <summary>Starts the other biometries' pending deletions afresh (after a load).</summary>
        public bool SetBiometriesToDelete(string companyId)
        {
            m_bioTemplatesToDelete.Clear();
            return true;
        }

        public override bool SaveFingerprint(string employeeId, IDB transaction)
        {
            bool ok = true;
            // The && short-circuits: after the first call that returns false, no further delete or
            // write runs and false is returned.
            foreach (FingerprintTemplate fingerprint in m_templatesToDelete)
                ok = ok && m_biometries.DeleteFingerprint(fingerprint, transaction);
            foreach (FingerprintTemplate fingerprint in m_templates)
                ok = ok && m_biometries.DeleteInsert(Employee(employeeId, fingerprint.EmployeeId), fingerprint, transaction);
            // Pending deletions are forgotten only when every call succeeded, so a retry runs them
            // again.
            if (ok)
                m_templatesToDelete.Clear();
            return ok;
        }

        public override bool SaveBiometry(string employeeId, bool deleteFaces, bool deletePalmveins, IDB transaction)
        {
            // An empty employeeId falls back to the employee last loaded, e.g. Employee("",
            // "0007") gives "0007".
            string employee = Employee(employeeId, m_employeeId);
            // Runs before the deletion loop below; faces of both kinds go together.
            if (deleteFaces)
                DeleteBioTemplate(employee, BioDataType.Face, BioDataType.VisibleLightFace);
            if (deletePalmveins)
                DeleteBioTemplate(employee, BioDataType.PalmVein);

            bool ok = true;
            foreach (BiometryTemplate biometry in m_bioTemplatesToDelete)
                ok = ok && m_biometries.DeleteBiometry(biometry, transaction);
            foreach (BiometryTemplate biometry in m_bioTemplates)
                ok = ok && m_biometries.DeleteInsert(employee, biometry, transaction);
            if (ok)
                m_bioTemplatesToDelete.Clear();
            return ok;
        }

        /// <summary>
        /// Asks the first terminal the program talks to (not a push one) to enroll the finger; the
        /// template it sends back is added to the employee's fingerprints.
        /// </summary>
        public override void StartOnlineEnroll(string employeeId, string biokeyVersion, string fingerId)
        {
            // FirstOrDefault stops at the first code the communication manager has a handler for;
            // with no manager or no such terminal, the method throws before any handler is
            // attached.
            DeviceHandler device = m_commManager == null ? null
                : GetDevices(m_companyId, false).Select(code => m_commManager.GetDevice(code)).FirstOrDefault(handler => handler != null);
            if (device == null)
                throw new InvalidOperationException(NorreTra.Idioma.GeneralTexts.UnknownTerminal);

            // Declared before it is assigned so the handler can name itself and detach on the
            // first template, making one start handle one enrolment event.
            OnEnrollFinger enrolled = null;
            enrolled = (enrollNumber, fingerIndex, template) =>
            {
                device.OnEnrollFinger -= enrolled;
                AddFingerprint(employeeId, biokeyVersion, fingerIndex, template);
            };
            device.OnEnrollFinger += enrolled;
            // fingerId must hold a decimal number for int.Parse.
            device.StartEnroll(employeeId, int.Parse(fingerId));
        }

        private static string Employee(string employeeId, string otherwise)
        {
            return string.IsNullOrEmpty(employeeId) ? otherwise : employeeId;
        }

        /// <summary>Runs a read of BiometryDBManager, whose errors come as exceptions.</summary>
        private static bool Read(Action read)
        {
            // Turns any exception from the read into false, with its message in
            // IDB.Err.Description.
            try
            {
                read();
                return true;
            }
            catch (Exception ex)
            {
                IDB.Err.Description = ex.Message;
                return false;
            }
        }
    }
}
