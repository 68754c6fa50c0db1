/*
 * Handles company selection, the privilege-driven menu state, the start of terminal communications
 * and the main window's MDI plumbing. Choosing a company sets the company id in several static
 * holders, writes it into the connection settings file and then checks the database version.
 * Either the managers start at once, or an update runs and dbManager_UpdateDatabaseFinished starts
 * them when it ends. Communication work goes through background worker handlers that dispatch on
 * the argument's type and can pass a tag back through the result to set the completion flag. Event
 * handlers route UI changes through Invoke, and the MdiClient captured in OnControlAdded is what
 * PaintBackground draws on.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;

using BD;
using DB.Clases;
using Communication;
using Communication.DeviceClasses;
using DrasaNix;
using Utility.UserSettings;
using TelneBex;
using NorreTra;
using NorreTra.Communication;
using NorreTra.Databases;
using Utils;
using Licences;

using ZallaTec.Idioma;
using ZallaTec.Properties;
using ZallaTec.Clases;
using ZallaTec.Formularios.Reports;
using System.Text;
using ZallaTec.ADFSMSAL;
using ZallaTec.Formularios;
using TelneBex.Communication;
using MivaNor;

namespace ZallaTec
{
    public partial class frmMain : EnterpriseTemplate
    {
        #region Métodos Privados

        /// <summary>
        /// Applies the company chosen in m_cmbCompanies. Settings missing from the configuration
        /// come back null through the ?. operators, so the description and labels can be null. The
        /// company id goes into IDB, Functions, ZallaTecFunctions and Template before the
        /// EmployeeManager is built from Template.companyId, so that manager sees the new company.
        /// </summary>
        private void SelectCompany()
        {
            bool bStart = true;
            CommonData.Class.CompanyConfiguration cfg = m_manager.GetCompanyConfiguration(m_cmbCompanies.SelectedKey, null);
            string sDescription = cfg["Descripcion", "Valor"]?.ToString();
            string sDepartLabel = cfg["EtiquetaUbicacion", "Valor"]?.ToString();
            string sCenterLabel = cfg["EtiquetaCentro", "Valor"]?.ToString();
            string sVersion = cfg["UltimaVersion", "Valor"]?.ToString();

            //-- Update global values
            IDB.CompanyId = m_cmbCompanies.Text;
            Functions.CompanyId = m_cmbCompanies.Text;
            ZallaTecFunctions.CompanyId = m_cmbCompanies.Text;
            Template.companyId = m_cmbCompanies.Text;
            m_empMngr = new Utils.EmployeeManager(Template.companyId);
            // Correct punches makes its punch manager anew, for this company, when next opened.
            frmPunchesFix.CheckManager = null;

            Template.companyDescription = sDescription;
            m_lblDescription.Text = sDescription;
            Template.departmentLabel = sDepartLabel;
            Template.centerLabel = sCenterLabel;

            // The file is made read-only and hidden at the end of this method, so the attributes
            // left by an earlier selection are reset to Normal before the key is written. The
            // existence check skips this when the file is not there yet.
            if (System.IO.File.Exists(ConnectionSettings.ConnectionSettingsFilePath)) 
                System.IO.File.SetAttributes(ConnectionSettings.ConnectionSettingsFilePath, System.IO.FileAttributes.Normal);
            
            IniFiles.WriteKey(ConnectionSettings.ConnectionSettingsFilePath, "Empresa", "Codigo", m_cmbCompanies.Text, false);

            System.IO.File.SetAttributes(ConnectionSettings.ConnectionSettingsFilePath, System.IO.FileAttributes.ReadOnly | System.IO.FileAttributes.Hidden);
            m_mnuSettingsCenters.Text = Template.centerLabel;
            m_mnuSettingsDepartments.Text = Template.departmentLabel;

            // When an update is needed, CheckDatabaseVersion returns false and bStart stays true,
            // because StartManagers is called later by dbManager_UpdateDatabaseFinished. Otherwise
            // the managers start here, and a false result shows the database error.
            if (CheckDatabaseVersion(Template.companyId, sVersion))
                bStart = StartManagers();

            if (!bStart)
                MessageBox.Show(IDB.Err.Description, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Returns true when the stored version needs no update. If the selector's current version
        /// is above the stored one, it shows the progress bar, disables the whole form, hooks the
        /// progress and finished events, calls UpdateVersion and returns false. The form stays
        /// disabled until the finished handler enables it again.
        /// </summary>
        private bool CheckDatabaseVersion(string companyId, string currentVersion)
        {
            double dVersion;
            bool isUpdated = true;

            if (!double.TryParse(currentVersion, out dVersion))
                dVersion = 1d;

            dVersion = Conversor.StringToDouble(currentVersion);

            if (m_manager.VersionUpperThan(VersionableExtensions.CurrentVersionSelector, dVersion, false))
            {
                m_lblCurrentAction.Text = Miscelanea.StartingDBUpdate;
                m_pbProgress.Visible = true;
                Enabled = false;

                // Hooked before UpdateVersion is called, so neither progress reports nor the
                // finish can be raised before a handler is attached.
                m_manager.UpdateDatabaseFinished += dbManager_UpdateDatabaseFinished;
                m_manager.UpdateDatabaseProgress += dbManager_UpdateDatabaseProgress;
                m_manager.UpdateVersion(companyId, dVersion);

                Thread.Sleep(200);

                isUpdated = false;
            }

            return isUpdated;
        }

        //-- Auxiliar method to disable functionality
        public void ChangeMenu()
        {
            // Each command or menu item is enabled by its own privilege check, and UserInfo.Root
            // enables the items that include it. A parent menu is enabled when any privilege
            // behind its items is held, so a user with only CanSeeCommunicationsGetChecks still
            // reaches the Terminals and Communications menus.
            m_cmdEmployees.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege != AccessPrivilege.None || UserInfo.Root;
            m_mnuRelocateEmployees.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Modify || UserInfo.Root;
            m_cmdWorkdays.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege != AccessPrivilege.None || UserInfo.Root;

            m_cmdTerminal.Enabled = Privileges.ActivePrivileges.TerminalsPrivilege != AccessPrivilege.None || UserInfo.Root;
            m_cmdDownloadPunches.Enabled = Privileges.ActivePrivileges.CanSeeCommunicationsGetChecks || UserInfo.Root;
            m_cmdPunches.Enabled = Privileges.ActivePrivileges.CanSeeChecksMaintenance || UserInfo.Root;
            m_cmdClosure.Enabled = Privileges.ActivePrivileges.CanSeeChecksProcess || UserInfo.Root;

            m_cmdEvents.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege != AccessPrivilege.None || UserInfo.Root;
            m_cmdPayroll.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege != AccessPrivilege.None || UserInfo.Root;

            // m_cmdUsers is hidden, not just disabled, for users who are not root.
            m_cmdUsers.Visible = UserInfo.Root;
            m_mnuCompanies.Enabled = UserInfo.Root;

            m_mnuStaffManagement.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege != AccessPrivilege.None || UserInfo.Root;
            m_mnuTerminals.Enabled = Privileges.ActivePrivileges.TerminalsPrivilege != AccessPrivilege.None || Privileges.ActivePrivileges.CanSeeCommunicationsMaintenance || Privileges.ActivePrivileges.CanSeeCommunicationsGetChecks || UserInfo.Root;
            m_mnuTerminalManagement.Enabled = Privileges.ActivePrivileges.TerminalsPrivilege != AccessPrivilege.None || UserInfo.Root;
            m_mnuTerminalToCommunicate.Enabled = Privileges.ActivePrivileges.CanSeeCommunicationsMaintenance || Privileges.ActivePrivileges.CanSeeCommunicationsGetChecks || UserInfo.Root;
            m_mnuFunctionKeys.Enabled = Privileges.ActivePrivileges.TerminalsPrivilege != AccessPrivilege.None || UserInfo.Root;
            m_mnuDeviceStatus.Enabled = Privileges.ActivePrivileges.TerminalsPrivilege != AccessPrivilege.None || UserInfo.Root;
            m_mnuOpenDoor.Enabled = Privileges.ActivePrivileges.TerminalsPrivilege != AccessPrivilege.None || UserInfo.Root;

            m_mnuCommunications.Enabled = Privileges.ActivePrivileges.CanSeeCommunicationsGetChecks || Privileges.ActivePrivileges.CanSeeCommunicationsDayChecks || Privileges.ActivePrivileges.CanSeeCommunicationsMaintenance || UserInfo.Root;
            m_mnuCommunicationsDownload.Enabled = Privileges.ActivePrivileges.CanSeeCommunicationsGetChecks || UserInfo.Root;
            m_mnuCommunicationsSetDateTime.Enabled = Privileges.ActivePrivileges.CanSeeCommunicationsMaintenance || UserInfo.Root;
            m_mnuCommunicationsLoadEmployees.Enabled = Privileges.ActivePrivileges.CanSeeCommunicationsMaintenance || UserInfo.Root;
            m_mnuCommunicationsDeleteEmployees.Enabled = Privileges.ActivePrivileges.CanSeeCommunicationsMaintenance || UserInfo.Root;
            m_mnuCommunicationsLoadAccessSettings.Enabled = Privileges.ActivePrivileges.CanSeeCommunicationsMaintenance || UserInfo.Root;
            m_mnuDeleteAccessSettings.Enabled = Privileges.ActivePrivileges.CanSeeCommunicationsMaintenance || UserInfo.Root;
            m_mnuLoadBellSchedule.Enabled = Privileges.ActivePrivileges.CanSeeCommunicationsMaintenance || UserInfo.Root;
            m_mnuLoadEvents.Enabled = Privileges.ActivePrivileges.CanSeeCommunicationsMaintenance || UserInfo.Root;
            m_mnuDeleteEvents.Enabled = Privileges.ActivePrivileges.CanSeeCommunicationsMaintenance || UserInfo.Root;
            m_mnuReportDayPunches.Enabled = Privileges.ActivePrivileges.CanSeeCommunicationsDayChecks || UserInfo.Root;
            m_mnuDeviceManagement.Enabled = Privileges.ActivePrivileges.CanSeeCommunicationsMaintenance || UserInfo.Root;
            m_mnuCommunicationsImportChecksFromUSB.Enabled = Privileges.ActivePrivileges.CanSeeCommunicationsGetChecks || UserInfo.Root;
            m_mnuCommunicationsImportCOPFiles.Enabled = Privileges.ActivePrivileges.CanSeeCommunicationsGetChecks || UserInfo.Root;

            m_mnuPunches.Enabled = Privileges.ActivePrivileges.CanSeeChecksMaintenance || Privileges.ActivePrivileges.CanSeeReportsChecks || UserInfo.Root;
            m_mnuPunchesManagement.Enabled = Privileges.ActivePrivileges.CanSeeChecksMaintenance || UserInfo.Root;
            // Copies the state set on the line above, so this line must stay after it.
            m_mnuPunchCorrection.Enabled = m_mnuPunchesManagement.Enabled;
            m_mnuPunchesClosure.Enabled = Privileges.ActivePrivileges.CanSeeChecksProcess || UserInfo.Root;
            m_mnuPunchesRollbackClosure.Enabled = Privileges.ActivePrivileges.CanSeeChecksProcess || UserInfo.Root;

            m_mnuReports.Enabled = Privileges.ActivePrivileges.CanSeeReportsMaster || Privileges.ActivePrivileges.CanSeeReportsChecks || Privileges.ActivePrivileges.CanSeeReportsLog || Privileges.ActivePrivileges.CanSeeReportsTimeCost || Privileges.ActivePrivileges.CanSeeCommunicationsDayChecks || UserInfo.Root;
            m_mnuReportsChangeLog.Enabled = Privileges.ActivePrivileges.CanSeeReportsLog || UserInfo.Root;
            m_mnuReportsMaster.Enabled = Privileges.ActivePrivileges.CanSeeReportsMaster || UserInfo.Root;
            m_mnuReportsPunches.Enabled = Privileges.ActivePrivileges.CanSeeReportsChecks || UserInfo.Root;
            m_mnuReportsAccrualsPayroll.Enabled = Privileges.ActivePrivileges.CanSeeReportsTimeCost || UserInfo.Root;

            m_mnuSettings.Enabled = Privileges.ActivePrivileges.CanSeeBackupMake || Privileges.ActivePrivileges.CanSeeBackupRestore || Privileges.ActivePrivileges.ConfigurationPrivilege != AccessPrivilege.None || UserInfo.Root;
            m_mnuSettingsDepartments.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege != AccessPrivilege.None || UserInfo.Root;
            m_mnuSettingsCenters.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege != AccessPrivilege.None || UserInfo.Root;
            m_mnuSettingsEvents.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege != AccessPrivilege.None || UserInfo.Root;
            m_mnuSettingsAccruals.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege != AccessPrivilege.None || UserInfo.Root;
            m_mnuSettingsBreaks.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege != AccessPrivilege.None || UserInfo.Root;
            m_mnuSettingsPunches.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege != AccessPrivilege.None || UserInfo.Root;
            m_mnuSettingsDayTypes.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege != AccessPrivilege.None || UserInfo.Root;
            m_mnuSettingsPayroll.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege != AccessPrivilege.None || UserInfo.Root;
            m_mnuSettingsBackup.Enabled = Privileges.ActivePrivileges.CanSeeBackupMake || Privileges.ActivePrivileges.CanSeeBackupRestore || UserInfo.Root;

            m_mnuAntipanic.Enabled = Privileges.ActivePrivileges.CanSeeCommunicationsDayChecks;
            
            m_mnuRestoreBackup.Enabled = Privileges.ActivePrivileges.CanSeeBackupRestore || UserInfo.Root;
            m_mnuReportFormulasManagement.Enabled = Privileges.ActivePrivileges.CanSeeReportFormulas || UserInfo.Root;
            m_mnuReportFormulasVisibility.Enabled = Privileges.ActivePrivileges.CanSeeReportFormulas || UserInfo.Root;            
        }

        private void SetLocation()
        {
            // Fills the primary screen's working area. An edge at 0 is pushed out to -2, and the
            // size grows by 2 in width and 1 in height. For a 1920x1040 area at the origin the
            // form gets location (-2, -2) and size 1922x1041. An edge that does not start at 0
            // keeps its real coordinate.
            Point p;
            Size maximumSize;
            int Y;
            int X;

            if (Screen.PrimaryScreen.WorkingArea.Top == 0)
                Y = -2;
            else
                Y = Screen.PrimaryScreen.WorkingArea.Top;

            if (Screen.PrimaryScreen.WorkingArea.Left == 0)
                X = -2;
            else
                X = Screen.PrimaryScreen.WorkingArea.Left;

            p = new Point(X, Y);
            maximumSize = Screen.PrimaryScreen.WorkingArea.Size;
            maximumSize.Width += 2;
            maximumSize.Height += 1;
            Size = maximumSize;
            Location = p;
        }

        /// <summary>
        /// Builds one SendEventsAndAccessRules command for each terminal marked Communicate for
        /// this company and user, and hands the whole list to LaunchCommunications. The global list
        /// of device incidences is read once here and is the starting point for every terminal.
        /// </summary>
        private void EventsMagmanement()
        {
            var alerts = new List<DeviceCommands>();
            var dr = IDB.Create();
            var incidents = new List<EventDeviceInfo>();

            dr = ComboManager.GetReader(ComboItems.DeviceIncidencesGlobal);

            while (dr.Read())
            {
                EventDeviceInfo info = new EventDeviceInfo();

                info.Code = dr.GetString("Codigo");
                info.Description = dr.GetString("Descripcion");
                incidents.Add(info);
            }

            dr.CloseReader();

            foreach (string deviceId in Program.commManager.GetAllDeviceId())
            {
                if (DevicesToCommunicate.GetTerminalToCommunicate(Template.companyId, UserInfo.User, deviceId) == DeviceSelection.Communicate)
                    alerts.Add(CreateEventListByDevice(deviceId, incidents));
            }

            LaunchCommunications(alerts);
        }

        /// <summary>
        /// Starts from a copy of the global list, so the shared list is never changed, and drops
        /// every incident whose code appears for this terminal in the company's TERM_INC_PERMI
        /// table. With global codes A, B and C and rows B and C for the terminal, the command
        /// carries only A. Single quotes in the id are doubled so the id stays inside the SQL
        /// literal.
        /// </summary>
        private DeviceCommands CreateEventListByDevice(string deviceId, List<EventDeviceInfo> incidents)
        {
            var dr = IDB.Create();
            var incidentsByDevice = new List<EventDeviceInfo>(incidents);
            dr.Query($"SELECT IdIncidencia FROM TERM_INC_PERMI{Template.companyId} WHERE IdTerminal = '{deviceId?.Replace("'", "''")}'");

            // FindAll runs at once for each row, so the lambda reads IdIncidencia of the current
            // row. Each pass rebuilds the list without that code, and a code not in the list
            // changes nothing.
            while (dr.Read())
                incidentsByDevice = incidentsByDevice.FindAll(x => x.Code != dr.GetString("IdIncidencia"));
            dr.CloseReader();

            // Declared without new, so each of its fields is assigned below before it is returned.
            DeviceCommands cmd;

            cmd.Order = Orders.SendEventsAndAccessRules;
            cmd.Data = incidentsByDevice;
            cmd.Terminals = new List<string>();
            cmd.Terminals.Add(deviceId);

            return cmd;
        }

        private void m_mnuObveroHolidayImport_Click(object sender, EventArgs e)
        {
            frmObvero.Open(this);
        }

        /// <summary>
        /// Each UI change goes through Invoke and waits for the UI thread. The Func wrappers return
        /// the assigned value only to fit a delegate type. Maximum is set before Value so that
        /// Value stays inside the range, for example 12 of 40 tables.
        /// </summary>
        void dbManager_UpdateDatabaseProgress(object sender, UpdateDatabaseProgressEventArgs e)
        {
            Invoke(new Func<System.Int32>(() => m_pbProgress.Maximum = e.TablesToUpdate));
            Invoke(new Func<System.Int32>(() => m_pbProgress.Value = e.TablesUpdated));
            Invoke(new Func<System.String>(() => m_lblCurrentAction.Text = "Actualizando tablas"));
        }

        /// <summary>
        /// End of the update started in CheckDatabaseVersion. Hides the progress bar, enables the
        /// form again and sets the ready text. It then starts the managers that SelectCompany
        /// skipped and shows the database error if that fails.
        /// </summary>
        void dbManager_UpdateDatabaseFinished(object sender, EventArgs e)
        {
            Invoke(new Func<System.Boolean>(() => m_pbProgress.Visible = false));
            Invoke(new Func<System.Boolean>(() => Enabled = true));
            Invoke(new Func<System.String>(() => m_lblCurrentAction.Text = Miscelanea.Ready));

            if (!StartManagers())
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion

        #region Eventos Formulario

        /// <summary>
        /// Only a run started with an object[] argument sets Result, to that array's second
        /// element. When that element is the string "frmPunchesTodayReport", the completion flag is
        /// set back to true after bw_DoWork cleared it.
        /// </summary>
        private void bw_RunWorkerCompleted(
            object sender,
            System.ComponentModel.RunWorkerCompletedEventArgs e
        )
        {
            if (e.Result != null && e.Result as string == "frmPunchesTodayReport")
            {
                lock (m_bCommCompleted)
                {
                    m_bCommCompleted = true;
                }
            }
        }


        private void bw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The worker thread takes the user's UI culture, so localized text produced during the
            // run matches the interface.
            System.Threading.Thread.CurrentThread.CurrentUICulture = Utility.UserSettings.UserSettings.CurrentCulture;
            
            // Accepts three argument forms: a list of commands, a single command, or an object[]
            // whose first element is a command and whose second is a tag passed on as Result to
            // bw_RunWorkerCompleted. Only the tagged form clears the completion flag first.
            if (e.Argument is List<DeviceCommands>)
            {
                Program.commManager.Start((List<DeviceCommands>)e.Argument);
            }
            else if (e.Argument is DeviceCommands)
            {
                Program.commManager.Start((DeviceCommands)e.Argument);
            }
            else if (e.Argument is object[])
            {
                lock (m_bCommCompleted)
                {
                    m_bCommCompleted = false;
                }
                Program.commManager.Start((DeviceCommands)(e.Argument as object[])[0]);
                e.Result = (e.Argument as object[])[1];
            }
        }

        /// <summary>
        /// Same dispatch and flag handling as bw_DoWork, but starts the commands with StartAsync.
        /// </summary>
        private void bw_DoWorkAsync(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = Utility.UserSettings.UserSettings.CurrentCulture;
            
            if (e.Argument is List<DeviceCommands>)
            {
                Program.commManager.StartAsync((List<DeviceCommands>)e.Argument);
            }
            else if (e.Argument is DeviceCommands)
            {
                Program.commManager.StartAsync((DeviceCommands)e.Argument);
            }
            else if (e.Argument is object[])
            {
                lock (m_bCommCompleted)
                {
                    m_bCommCompleted = false;
                }
                Program.commManager.StartAsync((DeviceCommands)(e.Argument as object[])[0]);
                e.Result = (e.Argument as object[])[1];
            }
        }

        private void mnuDayChecks_Click(object sender, EventArgs e)
        {
            frmPunchesTodayReport.Open(this);
        }

        private void m_mnuCompanyDataTransfer_Click(object sender, EventArgs e)
        {
            frmCompanyDataTransfer.Open();
        }

        private void mnuUploadAccruals_Click(object sender, EventArgs e)
        {
            frmAccrualLoadSettings.Open(this);
        }

        private void m_mnuViewExtractorTasks_Click(object sender, EventArgs e)
        {
        }

        #endregion
        
        #region Eventos Ratón  (toolStrips)


        private void m_cmbCompanies_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 means no company is selected, so nothing runs. SelectCompany goes first so
            // the company globals are set before the menus and device locators are loaded.
            if (m_cmbCompanies.SelectedIndex != -1)
            {
                SelectCompany();
                EnableMenus();
                LoadDeviceLocatorsFromDatabase();
            }
        }

        void petitionManager_ShowNewMessage(object sender, NewMessageEventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        private void m_cmdCompanies_Click(object sender, EventArgs e)
        {
            frmCompanies.Open(this);
        }

        private void SystemEvents_UserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
        {
            // Only Desktop category changes refit the window to the working area.
            if (e.Category == Microsoft.Win32.UserPreferenceCategory.Desktop)
                SetLocation();
        }

        private void frmMain_Activated(object sender, EventArgs e)
        {
            SetLocation();
        }

        #region Windows Management

        protected override void OnControlAdded(ControlEventArgs e)
        {
            // Stores the MdiClient that an MDI container adds to itself in MDI, which
            // PaintBackground draws on. OnControlRemoved clears it when that same control is
            // removed.
            base.OnControlAdded(e);
            if (IsMdiContainer && e.Control is MdiClient)
                MDI = e.Control as MdiClient;
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (MDI != null && e.Control == MDI)
                MDI = null;
        }

        private void m_mnuArrangeIcons_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.ArrangeIcons);
        }

        private void m_mnuCascade_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void m_mnuTileHorizontal_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void m_mnuTileVertical_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        #endregion

        private void m_cmdChangeUser_Click(object sender, EventArgs e)
        {
            // Logs out first, then tries the sign-in library; a None result falls back to the
            // frmStart login dialog. Only an OK result reloads the languages and resets the
            // plugins menu, which is visible only to root in the Enterprise software type.
            ADFSMSAL.Library.DoLogout();
            var dialogResult = ADFSMSAL.Library.DoLogin(false);
            if (dialogResult == System.Windows.Forms.DialogResult.None)
            {
                dialogResult = frmStart.Open(Template.m_softwareType, null);
            }

            if (dialogResult == DialogResult.OK)
            {
                RefreshLanguages();
                m_mnuPlugins.Visible = UserInfo.Root && Template.m_softwareType == Shared.Common.SoftwareType.Enterprise;
            }
        }

        private void m_cmdChangePassword_Click(object sender, EventArgs e)
        {
            // The dialog instance gets the current user's id and password before Open. On OK, the
            // new password from the dialog is written to the pass column of the users row with
            // this id, and a failed save shows the database error.
            var frmInfo = frmPrivilegesPassword.GetInstance();
            frmInfo.idUser = UserInfo.Id;
            frmInfo.oldPassword = UserInfo.Password;

            if (frmPrivilegesPassword.Open() == DialogResult.OK)
            {
                string newPassword = frmPrivilegesPassword.newPassword;

                if (!IDB.Save("users", new string[] { "pass" }, new string[] { newPassword }, "id = " + UserInfo.Id, false))
                {
                    MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region Asignación de Teclas (Shortcuts)

        private void frmPrincipal_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Alt+Q opens the query form, for root users only.
            if (UserInfo.Root && e.Alt && e.Control && e.KeyCode == Keys.Q)
            {
                frmQuery.Open();
            }
        }

        /// <summary>
        /// This method is invoked by de 'PhotoManagement submenu' displayed in the menu system.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void attendancePhotosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZallaTec.Formularios.frmPhotoManagement.Open(this);
        }

        private void mailingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZallaTec.Formularios.frmAutoEmailReport.Open(this);
        }

        private void m_mnuArtSoftExport_Click(object sender, EventArgs e)
        {
            MivaNor.frmArtSoftExport.Open(this);
        }

        private void m_mnuWorkdayTotal_Click(object sender, EventArgs e)
        {
            frmWeeklyReportExport.Open(this);
        }

        private void m_mnuAccrualBalanceTransfer_Click(object sender, EventArgs e)
        {
            frmAccrualBalanceTransfer.Open(this);
        }

        private void modifyFormulaVisibilityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmFormulaVisibility.Open(this);
        }

        private void importarEmpleadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmImportEmployees.Open(Template.companyId, m_manager);
        }

        #endregion

        #region Propiedades

        public static Utils.EmployeeManager EmployeeMngr
        {
            get { return m_empMngr; } 
        }

        public object CommCompleted
        {
            // Returns the flag object that bw_DoWork clears and bw_RunWorkerCompleted sets, so
            // callers can see whether the tagged run has ended.
            get { return m_bCommCompleted; }
        }
        #endregion
        #region Eventos de los objetos de Comunicación
        protected virtual void commManager_ReportProgressChanged(object sender, ProgressChangedArgs e)
        {
            // Runs SetProgress on the UI thread through Invoke with the event arguments. Any
            // exception, including one thrown by SetProgress, is shown in a message box instead of
            // being passed back to the raiser.
            try
            {
                SetProgressDelegate vCall = new SetProgressDelegate(SetProgress);
                Invoke(vCall, new object[] { e });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void commManager_ShowNewMessage(object sender, NewMessageEventArgs e)
        {
            // Popups go to ShowPopup through Invoke and are skipped once the form is disposed;
            // other messages replace the status label text.
            if (e.ShowPopup)
            {
                if (!this.IsDisposed)
                {
                    ShowPopupDelegate newMessage = new ShowPopupDelegate(ShowPopup);
                    Invoke(newMessage, new object[] {e});
                }
            }
            else
                Invoke(new Func<System.String>(() => m_lblCurrentAction.Text = e.Message));
        }
        
        private void commManager_OnTerminalAdded(object sender, TerminalAddedEventArgs e)
        {
            // Adds one open-door item per terminal and keeps the terminal code in its Tag. The new
            // item is the last one, hence index Count - 1. The menu becomes visible as soon as it
            // has any item.
            m_mnuOpenDoor.DropDownItems.Add(string.Format(Miscelanea.OpenDoorTerminal, e.DeviceData.Code), null, mnuOpenTerminalDoor_Click);
            m_mnuOpenDoor.DropDownItems[m_mnuOpenDoor.DropDownItems.Count - 1].Tag = e.DeviceData.Code;
            m_mnuOpenDoor.Visible = m_mnuOpenDoor.DropDownItems.Count != 0;
        }

        private void commManager_OnTerminalRemoved(object sender, TerminalRemovedEventArgs e)
        {
            // A removal rebuilds the whole open-door list instead of finding the one item.
            LoadOpenDoorTerminal();
        }
        #endregion

        public void _ShowNewMessage(object sender, NewMessageEventArgs e)
        {
            // Public handler with the same routing: popups go through ShowPopup, and other
            // messages go to the status label.
            if (e.ShowPopup)
            {

                ShowPopupDelegate newMessage = new ShowPopupDelegate(ShowPopup);
                Invoke(newMessage, new object[] { e });
            }
            else
                Invoke(new Func<System.String>(() => m_lblCurrentAction.Text = e.Message));
        }

        public void _ProgressChanged(object sender, ProgressChangedArgs e)
        {
            // Public counterpart of commManager_ReportProgressChanged, with the same Invoke and
            // error display.
            try
            {
                SetProgressDelegate vCall = new SetProgressDelegate(SetProgress);
                Invoke(vCall, new object[] { e });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void MdiClient_Paint(object sender, PaintEventArgs e)
        {
            PaintBackground(e.Graphics);
        }

        private void PaintBackground(System.Drawing.Graphics g)
        {
            // Draws three layers in order. First Fondo.jpg from the application folder, stretched
            // over the MDI client; then the web text from the Background section of Data.ini in
            // the title colour; then a DEMO mark for demo licences. Missing keys fall back to the
            // given defaults and to _red, _green and _blue.
            Rectangle r = MDI.ClientRectangle;
            
            string file = IniFiles.AppPath + "Fondo.jpg";
            if (System.IO.File.Exists(file))
            {
                // Disposed right after drawing because an image from Image.FromFile keeps the file
                // locked until then. It is loaded again on every paint.
                var bi = Image.FromFile(IniFiles.AppPath + "Fondo.jpg");
                g.DrawImage(bi, r);
                bi.Dispose();
            }

            file = IniFiles.AppPath + "Data.ini";
            if (System.IO.File.Exists(file))
            {
                string web = IniFiles.ReadKey(file, "Background", "Web", "www.timeclock.example");
                int red = Conversor.StringToInt(IniFiles.ReadKey(file, "Background", "TitleColorR", _red.ToString()));
                int green = Conversor.StringToInt(IniFiles.ReadKey(file, "Background", "TitleColorG", _green.ToString()));
                int blue = Conversor.StringToInt(IniFiles.ReadKey(file, "Background", "TitleColorB", _blue.ToString()));

                g.DrawString(web,
                    new Font("Arial", 56, FontStyle.Bold),
                    new SolidBrush(Color.FromArgb(red, green, blue)), r);
            }

            if (Licences.CurrentApp.IsDemo)
            {
                // Alpha 150 makes the red mark partly transparent over the background, drawn 20
                // pixels in from the top left corner.
                g.DrawString("DEMO",
                    new Font("Arial", 48, FontStyle.Bold),
                    new SolidBrush(Color.FromArgb(150, 200, 0, 0)), 20, 20);
            }
        }
    }
}
