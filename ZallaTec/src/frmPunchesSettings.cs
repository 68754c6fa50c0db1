/*
 * Edits a company's punch, device, employee and photo-period settings in one shared form instance,
 * shown either modally or as an MDI child. The constructor loads the stored settings into the
 * Designer controls, or stores the Designer defaults when none are found. It then applies the
 * user's privilege and hides the Enterprise-only controls for other software types. Saving gathers
 * every control value into one set of named string entries and stores it through the main window's
 * database manager. The password-length check box runs a prompt sequence that can undo its own
 * change, using m_start and m_dialog to ignore the events it raises itself.
 */
using System;
using System.Windows.Forms;
using DrasaNix;
using Database.Enterprise.Company;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using CommonData.Class;
using CommonData.Punches;
using Database.Enterprise.Punches;
using NorreTra.Idioma;
using ZallaTec.Idioma;
using LiteControls.Forms;
using BD;


namespace ZallaTec
{
    public partial class frmPunchesSettings : NakedInputForm
    {
        /// <summary>
        /// Cleared either by the handler when it swallows a load-time event, or by the constructor
        /// after LoadData, so at most one event is swallowed.
        /// </summary>
        private bool m_start;
        /// <summary>
        /// Set just before the handler changes m_chkPassLength itself, so the CheckedChanged raised
        /// by that change is used up and cleared without prompting again.
        /// </summary>
        private bool m_dialog;

