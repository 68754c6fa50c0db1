/*
 * Edits day-type records, where each record has a code and one of three day types chosen through a
 * radio-button group. The form is a single MDI child reached through GetInstance or Open. Deleting
 * goes from Delete to CanDelete, which asks the user and checks calendar tables for references. It
 * then goes to ExecuteDelete, which removes dependent rows and then the main row inside one
 * transaction, and finally commits or rolls back. The record with code "0" is protected: it cannot
 * be deleted and its day type cannot be changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using BD;
using CodeLengths = CommonData.CodeLenghts.CodeLengths;
using Idioma = ZallaTec.Idioma;

namespace ZallaTec
{
    public partial class frmDayTypes : TelneBex.Forms.StandardFormTemplate
    {
        /// <summary>
        /// Shared instance; ClearInstance disposes it and sets it to null so the next GetInstance
        /// builds a new form.
        /// </summary>
        private static frmDayTypes m_instance;

        private System.ComponentModel.IContainer components;

        public frmDayTypes()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Inicializamos los campos por defecto     
            CodeLength = CodeLengths.DayTypeId;
            // The table name gets the company id as a suffix, the same way as the related tables
            // in ExecuteDelete.
            m_mainTable = "TIPO_DIA" + companyId;
            
            // Maps each DayType value to its radio button so that the group's Value selects and
            // reports the matching button; NewRecord relies on the WorkingDay mapping.
            m_gbWorkingDay.AddRadioButton((int)global::Utils.DayType.WorkingDay, m_rbWorkingDay);
            m_gbWorkingDay.AddRadioButton((int)global::Utils.DayType.Holiday, m_rbHoliday);
            m_gbWorkingDay.AddRadioButton((int)global::Utils.DayType.Conditional, m_rbConditional);
        }

        #region Funciones Públicas

        public static frmDayTypes GetInstance()
        {
            if (m_instance == null) m_instance = new frmDayTypes();
            return m_instance;
        }

        public static void Open(Form form)
        {
            // GetInstance makes sure m_instance is set before the following lines use the field
            // directly.
            GetInstance().MdiParent = form;
            m_instance.Show();
            m_instance.Activate();
            // Restores the window if it was minimized or maximized.
            m_instance.WindowState = FormWindowState.Normal;
        }

        #endregion

        #region Funciones Sobreescritas

        protected override void ClearInstance()
        {
            m_instance.Dispose();
            m_instance = null;
        }

        /// <summary>
        /// Only delegates to the base implementation.
        /// </summary>
        protected override void LoadData(IDB dr, bool clearScreen)
        {
            base.LoadData(dr, clearScreen);
        }

        protected override void EnableControlsAfterRead()
        {
            m_cmdAccept.Enabled = true;
            // For code "0", Delete is disabled and the day type is locked; CanDelete also refuses
            // that code.
            m_cmdDelete.Enabled = code != "0";
            m_cmdSave.Enabled = true;
            m_cmdCancel.Enabled = true;
            m_gbWorkingDay.Enabled = (code != "0");
        }

        protected override void NewRecord(bool cleanAll)
        {
            base.NewRecord(cleanAll);
            // New records start as working days.
            m_gbWorkingDay.Value = (int)global::Utils.DayType.WorkingDay;
        }

        protected override void Delete()
        {
            // An unsaved new record has nothing to delete; the wait cursor is still reset at the
            // end.
            if (!newRecord)
            {
                this.UseWaitCursor = true;
                bool result = true;

                if (CanDelete())
                {
                    IDB transaction = IDB.Create();
                    result = ExecuteDelete(transaction);

                    // Commits only when every delete succeeded; a failed delete or a failed commit
                    // both lead to a rollback.
                    if (result) result = transaction.CommitTransaction();
                    if (!result) transaction.RollbackTransaction();

                    // The screen is cleared whether or not deletion worked; the list is reloaded
                    // only on success, otherwise the database error description is shown.
                    NewRecord(true);

                    if (result) LoadListview();
                    else MessageBox.Show(BD.IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            this.UseWaitCursor = false;
        }

        protected override bool ExecuteDelete(IDB transaction)
        {
            bool result;
            // Doubles single quotes so the code can sit inside an SQL literal, e.g. A'B becomes
            // A''B; a null code stays null.
            string safeCode = code == null ? code : code.Replace("'", "''");
            // CIERRE refers to the day type through TipoDia and the other tables through
            // IdTipoDia, so the condition is replaced after the first delete.
            string condition = "TipoDia='" + safeCode + "'";

            // Two matching chains: one through the transaction when one is given, the other as
            // direct deletes. Each step runs only if the previous one succeeded, so the first
            // failure stops the chain, and dependent rows go before the main row.
            if (transaction != null)
            {
                result = transaction.TransactionDelete("CIERRE" + companyId, condition);
                condition = "IdTipoDia='" + safeCode + "'";

                if (result) result = transaction.TransactionDelete("HORARIO_COSTES" + companyId, condition);
                if (result) result = transaction.TransactionDelete("PERF_INC_LIM" + companyId, condition);
                if (result) result = transaction.TransactionDelete("PERFILES_COSTES" + companyId, condition);
                if (result) result = transaction.TransactionDelete("PERFILES_E_S" + companyId, condition);
                if (result) result = transaction.TransactionDelete("PERFILES_FORZAR_ACCESO" + companyId, condition);
                if (result) result = transaction.TransactionDelete("PERFILES_INCIDENCIAS" + companyId, condition);
                if (result) result = transaction.TransactionDelete("PERFILES_INTERRUPCIONES" + companyId, condition);
                if (result) result = transaction.TransactionDelete("PERFILES_SIN_ACCESO" + companyId, condition);
                if (result) result = transaction.TransactionDelete(m_mainTable, "Codigo = '" + safeCode + "'");
            }
            else
            {
                result = IDB.Delete("CIERRE" + companyId, condition);
                condition = "IdTipoDia='" + safeCode + "'";

                if (result) result = IDB.Delete("HORARIO_COSTES" + companyId, condition);
                if (result) result = IDB.Delete("PERF_INC_LIM" + companyId, condition);
                if (result) result = IDB.Delete("PERFILES_COSTES" + companyId, condition);
                if (result) result = IDB.Delete("PERFILES_E_S" + companyId, condition);
                if (result) result = IDB.Delete("PERFILES_FORZAR_ACCESO" + companyId, condition);
                if (result) result = IDB.Delete("PERFILES_INCIDENCIAS" + companyId, condition);
                if (result) result = IDB.Delete("PERFILES_INTERRUPCIONES" + companyId, condition);
                if (result) result = IDB.Delete("PERFILES_SIN_ACCESO" + companyId, condition);
                if (result) result = IDB.Delete(m_mainTable, "Codigo = '" + safeCode + "'");
            }

            return result;
        }

        protected override bool CanDelete()
        {
            // The protected record is refused without asking the user.
            if (code == "0") return false;

            // Comprobar si se puede borrar el registro
            bool result = false;
            DialogResult question = MessageBox.Show(LiteControls.Idioma.GeneralTexts.DeleteCurrentRecord, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (question == DialogResult.Yes)
            {
                try
                {
                    // Deletion is allowed only when the user confirms and no calendar refers to
                    // the code; a database error during the check is shown and deletion is
                    // refused.
                    if (!CheckForCalendarsUsingTypeDay()) result = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return result;
        }

        private bool CheckForCalendarsUsingTypeDay()
        {
            List<string> calendars = new List<string>();
            TelneBex.Database.DbManagerSelector managerSelector = new TelneBex.Database.DbManagerSelector();
            // Only calendar-group tables that have a non-obsolete IdTipoDia column are queried.
            List<DbTable> dbTables = new List<DbTable>(frmMain.GetInstance().DbManager.GetTablesByGroup(DbGroup.Calendars));

            for (int i = 0; i < dbTables.Count; i++)
            {
                if (dbTables[i].Columns.FindIndex(x => string.Compare(x.Name, "IdTipoDia") == 0 && x.IsObsolete == false) >= 0)
                {
                    // The same list is passed by ref and returned, so codes collect across tables.
                    calendars = GetCalendarCodesWithTypeDay(dbTables[i].TableName, ref calendars);
                }
            }

            bool res = false;
            string message = string.Empty;
            // When any calendar uses this day type, each calendar code is listed on its own line
            // under the heading text, and true is returned to block deletion.
            if (calendars.Count > 0)
            {
                res = true;
                message = Idioma.Miscelanea.CalendarContainsTypeDays;
                foreach (string calendar in calendars)
                {
                    message = string.Format("{0}\n{1}", message, calendar);
                }

                MessageBox.Show(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return res;
        }

        private List<string> GetCalendarCodesWithTypeDay(string table, ref List<string> calendars)
        {
            string safeCode = code == null ? code : code.Replace("'", "''");
            // The company id is appended here, so the table argument is the base name.
            IDB transaction = IDB.Create(string.Format("SELECT IdCalendario FROM {0}{1} WHERE IdTipoDia='{2}'", table, companyId, safeCode));
            while (transaction.Read())
            {
                string calendarID = transaction.GetString("IdCalendario");
                // Duplicates are skipped, so calendar C1 found in two tables is listed once.
                if (!calendars.Contains(calendarID))
                {
                    calendars.Add(transaction.GetString("IdCalendario"));
                }
            }
            transaction.CloseReader();
            // The reader is closed before the error check; the exception is caught in CanDelete.
            if (transaction.HasErrors) throw new Exception(IDB.Err.Description);

            return calendars;
        }

        #endregion
        
        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
