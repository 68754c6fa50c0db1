/*
 * Menu, toolbar and startup handlers for the main window: most handlers open a form or hand a
 * Communication.DeviceCommands order to LaunchCommunications, which queues it on the bw
 * BackgroundWorker. Startup runs UpdateDatabaseIfRequired, then LoadCompanies, which fills the
 * company combo and calls EnableMenus to lock the toolbar and menu until a company is selected.
 * StartManagers starts the device communication manager, rebuilds the open-door submenu and
 * recreates the petition manager. LoadDeviceLocatorsFromDatabase registers one DeviceLocator per
 * TERMINALES row. Each language handler stores the new language, sets the thread UI culture and
 * then closes the form through RefreshLanguages.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BD;
using ExtensionMethods;

namespace ZallaTec
{
    public partial class frmMain : TelneBex.EnterpriseTemplate
    {
        private void mnuOpenTerminalDoor_Click(object sender, EventArgs e)
        {
            // The terminal code comes from the item's Tag, which LoadOpenDoorTerminal sets when it
            // builds each door item. Whether the door opened is decided only by the boolean that
            // OpenDoor returns.
            ToolStripItem toolStripItem = sender as ToolStripItem;
            if (Program.commManager.OpenDoor(toolStripItem.Tag as string))
                MessageBox.Show(ZallaTec.Idioma.MessageBoxText.DoorOpened, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                MessageBox.Show(ZallaTec.Idioma.MessageBoxText.CannotOpenDoor, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void mnuDownloadChecks_Click(object sender, EventArgs e)
        {
            // Passes null data: a download order needs nothing beyond its order type.
            LaunchCommunications(new Communication.DeviceCommands(NorreTra.Communication.Orders.DownloadChecks, null));
        }

        private void mnuSetDateTime_Click(object sender, EventArgs e)
        {
            frmTerminalSetDate.Open(this);
        }

        private void mnuLoadEmployees_Click(object sender, EventArgs e)
        {
            // The load and delete handlers share one selection form instance. Text and Order are
            // set on it before Open, so the same form sends whichever order was chosen last.
            frmTerminalEmployeeSelection frm = frmTerminalEmployeeSelection.GetInstance();
            frm.Text = ZallaTec.Idioma.Miscelanea.EmployeesLoad;
            frm.Order = NorreTra.Communication.Orders.EmployeesLoad;
            frmTerminalEmployeeSelection.Open(this);
        }

        private void mnuDeleteEmployees_Click(object sender, EventArgs e)
        {
            frmTerminalEmployeeSelection frm = frmTerminalEmployeeSelection.GetInstance();
            frm.Text = ZallaTec.Idioma.Miscelanea.EmployeesDelete;
            frm.Order = NorreTra.Communication.Orders.EmployeesDelete;
            frmTerminalEmployeeSelection.Open(this);
        }

        private void mnuLoadDeviceAccessConfiguration_Click(object sender, EventArgs e)
        {
            LaunchCommunications(new Communication.DeviceCommands(NorreTra.Communication.Orders.DeviceAccessConfigurationLoad, null));
        }

        private void m_mnuDeleteAccessSettings_Click(object sender, EventArgs e)
        {
            // Deleting the access settings runs only after an explicit Yes. Any other answer
            // leaves the terminals untouched.
            if (MessageBox.Show(ZallaTec.Idioma.MessageBoxText.DeleteAccessSettings, ZallaTec.Idioma.MessageBoxText.DeleteAccessSettingsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                LaunchCommunications(new Communication.DeviceCommands(NorreTra.Communication.Orders.DeviceAccessConfigurationDelete, null));
            }
        }

        private void mnuLoadBells_Click(object sender, EventArgs e)
        {
            // Anything except No goes ahead, because only DialogResult.No returns early.
            if (MessageBox.Show(ZallaTec.Idioma.MessageBoxText.DeviceRebootConfirm, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            // Builds a nested map of terminal id to day to time strings from TERMINALES_SIRENAS,
            // whose table name carries the company id as a suffix. For example, the rows
            // (T1,1,"08:00"), (T1,1,"14:00") and (T1,2,"09:00") give {T1: {1: ["08:00","14:00"],
            // 2: ["09:00"]}}.
            Communication.DeviceCommands order = new Communication.DeviceCommands(NorreTra.Communication.Orders.BellLauncherLoad, null);
            Dictionary<int, StringCollection> data = null;
            Dictionary<string, Dictionary<int, StringCollection>> dic = new Dictionary<string, Dictionary<int, StringCollection>>();
            IDB db = IDB.Create();
            db.Query("SELECT * FROM TERMINALES_SIRENAS" + DrasaNix.Template.companyId);
            while (db.Read())
            {
                // Each row is checked before it is added, so every terminal and every day gets
                // exactly one collection. Repeated rows add more times to the existing entries.
                if (!dic.ContainsKey(db.GetString("IdTerminal")))
                {
                    dic.Add(db.GetString("IdTerminal"), new Dictionary<int, StringCollection>());
                }
                data = dic[db.GetString("IdTerminal")];
                int iDay = db.GetInt("Dia");
                if (!data.ContainsKey(iDay))
                    data.Add(iDay, new StringCollection());
                data[iDay].Add(db.GetString("Hora"));
            }
            // The reader is closed before the order is sent, so the data is fully built when the
            // background worker picks it up.
            db.CloseReader();
            order.Data = dic;
            LaunchCommunications(order);
        }

        private void m_mnuDeviceManagement_Click(object sender, EventArgs e)
        {
            frmTerminalManteinance.Open();
        }

        private void mnuImportCOPFiles_Click(object sender, EventArgs e)
        {
            frmPunchesCop.Open(this);
        }

        private void mnuImportChecksFromUSB_Click(object sender, EventArgs e)
        {
            frmPunchesUSB.Open(this);
        }

        private void m_mnuLoadEvents_Click(object sender, EventArgs e)
        {
            // Load events goes through EventsMagmanement, not straight to LaunchCommunications.
            EventsMagmanement();
        }

        private void m_mnuDeleteEvents_Click(object sender, EventArgs e)
        {
            // Deleting events works like deleting access settings: the order is sent only after a
            // Yes.
            if (MessageBox.Show(ZallaTec.Idioma.MessageBoxText.DeleteEvents, ZallaTec.Idioma.MessageBoxText.DeleteEventsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                LaunchCommunications(new Communication.DeviceCommands(NorreTra.Communication.Orders.EventsDelete, null));
            }
        }

        private void m_mnuImportEmployeesUSB_Click(object sender, EventArgs e)
        {
            frmEmployeeImportUSB.Open(this);
        }

        private void m_mnuExportEmployeesUSB_Click(object sender, EventArgs e)
        {
            ZallaTec.Formularios.frmEmployeeExportUSB.Open(this);
        }

        private void mnuCheckManagement_Click(object sender, EventArgs e)
        {
            ZallaTec.Formularios.frmPunchManagement.Open(this);
        }

        private void mnuCheckClosure_Click(object sender, EventArgs e)
        {
            MakeClosure();
        }

        private void mnuRollbackClosure_Click(object sender, EventArgs e)
        {
            // Opens the same closure form as MakeClosure, but with false instead of true.
            frmClosure.Open(false);
        }

        private void m_mnuPunchCorrection_Click(object sender, EventArgs e)
        {
            frmPunchesModify.Open(this);
        }

        private void m_mnuCreatePunches_Click(object sender, EventArgs e)
        {
            frmPunchesCreate.Open();
        }

        private void m_mnuPetitions_Click(object sender, EventArgs e)
        {
            TelneBex.Atalaya.AtalayaSettings.OpenURL(DrasaNix.Template.companyId, UserInfo.User, UserInfo.Password);
        }

        private void m_mnuCorrectPunches_Click(object sender, EventArgs e)
        {
            ZallaTec.Formularios.frmBadPunches.Open(this);
        }

        private void m_mnuPayrollManagement_Click(object sender, EventArgs e)
        {
            ZallaTec.Formularios.frmPayrollManagement.Open(this);
        }

        private void m_mnuReportFormulasManagement_Click(object sender, EventArgs e)
        {
            // Wires the view, the controller and the model to each other before any formulas are
            // loaded. The model then loads every formula for the current company and user, and
            // only after that is the form shown, with the main form instance as its owner.
            ZallaTec.Formularios.Reports.OrderColView view;
            ZallaTec.Formularios.Reports.IOrderController controller;
            TelneBex.Reports.IGeneralColumnModel model =
                new TelneBex.Reports.FormulaManagementModel(DrasaNix.Template.companyId, UserInfo.Id);
            view = ZallaTec.Formularios.Reports.frmFormulaEdit.GetInstance();
            controller = new ZallaTec.Formularios.Reports.FormulaOrderController();
            view.AddController(controller);
            controller.AddView(view);
            controller.AddModel(model);

            model.LoadAllFormulasFromDatabase();

            ZallaTec.Formularios.Reports.frmFormulaEdit.Open(frmMain.GetInstance());
        }

        private void mnuListadosMaestros_Click(object sender, EventArgs e)
        {
            frmMasterReportSettings.Open(this);
        }

        private void mnuListadosFichajes_Click(object sender, EventArgs e)
        {
            frmCheckReportSettings.Open(this);
        }

        private void m_mnuReportVisibility_Click(object sender, EventArgs e)
        {
            ZallaTec.Formularios.Reports.frmReportVisibility.Open(this);
        }

        private void mnuListadosExplotacion_Click(object sender, EventArgs e)
        {
            frmTimePayrollSettings.Open(this);
        }

        private void m_mnuViewPunchesOnDay_Click(object sender, EventArgs e)
        {
            frmPunchesTodayReport.Open(this);
        }

        private void m_mnuAutomatePunchesOnDay_Click(object sender, EventArgs e)
        {
        }

        private void m_mnuTimeCheckReport_Click(object sender, EventArgs e)
        {
            frmTimeCheckSettings.Open(this);
        }

        private void m_mnuMivaNor_Click(object sender, EventArgs e)
        {
            MivaNor.frmMegaExport.Open(this);
        }

        private void m_mnuActivatePlugins_Click(object sender, EventArgs e)
        {
            ZallaTec.Formularios.Plugins.frmActivatePlugins.Open();
        }

        private void m_mnuActivateAtalaya_Click(object sender, EventArgs e)
        {
            ZallaTec.Formularios.frmActivateAtalaya.Open();
        }

        private void mnuAcercaDe_Click(object sender, EventArgs e)
        {
            frmAbout.Open(this);
        }

        private void mnuDatosContacto_Click(object sender, EventArgs e)
        {
            frmContact.Open(this);
        }

        private void mnuContactoMail_Click(object sender, EventArgs e)
        {
            // Reads the EMail key under the Support section of Data.ini in the application folder.
            // The literal is the default used when the key is missing, and the second argument is
            // passed empty.
            Utils.Functions.OpenEmail(Utils.IniFiles.ReadKey(Utils.IniFiles.AppPath + "Data.ini", "Support", "EMail", "soporte@support.example"), string.Empty);
        }

        private void m_cmdLanguage_Click(object sender, EventArgs e)
        {
            // Drops the language menu under the language button, at the button's X position and a
            // fixed Y offset within this form.
            this.mnuIdioma.Show(this, m_cmdLanguage.Location.X, 62);
        }

        private void m_mnuEnglish_Click(object sender, EventArgs e)
        {
            // The language code is stored first, because CurrentCulture is read from the stored
            // settings. The UI culture must be set before RefreshLanguages closes the form.
            Utility.UserSettings.UserSettings.Language = "en";
            System.Threading.Thread.CurrentThread.CurrentUICulture = Utility.UserSettings.UserSettings.CurrentCulture;
            RefreshLanguages();
        }

        private void m_mnuFrancais_Click(object sender, EventArgs e)
        {
            Utility.UserSettings.UserSettings.Language = "fr";
            System.Threading.Thread.CurrentThread.CurrentUICulture = Utility.UserSettings.UserSettings.CurrentCulture;
            RefreshLanguages();
        }

        private void m_mnuCroatian_Click(object sender, EventArgs e)
        {
            Utility.UserSettings.UserSettings.Language = "hr";
            System.Threading.Thread.CurrentThread.CurrentUICulture = Utility.UserSettings.UserSettings.CurrentCulture;
            RefreshLanguages();
        }

        private void m_mnuPeruvian_Click(object sender, EventArgs e)
        {
            Utility.UserSettings.UserSettings.Language = "es-PE";
            System.Threading.Thread.CurrentThread.CurrentUICulture = Utility.UserSettings.UserSettings.CurrentCulture;
            RefreshLanguages();
        }

        private void m_mnuPolski_Click(object sender, EventArgs e)
        {
            Utility.UserSettings.UserSettings.Language = "pl-PL";
            System.Threading.Thread.CurrentThread.CurrentUICulture = Utility.UserSettings.UserSettings.CurrentCulture;
            RefreshLanguages();
        }

        private void m_mnuPortuguese_Click(object sender, EventArgs e)
        {
            Utility.UserSettings.UserSettings.Language = "pt";
            System.Threading.Thread.CurrentThread.CurrentUICulture = Utility.UserSettings.UserSettings.CurrentCulture;
            RefreshLanguages();
        }

        private void m_mnuSpanish_Click(object sender, EventArgs e)
        {
            Utility.UserSettings.UserSettings.Language = "es";
            System.Threading.Thread.CurrentThread.CurrentUICulture = Utility.UserSettings.UserSettings.CurrentCulture;
            RefreshLanguages();
        }

        private void m_mnuSerbian_Click(object sender, EventArgs e)
        {
            Utility.UserSettings.UserSettings.Language = "sr";
            System.Threading.Thread.CurrentThread.CurrentUICulture = Utility.UserSettings.UserSettings.CurrentCulture;
            RefreshLanguages();
        }

        private void m_mnuRomanian_Click(object sender, EventArgs e)
        {
            Utility.UserSettings.UserSettings.Language = "ro";
            System.Threading.Thread.CurrentThread.CurrentUICulture = Utility.UserSettings.UserSettings.CurrentCulture;
            RefreshLanguages();
        }

        private void m_mnuLatvian_Click(object sender, EventArgs e)
        {
            Utility.UserSettings.UserSettings.Language = "lv";
            System.Threading.Thread.CurrentThread.CurrentUICulture = Utility.UserSettings.UserSettings.CurrentCulture;
            RefreshLanguages();
        }

        private void m_mnuItalian_Click(object sender, EventArgs e)
        {
            Utility.UserSettings.UserSettings.Language = "it";
            System.Threading.Thread.CurrentThread.CurrentUICulture = Utility.UserSettings.UserSettings.CurrentCulture;
            RefreshLanguages();
        }

        /// <summary>
        /// The order matters: the database is updated before companies are loaded, and only root
        /// users may switch company in the combo.
        /// </summary>
        private void frmPrincipal_Load(object sender, EventArgs e)
        {
            UpdateDatabaseIfRequired();

            LoadCompanies();
            m_cmbCompanies.Enabled = UserInfo.Root;
            SetControlsVisibility();
            SetControlsTexts();
        }

        public void LoadDeviceLocatorsFromDatabase()
        {
            // The repository is used only to attach a device entity to each locator by code. The
            // terminal rows themselves come from the snapshot-isolation query below.
            EnterpriseRepository.Classes.Repository.TerminalesRepository repo = 
                new EnterpriseRepository.Classes.Repository.TerminalesRepository(this.GetDbSettings());
            repo.GetContext();

            using (BD.TELVORIA telvoRia = BD.TELVORIAProvider.GetTELVORIA(GetDbSettings(), System.Data.IsolationLevel.Snapshot, false, true, "LoadDeviceLocatorsFromDatabase"))
            {
                //Obtenemos terminales.
                string szSQL = string.Format(@"SELECT * FROM TERMINALES{0}", telvoRia.CompanyId);

                telvoRia.Query(szSQL);
                while (telvoRia.Read())
                {
                    try
                    {
                        // The last connection time is rebuilt from separate date and time string
                        // columns: the date is parsed first and the time span is added to it.
                        DateTime dateTimeLastConnection = telvoRia.GetString("FechaUltimaConexion").ToDate();
                        dateTimeLastConnection = dateTimeLastConnection.Add(telvoRia.GetString("HoraUltimaConexion").ToTimeSpan());

                        System.Net.IPAddress ip;

                        // The Codigo column is passed both as the device id and as the name. When
                        // the IP column is empty or does not parse, a fixed literal address is
                        // used, so the locator is still created. The Utc, Puerto and AttLogStamp
                        // columns are parsed from strings.
                        CommonData.Devices.DeviceLocator locator = CommonData.Devices.DeviceLocator.CreateDevice(
                            DrasaNix.Template.SoftwareType,
                            telvoRia.GetInt("Tipo").ParseEnum<CommonData.Devices.DeviceType>(),
                            telvoRia.GetString("Codigo"),
                            GetDbSettings().Id,
                            telvoRia.GetString("Codigo"),
                            (CommonData.Devices.ConnectionType)telvoRia.GetInt("Protocolo"),
                            float.Parse(telvoRia.GetString("Utc")),
                            0.0f,
                            telvoRia.GetBool("ApplyDST"),
                            !string.IsNullOrEmpty(telvoRia.GetString("IP")) && System.Net.IPAddress.TryParse(telvoRia.GetString("IP"), out ip) ? ip : System.Net.IPAddress.Parse("1.1.1.1"),
                            int.Parse(telvoRia.GetString("Puerto")),
                            (CommonData.Devices.DeviceModel)telvoRia.GetInt("Modelo"),
                            long.Parse(telvoRia.GetString("AttLogStamp")),
                            telvoRia.GetBool("Sincronizado"),
                            DateTime.MinValue,
                            dateTimeLastConnection,
                            (CommonData.Devices.EventPunchType)telvoRia.GetInt("Workcode"));
                        // FindOne matches the repository entity whose Codigo equals the locator's
                        // DeviceID, which is the same Codigo value.
                        locator.Device =
                            repo.FindOne(x => x.Codigo == locator.DeviceID);
                        // Any parse or lookup failure in this row is caught below. That row is
                        // skipped and the remaining terminals still load.
                        CommonData.Devices.DeviceLocator.AddLocator(locator);
                    }
                    catch
                    {
                        //No puede hacer nada si no puede cargar un terminal, pero no es error suficiente como para paralizar la carga
                    }
                }
                // The reader is closed before errors are checked. The errors collected during the
                // query are then raised as a single exception carrying the error description.
                telvoRia.CloseReader();

                // Query errors are collected by telvoRia rather than thrown. They are raised here,
                // after the reader is closed.
                if (telvoRia.HasErrors)
                    throw new Exception(telvoRia.Err.Description);
            }
        }

        private void UpdateDatabaseIfRequired()
        {
            // UpdateDb runs through WaitWindow, with the updating-database text as its message.
            DrasaNix.WaitWindow.Show(new EventHandler<DrasaNix.WaitWindowEventArgs>(UpdateDb),
                ZallaTec.Idioma.Miscelanea.UpdatingDatabase);
        }

        private void UpdateDb(object sender, DrasaNix.WaitWindowEventArgs e)
        {
            string error = null;
            bool ret;
            try
            {
                // A false result with no error message does not throw. Only a failure that also
                // has a message stops startup.
                ret = m_manager.UpdateDatabase(null, false);
            }
            catch (DB.Exceptions.DatabaseConnectionErrorException ex)
            {
                // A connection exception whose message mentions DROP TABLE counts as success. Any
                // other connection exception keeps its own message as the error.
                if (!ex.Message.Contains("DROP TABLE"))
                {
                    error = ex.Message;
                    ret = false;
                }
                else
                    ret = true;
            }
            catch (Exception)
            {
                // For any other exception, the message comes from IDB.Err.Description rather than
                // from the exception itself.
                error = IDB.Err.Description;
                ret = false;
            }

            if ((!ret) && (!String.IsNullOrEmpty(error)))
            {
                throw new Exception(error);
            }
        }

        private void SetControlsTexts()
        {
            // For every software type except ZKTime5, the accruals/payroll report menu gets the
            // TimeReport caption. For ZKTime5 it keeps the caption set elsewhere.
            if (DrasaNix.Template.m_softwareType != Shared.Common.SoftwareType.ZKTime5)
            {
                this.m_mnuReportsAccrualsPayroll.Text = ZallaTec.Idioma.Miscelanea.TimeReport;
            }
        }

        #region Edición
        private void m_cmdEmployees_Click(object sender, EventArgs e)
        {
            frmEmployee.Open(this);
        }

        private void m_mnuSettingsAccruals_Click(object sender, EventArgs e)
        {
            frmAccruals.Open(this);
        }

        private void m_cmdWorkdays_Click(object sender, EventArgs e)
        {
            frmWorkdays.Open(this);
        }

        private void m_cmdTerminal_Click(object sender, EventArgs e)
        {
            // The locator list is reloaded right after the call to Open returns, so the registered
            // locators are read again from TERMINALES.
            frmTerminals.Open(this, this.GetDbSettings());
            LoadDeviceLocatorsFromDatabase();
        }

        private void m_cmdDownloadPunches_Click(object sender, EventArgs e)
        {
            LaunchCommunications(new Communication.DeviceCommands(NorreTra.Communication.Orders.DownloadChecks, null));
        }

        private void cmdUsuarios_Click(object sender, EventArgs e)
        {
            frmPrivilegeManager.Open();
        }

        private void m_cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmdEvent_Click(object sender, EventArgs e)
        {
            frmEvents.Open(this);
        }

        private void m_cmdPunches_Click(object sender, EventArgs e)
        {
            ZallaTec.Formularios.frmPunchManagement.Open(this);
        }

        private void m_cmdPayroll_Click(object sender, EventArgs e)
        {
            frmPayroll.Open(this);
        }

        private void m_cmdClosure_Click(object sender, EventArgs e)
        {
            MakeClosure();
        }

        private void mnuChangeLog_Click(object sender, EventArgs e)
        {
            frmLogReportSettings.Open(this);
        }

        private void timeCheckReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmTimeCheckSettings34.Open(this);
        }
        #endregion

        internal void LaunchCommunicationsAsync(List<Communication.DeviceCommands> orders)
        {
            // Requests made while bwAsync is busy are dropped without notice; the caller gets no
            // signal. bwAsync is a separate worker from bw, so the two can run at the same time.
            if (!this.bwAsync.IsBusy)
            {
                Application.DoEvents();
                this.bwAsync.RunWorkerAsync(orders);
            }
        }

        internal void LaunchCommunicationsAsync(Communication.DeviceCommands order)
        {
            if (!this.bwAsync.IsBusy)
            {
                Application.DoEvents();
                this.bwAsync.RunWorkerAsync(order);
            }
        }

        internal void LaunchCommunications(List<Communication.DeviceCommands> orders)
        {
            // Same busy check as the async pair, but on bw. The list overload and the single-order
            // overload pass their argument to RunWorkerAsync unchanged, so the worker has to
            // handle both types.
            if (!this.bw.IsBusy)
            {
                Application.DoEvents();
                this.bw.RunWorkerAsync(orders);
            }
        }

        internal void LaunchCommunications(Communication.DeviceCommands order)
        {
            if (!this.bw.IsBusy)
            {
                Application.DoEvents();
                this.bw.RunWorkerAsync(order);
            }
        }

        internal void LaunchCommunications(Communication.DeviceCommands order, string szFormName)
        {
            if (!this.bw.IsBusy)
            {
                // m_bCommCompleted is set to false when a run actually starts. When the worker is
                // busy it is set to true instead, so a caller watching the flag does not wait on
                // an order that was never queued.
                lock (m_bCommCompleted)
                {
                    m_bCommCompleted = false;
                }

                Application.DoEvents();

                // Packs the order and the form name into a two-element array. The worker receives
                // this array, not a bare order.
                object[] ob = new object[2];
                ob[0] = order;
                ob[1] = szFormName;

                this.bw.RunWorkerAsync(ob);
            }
            else
            {
                lock (m_bCommCompleted)
                {
                    m_bCommCompleted = true;
                }
            }
        }

        public void LoadCompanies()
        {
            // Passing a null IDB leaves it to the manager to get its own connection.
            List<string> companies = m_manager.LoadCompanies((IDB)null);

            this.m_cmbCompanies.Clear();
            for (int i = 0; i < companies.Count; i++)
            {
                string szCompany = companies[i];
                this.m_cmbCompanies.AddItem(szCompany);
            }
            // The last used company is restored by setting the combo text. If that leaves the text
            // empty, the user is told to choose a company.
            m_cmbCompanies.Text = Utility.UserSettings.UserSettings.LastCompany;
            if (this.m_cmbCompanies.Text == string.Empty)
            {
                MessageBox.Show(ZallaTec.Idioma.MessageBoxText.MustChooseCompany, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // With no companies at all, ClientVersion is aligned to CurrentVersion. The user can
            // then open the companies form or close the application.
            if (this.m_cmbCompanies.ItemCount == 0)
            {
                m_manager.ClientVersion = m_manager.CurrentVersion;
                if (MessageBox.Show(ZallaTec.Idioma.MessageBoxText.NoCompany, Program.SoftwareName, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    frmCompanies.Open(this);
                }
                else
                    Close();
            }
            // EnableMenus runs in every case, so the menus match whatever selection the combo
            // ended with.
            EnableMenus();
        }

        public void SetProgress(Communication.ProgressChangedArgs e)
        {
            // Each positive MaxValue is added to the current Maximum, so progress from several
            // reports adds up. For example, a Maximum of 100 becomes 150 when MaxValue 50 arrives.
            // Position is clamped to the Maximum, and the Maximum goes back to 0 when the run
            // finishes.
            if (e.MaxValue > 0)
                m_pbProgress.ProgressBar.Maximum += e.MaxValue;
            m_pbProgress.ProgressBar.Visible = !e.IsFinished;
            m_pbProgress.ProgressBar.Value = e.Position <= m_pbProgress.ProgressBar.Maximum ? e.Position : m_pbProgress.ProgressBar.Maximum;
            if (e.IsFinished)
                m_pbProgress.ProgressBar.Maximum = 0;
        }

        private void RefreshLanguages()
        {
            // m_instance is refreshed, then cleared, and changeLanguage is set, all before Close.
            // The close therefore happens with the flag already raised.
            m_instance.Refresh();
            m_instance = null;
            changeLanguage = true;
            Close();
        }

        private void EnableMenus()
        {
            // With no company selected, both the toolbar and the main menu are disabled.
            if (this.m_cmbCompanies.SelectedIndex == -1)
            {
                SetEnableTBMainControls(false);
                this.m_mnuMain.Enabled = false;
            }
            else
            {
                this.SetEnableTBMainControls(true);
                m_mnuMain.Enabled = true;
            }
        }

        private void SetEnableTBMainControls(bool enabled)
        {
            foreach (Control ctrl in tbMain.Controls)
            {
                // Combo boxes are skipped so that the company selector stays usable while
                // everything else on the toolbar is disabled.
                if (!(ctrl is DrasaNix.LiteComboBox))
                {
                    ctrl.Enabled = enabled;
                }
            }
        }

        private void MakeClosure()
        {
            // True opens the closure form in the mode used by the closure menu and the toolbar
            // button; the rollback menu passes false.
            frmClosure.Open(true);
        }

        public void ShowPopup(Communication.NewMessageEventArgs e)
        {
            // The numeric arguments are popup timing and size values that are passed through as
            // given, along with the buttons, delegates and argument from the event.
            popUpManager.ShowMessage(Program.SoftwareName, e.Message, 500, 5000, 400, e.PopupButtons,
                e.YesButtonDelegate, e.Argument, e.NoButtonDelegate);
        }

        private void LoadOpenDoorTerminal()
        {
            List<Communication.Terminal> terminales = Program.commManager.GetAllDeviceData();
            // The submenu is rebuilt from scratch on each call, so terminals that were removed or
            // lost privilege disappear from it.
            this.m_mnuOpenDoor.DropDownItems.Clear();
            for (int i = 0; i < terminales.Count; i++)
            {
                // Only terminals within the user's privileges get a door item. Each item stores
                // the terminal code in its Tag for mnuOpenTerminalDoor_Click.
                if (Privileges.IsInTerminals(terminales[i].Code))
                {
                    ToolStripItem item = this.m_mnuOpenDoor.DropDownItems.Add(string.Format(ZallaTec.Idioma.Miscelanea.OpenDoorTerminal, terminales[i].Code), null, mnuOpenTerminalDoor_Click);
                    item.BackColor = Color.FromArgb(100, 100, 100);
                    item.ForeColor = SystemColors.ButtonFace;
                    this.m_mnuOpenDoor.DropDownItems[this.m_mnuOpenDoor.DropDownItems.Count - 1].Tag = terminales[i].Code;
                }
            }
            // When called from another thread, visibility is set through
            // SetControlVisibilitySafely. On the UI thread it is set directly.
            if (InvokeRequired)
                this.SetControlVisibilitySafely(this.m_mnuOpenDoor, terminales.Count != 0);
            else
                this.m_mnuOpenDoor.Visible = terminales.Count != 0;
        }

        private void DisposePetitionManager()
        {
            if (this.petitionManager != null)
            {
                // The handler is detached before Dispose, so a recreated manager does not leave a
                // second subscription on commManager_ShowNewMessage.
                this.petitionManager.ShowNewMessage -= new Communication.NewMessage(commManager_ShowNewMessage);
                this.petitionManager.Dispose();
                this.petitionManager = null;
            }
        }

        private bool StartManagers()
        {
            // needsProcGenerator is reused three times: first for the privilege result, then for
            // the StartManager result, then for the calendar check. The method returns true only
            // when all three are true.
            bool needsProcGenerator = Privileges.SetActivePrivileges();
            if (!UserInfo.Root)
            {
                // The menus are changed for non-root users before any manager starts.
                this.ChangeMenu();
            }
            if (needsProcGenerator)
            {
                needsProcGenerator = Program.commManager.StartManager(this.DbManager, DrasaNix.Template.companyId);

                List<Communication.Terminal> terminales = Program.commManager.GetAllDeviceData();
                bool existModels3D = false;
                // The loop records whether any terminal is a 3D fingerprint or face-fingerprint
                // model. The warning is shown only when such a model exists and eight-digit mode
                // is active for the company.
                foreach (Communication.Terminal t in terminales)
                {
                    if ((t.Model == CommonData.Devices.DeviceModel.Fingerprint3D) ||
                        (t.Model == CommonData.Devices.DeviceModel.FaceFingerprint3D))
                    {
                        existModels3D = true;
                    }
                }
                if (existModels3D 
                    && (Communication.DeviceClasses.DeviceUtils.IsEightDigitsActivated(DrasaNix.Template.companyId, this.DbManager))
                    )
                {
                    MessageBox.Show(ZallaTec.Idioma.Miscelanea.PasswordWarningOldMachines,
                        ZallaTec.Idioma.Miscelanea.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            LoadOpenDoorTerminal();
            // The old petition manager is always disposed before a new one is made, so calling
            // StartManagers again does not leave two managers raising messages.
            this.DisposePetitionManager();
            this.petitionManager = new TelneBex.Petitions.PetitionManager(
                                                        new NorreTra.PopUpMessage.ButtonClickDelegate(
                                                        this.SetUserToAtalaya2));
            this.petitionManager.ShowNewMessage += new Communication.NewMessage(commManager_ShowNewMessage);
            // When the company is not linked to Atalaya, the petition manager is put to sleep
            // straight after it is created.
            if (!TelneBex.Atalaya.AtalayaSettings.LinkedToAtalaya)
            {
                this.petitionManager.GoToSleep();
            }
            if (needsProcGenerator)
            {
                // The calendar check runs only if the device manager started. The CalendarManager
                // is disposed once the check is done.
                using (Utils.CalendarManager calMan = new Utils.CalendarManager(DrasaNix.Template.companyId))
                {
                    needsProcGenerator = calMan.CheckNeedsGeneration();
                }
            }
            return needsProcGenerator;
        }

        private void ShowOrHideReportAndFormulasVisibility()
        {
            // Both visibility menus appear only for root users and only when the software type is
            // ZKTime5.
            bool bEnabled = DrasaNix.Template.m_softwareType == Shared.Common.SoftwareType.ZKTime5;
            this.m_mnuReportVisibility.Visible = UserInfo.Root & bEnabled;
            this.m_mnuReportFormulasVisibility.Visible = UserInfo.Root & bEnabled;
        }

        private void SetUserToAtalaya2(Form MdiParent)
        {
            // Uses the same OpenURL call with the same company and credentials as the petitions
            // menu. The MdiParent argument is not used.
            TelneBex.Atalaya.AtalayaSettings.OpenURL(DrasaNix.Template.companyId, UserInfo.User, UserInfo.Password);
        }

    }
}