        /// <summary>
        /// Objeto que genera la única instancia de la clase.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        static private frmPunchesSettings m_instance;
        /// <summary>
        /// Muestra un solo objeto de la clase, y evita que se puedan crear varios
        /// </summary>
        public static void Open() 
        {
            // Reuses the existing instance if there is one; ShowDialog blocks until the form
            // closes.
            frmPunchesSettings.CreateInstance();
            m_instance.ShowDialog();
        }
        public static void Open(Form parent)
        {
            // GetInstance creates the form if needed; resetting WindowState restores a minimized
            // instance before it is re-parented and brought to the front.
            GetInstance().WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        /// <summary>
        /// Delega en la función estática la creación de la instancia
        /// </summary>
        private static void CreateInstance()
        {
            // The constructor runs LoadData, so the database is read only when a new instance is
            // built: the first time, and again after ClearInstance has reset this field.
            if (m_instance == null)
            {
                m_instance = new frmPunchesSettings();
            }
        }

        /// <summary>
        /// Gets the single instance of the punches settings window.
        /// </summary>
        ///<returns>La instancia única del objeto</returns>
        public static frmPunchesSettings GetInstance()
        {
            CreateInstance();
            return m_instance;
        }
        protected override  void ClearInstance()
        {
            // Dropping the reference makes the next Open or GetInstance build a new form, which
            // reloads the settings from the database.
            m_instance = null;
        }
        #region Constructores
        /// <summary>
        /// Runs while the Designer defaults are still set, so settings read from the database
        /// overwrite them. m_start is set before LoadData so that a CheckedChanged raised by
        /// loading m_chkPassLength is swallowed instead of showing the password prompts during
        /// construction.
        /// </summary>
        public frmPunchesSettings()
        {
            InitializeComponent();
            m_start = true;
            LoadData();
            SetUserPrivileges();
            m_start = false;
            m_dialog = false;
            ShowOrHideControls();
        }

        private void ShowOrHideControls()
        {
            // Outside the Enterprise software type, the five Enterprise-only check boxes are
            // hidden and the photos tab is removed. Save still writes their values.
            var enterprise = Template.m_softwareType == Shared.Common.SoftwareType.Enterprise;
            m_chkRoundIncidentChecks.Visible = enterprise;
            m_chkRoundUpManualPunches.Visible = enterprise;
            m_chkCloseEndOfSession.Visible = enterprise;
            m_chkApplyCalendar.Visible = enterprise;
            m_chkApplyProfile.Visible = enterprise;
            if (!enterprise)
                m_tcGeneralSettings.TabPages.Remove(m_tpPhotos);
        }
        #endregion
        #region Métodos

        /// <summary>
        /// Habilita el botón de aceptar según el privilegio de configuración del usuario
        /// </summary>
        public void SetUserPrivileges()
        {
            // A root user skips the check, so Accept keeps the state the Designer gave it; any
            // other user can accept only with ReadWrite configuration access.
            if (!UserInfo.Root)
            {
                m_cmdAccept.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.ReadWrite;
            }
        }

        /// <summary>
        /// Guarda la configuración
        /// </summary>
        public void Save()
        {
            Save(false);
        }

        /// <summary>
        /// Guarda la configuración
        /// </summary>
        /// <param name="newRow">Indica si la configuración es nueva o se sobreescribe</param>
        public void Save(bool newRow)
        {
            UseWaitCursor = true;
            // Each entry pairs a stored key with a control's value as a string: numeric values via
            // ToString, check boxes via ToStringExt, and the period and biokey fields via Text or
            // SelectedKey. The F controls map to the BFF keys and the B controls to the BFB keys.
            // With the Designer defaults, the first three entries are TiempoMinimo "60",
            // TiempoMaximo "16" and TiempoMinimoIncidencia "3".
            CompanyConfiguration companyConfiguration = CompanyConfiguration.Create(
                frmMain.GetInstance().DbManager.GetTable<PunchesSettings>().CompanyField,
                Template.companyId,
                BaseConfiguration.Create("TiempoMinimo", m_udMinTime.Value.ToString()),
                BaseConfiguration.Create("TiempoMaximo", m_udMaxTime.Value.ToString()),
                BaseConfiguration.Create("TiempoMinimoIncidencia", m_udEventMinTime.Value.ToString()),
                BaseConfiguration.Create("RedondearIncidencia", m_chkRoundIncidentChecks.Checked.ToStringExt()),
                BaseConfiguration.Create("BorrarFichajes", m_chkDeleteChecks.Checked.ToStringExt()),
                BaseConfiguration.Create("SobreescribirCierre", m_chkOverwriteClosure.Checked.ToStringExt()),
                BaseConfiguration.Create("CierreAutomatico", m_chkAutomaticClosure.Checked.ToStringExt()),
                BaseConfiguration.Create("CierreFinSesion", m_chkCloseEndOfSession.Checked.ToStringExt()),
                BaseConfiguration.Create("SobreescribirHuellas", m_chkOverwriteFingerprints.Checked.ToStringExt()),
                BaseConfiguration.Create("AplicarPerfil", m_chkApplyProfile.Checked.ToStringExt()),
                BaseConfiguration.Create("AplicarCalendario", m_chkApplyCalendar.Checked.ToStringExt()),
                BaseConfiguration.Create("LongitudPasswords", m_chkPassLength.Checked.ToStringExt()),
                BaseConfiguration.Create("NumeroPeriodoBFF", m_tbPeriodF.Text),
                BaseConfiguration.Create("PeriodoBFF", m_cmbPeriodF.SelectedKey),
                BaseConfiguration.Create("NumeroPeriodoBFB", m_tbPeriodB.Text),
                BaseConfiguration.Create("PeriodoBFB", m_cmbPeriodB.SelectedKey),
                BaseConfiguration.Create("Defaultbiokey", m_cmbDefaultBiokey.SelectedKey),
                BaseConfiguration.Create("RedondearManual", m_chkRoundUpManualPunches.Checked.ToStringExt()));

            // On failure the text comes from IDB.Err. Either way a message box is shown, also when
            // LoadData calls Save(true) during construction.
            if (!frmMain.GetInstance().DbManager.SaveConfiguration<PunchesSettings>(companyConfiguration))
                MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show(LiteControls.Idioma.GeneralTexts.ConfigurationSaved, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

            UseWaitCursor = false;
        }

        /// <summary>
        /// Carga los valores de la configuración de la BD
        /// </summary>
        private void LoadData()
        {
            PunchesSettingsInfo punchesSettingsInfo = PunchesSettingsInfoProvider.Create(Template.companyId, frmMain.GetInstance().DbManager);

            // When nothing is stored, the else branch writes the current Designer defaults as the
            // company's settings.
            if (punchesSettingsInfo != null)
            {
                // The Designer limits these three controls to the ranges 1–36, 1–6000 and 0–20.
                m_udMaxTime.Value = punchesSettingsInfo.MaxTime;
                m_udMinTime.Value = punchesSettingsInfo.MinTime;
                m_udEventMinTime.Value = punchesSettingsInfo.EventMinTime;
                m_chkRoundIncidentChecks.Checked = punchesSettingsInfo.RoundEvents;
                m_chkDeleteChecks.Checked = punchesSettingsInfo.DeleteAfterDownload;
                m_chkOverwriteClosure.Checked = punchesSettingsInfo.OverwriteClosure == ClosureOverwrite.Yes;
                m_chkAutomaticClosure.Checked = punchesSettingsInfo.AutomaticClosure;
                m_chkCloseEndOfSession.Checked = punchesSettingsInfo.CloseWithEndOfSession;
                m_chkOverwriteFingerprints.Checked = punchesSettingsInfo.OvewriteTemplates;
                m_chkApplyProfile.Checked = punchesSettingsInfo.ApplyProfile;
                m_chkApplyCalendar.Checked = punchesSettingsInfo.ApplyCalendar;
                // This can raise CheckedChanged, which m_start swallows so that no prompt appears.
                m_chkPassLength.Checked = punchesSettingsInfo.PasswordLenght;
                m_tbPeriodF.Text = punchesSettingsInfo.PeriodBFFNumber;
                // SelectItem picks an entry by key. The period combos carry keys "0", "1" and "2",
                // and the biokey combo carries "9" and "10".
                m_cmbPeriodF.SelectItem(punchesSettingsInfo.PeriodBFF);
                m_tbPeriodB.Text = punchesSettingsInfo.PeriodBFBNumber;
                m_cmbPeriodB.SelectItem(punchesSettingsInfo.PeriodBFB);
                m_cmbDefaultBiokey.SelectItem(punchesSettingsInfo.DefaultBioKey);
                m_chkRoundUpManualPunches.Checked = punchesSettingsInfo.ManualRounding;
            }
            else
                Save(true);
        }

        /// <summary>
        /// Reads the Password column of the company's EMPLEADOS table and stops at the first value
        /// longer than 5 characters. For example, the rows "1234" then "123456" give true at the
        /// second row, and an empty table gives false.
        /// </summary>
        private bool HasEigthDigitsPass()
        {
            bool hasFewDigits = true;
            IDB IDB = IDB.Create(string.Format("SELECT Password FROM EMPLEADOS{0}", Template.companyId));
            while (hasFewDigits && IDB.Read())
            {
                if (IDB.GetString("Password").Length > 5)
                    hasFewDigits = false;
            }

            // The reader is closed whether the loop stopped early or read every row.
            IDB.CloseReader();
            return !hasFewDigits;
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Accept saves without closing the form here.
        /// </summary>
        public override void AcceptMethod()
        {
            Save();
        }

        public override void CancelMethod()
        {
            Close();
        }

        /// <summary>
        /// Checking the box asks for confirmation, and a No unchecks it again. Unchecking is
        /// refused with a warning while any stored password is longer than 5 characters. For
        /// example, unchecking with a 6-character password stored shows the warning, sets m_dialog
        /// and checks the box again; the nested event then only clears m_dialog.
        /// </summary>
        private void m_chkPassLength_CheckedChanged(object sender, EventArgs e)
        {
            if (m_start)
                m_start = false;
            else
            {
                if (m_dialog)
                    m_dialog = false;
                else if (m_chkPassLength.Checked)
                {
                    if (!m_dialog && MessageBox.Show(Miscelanea.PasswordWarning, Miscelanea.Warning,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        //Si debe mostrar cambio a 8, pero le da a no, no debe mostrar la segunda pregunta
                        m_dialog = true;
                        // Setting Checked here re-enters this handler at once. Because m_dialog is
                        // set first, that nested call does nothing but clear it.
                        m_chkPassLength.Checked = false;
                    }
                }
                else if (!m_dialog && HasEigthDigitsPass())
                {
                    // Only a warning with an OK button is shown, so the user has no choice: the
                    // box is forced back on.
                    MessageBox.Show(Miscelanea.PasswordWarningSmall, Miscelanea.Warning,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    m_dialog = true;
                    m_chkPassLength.Checked = true;
                }
            }
        }

        #endregion


    }

}
