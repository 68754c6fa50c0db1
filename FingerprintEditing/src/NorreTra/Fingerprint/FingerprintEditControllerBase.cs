/*
 * Keeps an employee's fingerprint and biometry templates in memory for editing, and gives
 * subclasses shared helpers to store them. The delete methods move matching templates from the
 * working lists to pending-delete lists, which the abstract save methods of a subclass can then
 * use; the add and clear methods act only on the working lists. All writes go through ExecuteSave
 * and ExecuteDelete against a table named per company, either directly or inside a caller's IDB
 * transaction. GetDevices separately reads the company's terminal codes, filtered by the push
 * flag.
 */
using BD;
using CommonData.PushSDK.BioData;
using ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using BrabeTro;

namespace NorreTra.Fingerprint
{
    public abstract class FingerprintEditControllerBase
    {
        /// <summary>
        /// Working set of fingerprint templates; Fingerprints returns this same list, so callers
        /// see and can change it directly.
        /// </summary>
        protected List<FingerprintTemplate> m_templates;
        /// <summary>
        /// Templates taken out by DeleteFingerprint, kept so that a subclass save can remove them
        /// from storage.
        /// </summary>
        protected List<FingerprintTemplate> m_templatesToDelete;
        protected List<BiometryTemplate> m_bioTemplates;
        protected List<BiometryTemplate> m_bioTemplatesToDelete;
        protected readonly string m_tableName;
        protected readonly string m_companyId;
        protected string m_employeeId;

        /// <summary>
        /// Guarda una huella en el sistema mediante la clase FingerPrint
        /// </summary>
        /// <returns>DEVUELVE VERDADERO SI ALL OK</returns>
        public abstract bool SaveFingerprint(string employeeId, IDB transaction);

        public abstract bool SaveBiometry(string employeeId, bool deleteFaces, bool deletePalmveins, IDB transaction);

        public abstract void StartOnlineEnroll(string employeeId, string biokeyVersion, string fingerId);

        public abstract bool LoadEmployeesFingerprints(string employeeId);

        public abstract bool LoadEmployeesBiometries(string employeeId);


        private static string TABLE_NAME = "EMPLEADOS_BIOMETRIAS";

        protected FingerprintEditControllerBase(string companyId)
        {
            m_templates = new List<FingerprintTemplate>();
            m_templatesToDelete = new List<FingerprintTemplate>();
            m_bioTemplates = new List<BiometryTemplate>();
            m_bioTemplatesToDelete = new List<BiometryTemplate>();
            
            // Each company gets its own table: companyId "01" gives "EMPLEADOS_BIOMETRIAS01", the
            // table that ExecuteSave and ExecuteDelete use.
            m_tableName = TABLE_NAME + companyId;
            m_companyId = companyId;
        }

        public List<FingerprintTemplate> Fingerprints { get { return m_templates; } }
        
        public string EmployeeId { get { return m_employeeId; } }

        public void AddFingerprint(string employeeId, string biokeyVersion, int fingerId, string fingerprintTemplate)
        {
            AddFingerprint(new FingerprintTemplate(fingerId, fingerprintTemplate, employeeId, biokeyVersion));
        }

        public void AddFingerprint(FingerprintTemplate fingerprintTemplate)
        {
            m_templates.Add(fingerprintTemplate);
        }

        public void DeleteFingerprint(string employeeId, int biokeyVersion, int fingerId)
        {
            Predicate<FingerprintTemplate> predicato = delegate(FingerprintTemplate x)
            {
                return x.EmployeeId == employeeId && x.FingerId == fingerId && x.BiokeyVersion.ToDouble() == biokeyVersion.ToString().ToDouble();
            };
            // FindAll must run before RemoveAll, because in the other order nothing would be left
            // to copy into the pending-delete list; every duplicate match is moved.
            m_templatesToDelete.AddRange(m_templates.FindAll(predicato));
            m_templates.RemoveAll(predicato);
        }

        public List<string> GetDevices(string companyId, bool pushEnabled)
        {
            // The query is built from the company suffix and the push flag text that ToStringExt
            // produces; only the Codigo column is collected.
            IDB terminales = IDB.Create("SELECT * FROM TERMINALES" + companyId + " WHERE EnablePush='" + pushEnabled.ToStringExt() + "'");
            List<string> list = new List<string>();
            while (terminales.Read())
            {
                list.Add(terminales.GetString("Codigo"));
            }

            terminales.CloseReader();
            // Errors are checked only after reading and closing, so any codes already read are
            // discarded when the exception is thrown.
            if (terminales.HasErrors)
            {
                throw new Exception(IDB.Err.Description);
            }

            return list;
        }

        public void ClearFingerprints()
        {
            // Clears only the working list; templates already queued in m_templatesToDelete stay
            // queued.
            m_templates.Clear();
        }

        public void AddBioTemplate(string employeeId, int tipo, int numero, int indice, int formato, string algoritmo, string cadena, int bajoCoaccion)
        {
            AddBioTemplate(new BiometryTemplate(employeeId, tipo, numero, indice, formato, algoritmo, cadena, bajoCoaccion));
        }

        public void AddBioTemplate(BiometryTemplate biometryTemplate)
        {
            m_bioTemplates.Add(biometryTemplate);
        }

        public void DeleteBioTemplate(string employeeId, params BioDataType[] bioTypes)
        {
            // A null or empty type list returns at once, so nothing is queued for deletion.
            if (bioTypes == null || !bioTypes.Any()) return;
            // Each BioDataType is turned into an int with GetHashCode, and that int is what gets
            // compared with the stored Tipo.
            List<int> bioTypesInt = bioTypes.Select(delegate (BioDataType b) { return b.GetHashCode(); }).ToList();
            Predicate<BiometryTemplate> predicato = delegate (BiometryTemplate x)
            {
                return x.EmployeeId == employeeId && bioTypesInt.Contains(x.Tipo);
            };

            // As with fingerprints, matches are queued first and then removed from the working
            // list.
            m_bioTemplatesToDelete.AddRange(m_bioTemplates.FindAll(predicato));
            m_bioTemplates.RemoveAll(predicato);
        }

        public void ClearBioTemplates()
        {
            // Like ClearFingerprints, this leaves m_bioTemplatesToDelete untouched.
            m_bioTemplates.Clear();
        }

        public bool SaveFingerprint()
        {
            // Passes an empty employee id and no transaction, so the override runs outside any
            // transaction and treats the empty id however it chooses.
            return SaveFingerprint("", null);
        }

        protected bool ExecuteDelete(IDB transaction, string condition)
        {
            bool result;
            // With a null transaction the delete runs directly through the static IDB call;
            // otherwise it runs inside the caller's transaction.
            if (transaction == null)
            {
                result = IDB.Delete(m_tableName, condition);
            }
            else
            {
                result = transaction.TransactionDelete(m_tableName, condition);
            }

            return result;
        }

        protected bool ExecuteSave(IDB transaction, string[] fields, string[] values)
        {
            bool result;
            // Same choice between direct call and transaction as ExecuteDelete; the false flag is
            // passed unchanged to both save variants.
            if (transaction == null)
            {
                result = IDB.Save(m_tableName, fields, values, false);
            }
            else
            {
                result = transaction.TransactionSave(m_tableName, fields, values, false);
            }

            return result;
        }
    }
}
