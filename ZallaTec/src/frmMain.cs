/*
 * The application's main MDI window. It keeps one static instance, which is built on demand by the
 * static Open and GetInstance methods. Open stores the requested edition in
 * Template.m_softwareType before the instance exists, because the constructor reads that edition
 * to pick a database manager. The constructor also creates a new Program.commManager and
 * subscribes to its events, then sets menu visibility from plugin activation found in the registry
 * or the plugin manager. Further visibility rules depend on the edition and the user's privileges,
 * menu handlers open child forms with this window as parent, and closing asks for confirmation and
 * cleans up photos.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Communication;
using ExtensionMethods;
using Shared.Common;
using Utils;
using SoftwareType = Shared.Common.SoftwareType;
using DrasaNix;
using ZallaTec.Controles;
using TelneBex;
using TelneBex.Atalaya;
using TelneBex.Petitions;

namespace ZallaTec
{
    public partial class frmMain : EnterpriseTemplate
    {
        /// <summary>
        /// When true, FormClosing skips the confirmation prompt and the photo cleanup, so the close
        /// goes ahead without asking.
        /// </summary>
        public static bool  changeLanguage;
        /// <summary>
        /// Set only while the close-confirmation dialog is open, so any other close request that
        /// arrives meanwhile is cancelled at the top of FormClosing.
        /// </summary>
        public         bool isClosing;
        /// <summary>
        /// FormClosing cancels every close attempt while this worker is busy; its handlers are
        /// attached in the constructor.
        /// </summary>
        private        BackgroundWorker       bw;
        private        Object                 m_bCommCompleted             = false;
        /// <summary>
        /// Has its own DoWork handler but shares bw's RunWorkerCompleted handler, so both workers
        /// finish through the same code.
        /// </summary>
        private        BackgroundWorker       bwAsync;
        private        PopUpManager           popUpManager;
        /// <summary>
        /// Put to sleep before a backup restore and woken afterwards only when the program is
        /// linked to Atalaya; ClearInstance disposes it through DisposePetitionManager.
        /// </summary>
        private        PetitionManager        petitionManager;
        private static EmployeeManager        m_empMngr;
        /// <summary>
        /// Database manager for this instance: either the one passed to the constructor or one
        /// chosen for the current edition, and it is handed to the backup forms.
        /// </summary>
        private        BD.DbManagerBase       m_manager;  
        private        int                    m_progressMaxValue = 0;
        private        int                    _green;
        private        int                    _blue;
        private        int                    _red;

        private System.ComponentModel.IContainer components;
        private MdiClient MDI;
        private MenuStrip m_mnuMain;
        internal ToolStripMenuItem m_mnuTerminalManagement;
        internal ToolStripMenuItem m_mnuTerminalToCommunicate;
        internal ToolStripMenuItem m_mnuCommunicationsDownload;
        internal ToolStripMenuItem m_mnuCommunicationsSetDateTime;
        internal ToolStripMenuItem m_mnuSettingsEvents;
        internal ToolStripMenuItem m_mnuCommunicationsLoadEmployees;
        internal ToolStripMenuItem m_mnuCommunicationsDeleteEmployees;
        internal ToolStripMenuItem m_mnuCommunicationsImportCOPFiles;
        private ToolStripSeparator mnuSeparator;
        internal ToolStripMenuItem m_mnuCommunicationsImportChecksFromUSB;
        private Panel Line1;
        private LiteButton btnClose;
        private LiteButton btnMinimize;
        internal ToolStripMenuItem m_mnuCommunicationsLoadAccessSettings;
        private ContextMenuStrip mnuIdioma;
        internal ToolStripMenuItem m_mnuSpanish;
        internal ToolStripMenuItem m_mnuEnglish;
        internal ToolStripMenuItem m_mnuSettingsBackup;
        internal ToolStripMenuItem m_mnuRestoreBackup;
        internal ToolStripMenuItem mnuContactPerMail;
        internal ToolStripMenuItem mnuContactData;
        internal ToolStripMenuItem mnuAbout;
        internal ToolStripMenuItem m_mnuDeviceManagement;
        private Panel Line2;
        internal ToolStripMenuItem m_mnuEmployeeManagement;
        internal ToolStripMenuItem m_mnuOrganizationChart;
        internal ToolStripMenuItem m_mnuSettingsCenters;
        internal ToolStripMenuItem m_mnuSettingsDepartments;
        private ToolStripSeparator mnuSeparator1;
        internal ToolStripMenuItem m_mnuReportsMaster;
        internal ToolStripMenuItem m_mnuReportsPunches;
        private ToolStripSeparator mnuSeparator2;
        internal ToolStripMenuItem m_mnuReportsAccrualsPayroll;
        internal ToolStripMenuItem m_mnuSettingsDayTypes;
        internal ToolStripMenuItem m_mnuPunchesManagement;
        internal ToolStripMenuItem m_mnuSettingsBreaks;
        internal ToolStripMenuItem m_mnuSettingsAccruals;
        private ToolStripSeparator mnuSeparator3;
        internal ToolStripMenuItem m_mnuSettingsPunches;
        internal ToolStripMenuItem m_mnuPunchesClosure;
        internal ToolStripMenuItem m_mnuPunchesRollbackClosure;
        internal ToolStripMenuItem m_mnuProfiles;
        private ToolStripSeparator mnuSeparator4;
        internal ToolStripMenuItem m_mnuWorkday;
        internal ToolStripMenuItem m_mnuCalendars;
        internal ToolStripMenuItem m_mnuSettings;
        internal ToolStripMenuItem m_mnuTerminals;
        internal ToolStripMenuItem m_mnuCommunications;
        internal ToolStripMenuItem mnuVentanas;
        internal ToolStripMenuItem m_mnuReports;
        internal ToolStripMenuItem mnuHelp;
        internal ToolStripMenuItem m_mnuStaffManagement;
        internal ToolStripMenuItem m_mnuPunches;
        internal ToolStripMenuItem m_mnuCompanies;
        internal ToolStripMenuItem m_mnuSettingsPayroll;
        internal ToolStripMenuItem mnuPayroll;
        internal ToolStripMenuItem mnuPayrollItems;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem m_mnuCreatePunches;
        private ToolStripSeparator toolStripMenuItem2;
        private StatusStrip ssStatus;
        public LiteComboBox m_cmbCompanies;
        private System.Windows.Forms.Label m_lblDescription;
        private System.Windows.Forms.Label m_lblCompany;
        private LiteButton m_cmdChangeUser;
        private ToolStripProgressBar m_pbProgress;
        private ToolStripStatusLabel m_lblCurrentAction;
        private ToolStripStatusLabel lblSeparator;
        private ToolStripMenuItem m_mnuDeviceStatus;
        private ToolStripMenuItem m_mnuLoadEvents;
        private ToolStripMenuItem m_mnuDeleteEvents;
        private ToolStripMenuItem m_mnuReportsTerminals;
        private ToolStripMenuItem m_mnuOpenDoor;
        private ToolStripMenuItem m_mnuLoadBellSchedule;
        private ToolStripMenuItem m_mnuExtractorTasks;
        private ToolStripMenuItem m_mnuDeleteAccessSettings;
        private ToolStripMenuItem m_mnuEmployeeLog;
        internal ToolStripMenuItem m_mnuReportDayPunches;
        private ToolStripSeparator toolStripMenuItem3;
        internal ToolStripMenuItem m_mnuReportsChangeLog;
        internal ToolStripMenuItem m_mnuRelocateEmployees;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem m_mnuReportPetitionLog;
        internal LiteButton m_cmdEmployees;
        internal LiteButton m_cmdWorkdays;
        internal LiteButton m_cmdTerminal;
        private Separator separator5;
        internal LiteButton m_cmdDownloadPunches;
        internal LiteButton m_cmdPunches;
        internal LiteButton m_cmdClosure;
        private Separator separator1;
        internal LiteButton m_cmdEvents;
        internal LiteButton m_cmdPayroll;
        private Separator separator6;
        internal LiteButton m_cmdUsers;
        internal LiteButton m_cmdLanguage;
        private LiteButton m_cmdClose;
        private Separator separator8;
        private LiteToolbar tbMain;
        private ToolStripMenuItem m_mnuMassiveCreation;
        private ToolStripMenuItem m_mnuPunchCorrection;
        private LiteButton m_cmdChangePassword;
        private ToolStripMenuItem m_mnuMailClientSettings;
        private ToolStripMenuItem m_mnuCalendarComparedView;
        private ToolStripMenuItem m_mnuAntipanic;
        private ToolStripMenuItem m_mnuViewExtractorTasks;
        private ToolStripMenuItem mnuUploadAccruals;
        private ToolStripMenuItem m_mnuCroatian;
        private ToolStripMenuItem m_mnuPortuguese;
        private ToolStripMenuItem m_mnuArrangeIcons;
        private ToolStripMenuItem m_mnuCascade;
        private ToolStripMenuItem m_mnuTileHorizontal;
        private ToolStripMenuItem m_mnuTileVertical;
        private ToolStripMenuItem m_mnuReportVisibility;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem m_mnuImportEmployeesUSB;
        private ToolStripMenuItem m_mnuExportEmployeesUSB;
        /// <summary>
        /// Several plugin checks set this separator, each overwriting the last; in the
        /// constructor's order the ObveRo check runs last, so its result decides whether the
        /// separator shows.
        /// </summary>
        private ToolStripSeparator m_mnuTimeCheckSeparator;
        private ToolStripMenuItem m_mnuTimeCheckReport;
        /// <summary>
        /// Its visibility is set again on every GetInstance call, where it also requires a root
        /// user, and that overwrites whatever ShowOrHideControls set.
        /// </summary>
        private ToolStripMenuItem m_mnuPlugins;
        private ToolStripMenuItem m_mnuActivatePlugins;
        private ToolStripMenuItem m_mnuActivateAtalaya;
        private ToolStripMenuItem m_mnuManualBackup;
        private ToolStripMenuItem m_mnuAutomaticBackup;
        private ToolStripMenuItem importarEmpleadosToolStripMenuItem;
        private ToolStripMenuItem m_mnuCorrectPunches;
        private ToolStripMenuItem m_mnuReportFormulasManagement;
        private ToolStripMenuItem m_mnuPayrollManagement;
        private ToolStripMenuItem attendancePhotosToolStripMenuItem;
        private ToolStripMenuItem m_mnuViewPunchesOnDay;
        private ToolStripMenuItem m_mnuAutomatePunchesOnDay;
        private ToolStripMenuItem mailingToolStripMenuItem;
        private ToolStripMenuItem m_mnuSerbian;
        private ToolStripMenuItem m_mnuFrancais;
        private ToolStripMenuItem m_mnuPeruvian;
        private ToolStripMenuItem m_mnuArtSoftExport;
        private ToolStripMenuItem m_mnuWorkdayTotal;
        private ToolStripMenuItem m_mnuAccrualBalanceTransfer;
        private ToolStripMenuItem m_mnuMivaNor;
        private ToolStripMenuItem m_mnuPolski;
        private ToolStripMenuItem m_mnuReportFormulasVisibility;
        private ToolStripMenuItem m_mnuTimeCheckLawReport;
        private ToolStripMenuItem m_mnuObveroHolidayImport;
        internal ToolStripMenuItem toolStripMenuItem6;
        internal ToolStripMenuItem toolStripMenuItem7;
        private LiteGroup m_gbCloseButtons;
        private ToolStripMenuItem m_mnuRomanian;
        private ToolStripMenuItem importDataFromVelsaFenLiteToolStripMenuItem;
        private ToolStripMenuItem m_mnuFunctionKeys;
        private ToolStripMenuItem m_mnuLatvian;
        private ToolStripMenuItem m_mnuItalian;
        private ToolStripMenuItem m_mnuSettingsADFS;

        #region Dll Imports

        /// <summary>
        /// Win32 imports that read and write a window's extended style and force its frame to
        /// redraw; only SetBevel uses them.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetWindowLong(IntPtr hWnd, int Index);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SetWindowLong(IntPtr hWnd, int Index, IntPtr Value);

        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        private static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        #endregion

        /// <summary>
        /// Shows or hides the sunken 3D edge of the MDI client area; true when its style changed.
        /// </summary>
        public bool SetBevel(bool show)
        {
            // GWL_EXSTYLE selects the extended style, WS_EX_CLIENTEDGE is the sunken-edge bit, and
            // the combined SetWindowPos flags (NOSIZE, NOMOVE, NOZORDER, NOACTIVATE, FRAMECHANGED)
            // come to 0x37.
            const int GWL_EXSTYLE = -20;
            const int WS_EX_CLIENTEDGE = 0x200;
            const uint SWP_NOSIZE_NOMOVE_NOZORDER_NOACTIVATE_FRAMECHANGED = 0x0001 | 0x0002 | 0x0004 | 0x0010 | 0x0020;

            // Only the first MdiClient among the form's direct controls is changed; without one
            // the method returns false.
            foreach (Control control in this.Controls)
            {
                if (control is MdiClient client)
                {
                    int style = GetWindowLong(client.Handle, GWL_EXSTYLE);
                    // If the edge bit already matches the request, nothing is written and false is
                    // returned.
                    if (show == ((style & WS_EX_CLIENTEDGE) != 0))
                    {
                        return false;
                    }
                    // Example: a style of 0x300 with show false becomes 0x100, and a style of
                    // 0x100 with show true becomes 0x300.
                    style = show ? style | WS_EX_CLIENTEDGE : style & ~WS_EX_CLIENTEDGE;
                    SetWindowLong(client.Handle, GWL_EXSTYLE, (IntPtr)style);
                    // A changed style only takes effect on screen after SetWindowPos with
                    // FRAMECHANGED; the zero position and size are ignored because of NOSIZE and
                    // NOMOVE.
                    SetWindowPos(client.Handle, IntPtr.Zero, 0, 0, 0, 0, SWP_NOSIZE_NOMOVE_NOZORDER_NOACTIVATE_FRAMECHANGED);
                    return true;
                }
            }
            return false;
        }

        //Referencia estática a la instancia del formulario de inicio 
        private static frmMain m_instance;

        /// <summary>
        /// When the custom message NativeMethods.GO_EMPACWIN arrives, the window is brought
        /// forward; every message, that one included, still reaches the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == NativeMethods.GO_EMPACWIN)
            {
                ShowMe();
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// A minimized window is restored as maximized, not to its previous size, and then shown
        /// and activated.
        /// </summary>
        private void ShowMe()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Maximized;
            }
            Show();
            Activate();
        }

        /// <summary>
        /// Sets the edition, builds the single instance if needed and shows it modally. The
        /// edition is set before creation, so the database manager chosen in the constructor
        /// uses the requested edition.
        /// </summary>
        public new static void Open(SoftwareType softwareType)
        {
            Template.m_softwareType = softwareType;
            CreateInstance();
            // ShowDialog blocks the caller until this window closes.
            m_instance.ShowDialog();
        }

        /// <summary>
        /// Shows the form non-modally, owned by the given parent, at normal size rather than
        /// maximized.
        /// </summary>
        public static void Open(System.Windows.Forms.Form parent, SoftwareType softwareType)
        {
            Template.m_softwareType = softwareType;
            CreateInstance();
            // The window state is set before Show so the first display is already at normal size.
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.Owner = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        /// <summary>
        /// The dbManager argument matters only on the call that builds the instance; once an
        /// instance exists it is ignored. SetBevel(false) removes the MDI area's sunken edge once,
        /// at creation.
        /// </summary>
        private static void CreateInstance(BD.DbManagerBase dbManager = null)
        {
            if (m_instance == null)
            {
                m_instance = new frmMain(dbManager);
                m_instance.SetBevel(false);
            }
        }

        /// <summary>
        /// Builds the instance if needed and recomputes the plugins menu on each call: it shows
        /// only for a root user in the Enterprise edition.
        /// </summary>
        public static frmMain GetInstance()
        {
            CreateInstance();
            m_instance.m_mnuPlugins.Visible = UserInfo.Root && Template.m_softwareType == SoftwareType.Enterprise;
            return m_instance;
        }

        /// <summary>
        /// Same as the parameterless overload, except that dbManager is used when this call is the
        /// one that creates the instance.
        /// </summary>
        public static frmMain GetInstance(BD.DbManagerBase dbManager)
        {
            CreateInstance(dbManager);
            m_instance.m_mnuPlugins.Visible =UserInfo.Root && Template.m_softwareType == SoftwareType.Enterprise;
            return m_instance;
        }

        /// <summary>
        /// Clearing the static reference makes the next GetInstance or Open build a fresh window.
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance = null;
            DisposePetitionManager();
        }

        /// <summary>
        /// The whole wiring is done here, so each new window replaces Program.commManager with a
        /// new CommunicationManager and resubscribes to its events.
        /// </summary>
        public frmMain(BD.DbManagerBase dbManager = null)
        {
            InitializeComponent();
            // With no manager supplied, DbManagerSelector chooses one from
            // Template.m_softwareType, so the edition must be set before construction, as both
            // Open overloads do.
            m_manager                                               =  dbManager != null ? dbManager : new TelneBex.Database.DbManagerSelector().GetDbManager(Template.m_softwareType);
            string iniPath                                          =  Utils.IniFiles.AppPath + "Data.ini"; 
            Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler(SystemEvents_UserPreferenceChanged);
            Program.commManager                                     =  new CommunicationManager();
            Program.commManager.ReportProgressChanged               += new ProgressChanged(commManager_ReportProgressChanged);
            Program.commManager.ShowNewMessage                      += new NewMessage(commManager_ShowNewMessage);
            Program.commManager.OnTerminalAdded                     += new Communication.TerminalAdded(commManager_OnTerminalAdded);
            Program.commManager.OnTerminalRemoved                   += new Communication.TerminalRemoved(commManager_OnTerminalRemoved);
            // The window is sized to the primary screen's working area, which excludes the
            // taskbar.
            Height                                                  = Screen.PrimaryScreen.WorkingArea.Height;
            Width                                                   = Screen.PrimaryScreen.WorkingArea.Width;
            BringToFront();
            // These calls run in order and several of them set m_mnuTimeCheckSeparator; for
            // example, if the Croatian report is active but ObveRo is not, the separator ends up
            // hidden.
            IsCroatianPluginActivated();
            IsWeeklyReportPluginActivated();
            IsCroatianLawReportPluginActivated();
            IsObveRoPluginActivated();
            IsLanguagePluginActivated();
            // Both workers are created with handlers attached, but neither is started here.
            popUpManager                                            =  new PopUpManager();
            bw                                                      =  new BackgroundWorker();
            bw.DoWork                                               += bw_DoWork;
            bw.RunWorkerCompleted                                   += bw_RunWorkerCompleted;
            bwAsync                                                 =  new BackgroundWorker();
            bwAsync.DoWork                                          += bw_DoWorkAsync;
            bwAsync.RunWorkerCompleted                              += bw_RunWorkerCompleted;
        }

        /// <summary>
        /// One Enterprise flag drives every item below: each is visible only in the Enterprise
        /// edition and hidden in any other.
        /// </summary>
        public void ShowOrHideControls()
        {
            bool softwareType = Template.m_softwareType == SoftwareType.Enterprise;

            //Menú "Registro"
            m_mnuEmployeeLog.Visible                    = softwareType;
            m_mnuOrganizationChart.Visible              = softwareType;
            m_mnuProfiles.Visible                       = softwareType;
            m_mnuCalendarComparedView.Visible           = softwareType;
            m_mnuAccrualBalanceTransfer.Visible         = softwareType;

            //Menú "Terminal"
            m_mnuOpenDoor.Visible                       = softwareType;
            m_mnuDeviceStatus.Visible                   = softwareType;
            m_mnuLoadBellSchedule.Visible               = softwareType;

            //Menú "Fichadas"
            m_mnuCorrectPunches.Visible                 = softwareType;
            m_mnuPunchCorrection.Visible                = softwareType;

            //Menú "Informes"
            m_mnuReportsChangeLog.Visible               = softwareType;
            m_mnuReportFormulasManagement.Visible       = softwareType;
            mailingToolStripMenuItem.Visible            = softwareType;
            toolStripMenuItem5.Visible                  = softwareType;

            //Menú "Configuración"
            m_mnuAntipanic.Visible                      = softwareType;
            m_mnuSettingsAccruals.Visible               = softwareType;
            m_mnuSettingsBreaks.Visible                 = softwareType;
            m_mnuSettingsPayroll.Visible                = softwareType;
            m_mnuMailClientSettings.Visible             = softwareType;
            m_mnuPlugins.Visible                        = softwareType;

            //Botones de la barra principal.
            m_cmdPayroll.Visible                        = softwareType;

            mnuSeparator2.Visible                       = softwareType;
            m_mnuPayrollManagement.Visible              = softwareType;
            toolStripMenuItem4.Visible                  = softwareType;
            attendancePhotosToolStripMenuItem.Visible   = softwareType;
            m_mnuSettingsDayTypes.Visible               = softwareType;
            // Report and formula visibility is handled separately and always runs at the end of
            // this method.
            ShowOrHideReportAndFormulasVisibility();
        }

        /// <summary>
        /// Opens the current user's registry key under SOFTWARE and compares a value, whose name is
        /// a hash of "ActivationCode", to an expected string; the item is hidden when the key is
        /// missing or the value does not match.
        /// </summary>
        private void IsBririrenPluginActivated()
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\ZallaTec");
            if (key == null)
            {
                m_mnuMivaNor.Visible  = false;
                m_mnuMivaNor.Visible = false;
                return;
            }
            // The "as string" cast turns a missing or non-string value into null, which never
            // matches, so the item is hidden.
            if ((key.GetValue(Encryption.Hash("ActivationCode")) as string) == "<BRIRIREN_PLUGIN_ACTIVATION_HASH>")
            {
                m_mnuMivaNor.Visible = true;
                m_mnuMivaNor.Visible = true;
            }
            else
            {
                m_mnuMivaNor.Visible = false;
                m_mnuMivaNor.Visible = false;
            }
        }

        /// <summary>
        /// Same registry check as above for the weekly report: the workday-total item and the
        /// shared separator are shown together only when the value matches.
        /// </summary>
        private void IsWeeklyReportPluginActivated()
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\ZallaTec");
            if (key == null)
            {
                m_mnuWorkdayTotal.Visible                           = false;
                m_mnuTimeCheckSeparator.Visible                     = false;
                return;
            }
            if ((key.GetValue(Encryption.Hash("WeeklyReport")) as string) == "<WEEKLY_REPORT_PLUGIN_ACTIVATION_HASH>")
            {
                m_mnuWorkdayTotal.Visible                           = true;
                m_mnuTimeCheckSeparator.Visible                     = true;
            }
            else
            {
                m_mnuWorkdayTotal.Visible                           = false;
                m_mnuTimeCheckSeparator.Visible                     = false;
            }
        }

        /// <summary>
        /// Same registry check for the ObveRo holiday import. Because it runs last in the
        /// constructor, its result is the final state of the shared separator.
        /// </summary>
        private void IsObveRoPluginActivated()
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\ZallaTec");
            if (key == null)
            {
                m_mnuObveroHolidayImport.Visible              = false;
                m_mnuTimeCheckSeparator.Visible                    = false;
                return;
            }
            if ((key.GetValue(Encryption.Hash("ObveRo")) as string) == "<HOLIDAY_IMPORT_PLUGIN_ACTIVATION_HASH>")
            {
                m_mnuObveroHolidayImport.Visible              = true;
                m_mnuTimeCheckSeparator.Visible                    = true;
            }
            else
            {
                m_mnuObveroHolidayImport.Visible              = false;
                m_mnuTimeCheckSeparator.Visible                    = false;
            }
        }

        /// <summary>
        /// This check can only show the Latvian item; when the plugin is not active the item keeps
        /// its designer default.
        /// </summary>
        private void IsLanguagePluginActivated()
        {
            if (NorreTra.Plugins.PluginManager.Get("LatvianLanguage", "<LATVIAN_PLUGIN_ACTIVATION_HASH>"))
            {
                m_mnuLatvian.Visible = true;
            }
        }
        /// <summary>
        /// Unlike the registry checks, activation is read from the plugin manager's
        /// Plugin.CroatianReport.Activated flag.
        /// </summary>
        private void IsCroatianPluginActivated()
        {
            bool activated  = NorreTra.Plugins.Plugin.CroatianReport.Activated;
            m_mnuTimeCheckReport.Visible                            = activated;
            m_mnuTimeCheckSeparator.Visible                         = activated;
        }

        /// <summary>
        /// Also sets the shared separator, which IsObveRoPluginActivated overwrites later in the
        /// constructor.
        /// </summary>
        private void IsCroatianLawReportPluginActivated()
        {
            bool activated  = NorreTra.Plugins.Plugin.CroatianLawReport.Activated;
            m_mnuTimeCheckLawReport.Visible                         = activated;
            m_mnuTimeCheckSeparator.Visible                         = activated;
        }

        private long GetWarningsCount(string szCompany)
        {
            return 0;
        }

        /// <summary>
        /// The employee log is hidden for a non-root user who lacks all seven check privileges;
        /// otherwise the edition decides.
        /// </summary>
        public void SetControlsVisibility()
        {
            if (!UserInfo.Root && !Privileges.ActivePrivileges.CanSeeChecksAccessPunches && !Privileges.ActivePrivileges.CanSeeChecksDailyLog && !Privileges.ActivePrivileges.CanSeeChecksMonthlyAccruals && !Privileges.ActivePrivileges.CanSeeChecksPayroll && !Privileges.ActivePrivileges.CanSeeChecksPunches && !Privileges.ActivePrivileges.CanSeeChecksWeeklyAccruals && !Privileges.ActivePrivileges.CanSeeChecksWeeklyPayroll)
            {
                m_mnuEmployeeLog.Visible                        = false;
            }
            else
            {
                m_mnuEmployeeLog.Visible                        = Template.m_softwareType == SoftwareType.Enterprise;
            }

            if (!UserInfo.Root)
            {
                // Non-root users get a menu adjusted by ChangeMenu.
                ChangeMenu();
            }

            // With ADFS active, the ADFS settings item shows and password change hides; otherwise
            // both keep their current visibility.
            if (NorreTra.Plugins.Plugin.ADFS_MSAL.Activated)
            {
                m_mnuSettingsADFS.Visible                       = true;
                m_cmdChangePassword.Visible                     = false;
            }
        }

        /// <summary>
        /// Hides the status-bar progress bar when a report pop-up is hidden.
        /// </summary>
        private void task_ReportPopHidden(object sender, EventArgs e)
        {
            m_pbProgress.Visible = false;
        }

        private void frmPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A busy worker or a prompt that is already open cancels this close request at once.
            if (bw.IsBusy == true || isClosing)
            {
                e.Cancel = true;
                return;
            }
            // When changeLanguage is set, this block is skipped and e.Cancel stays false, so the
            // form closes without asking.
            if (!changeLanguage)
            {
                isClosing = true;
                DialogResult result = MessageBox.Show(Idioma.MessageBoxText.CloseApplication, Program.SoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Answering No cancels the close; Yes lets it go ahead.
                e.Cancel = (result == DialogResult.No);

                if (e.Cancel)
                {
                    // When the user declines to close and no companies exist, they are offered the
                    // company form. Declining that too calls Close(), whose nested FormClosing is
                    // cancelled because isClosing is still true, and then e.Cancel = false lets
                    // this outer close go through.
                    if (m_cmbCompanies.ItemCount == 0)
                    {
                        if (MessageBox.Show(Idioma.MessageBoxText.NoCompany, Program.SoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            frmCompanies.Open(this);
                        }
                        else
                        {
                            Close();
                            e.Cancel = false;
                        }
                    }
                }
                else
                {
                    // On a confirmed close, PhotoManagement deletes photos for Template.companyId,
                    // but only if a company is selected in the combo.
                    if (m_cmbCompanies.SelectedIndex >= 0)
                    {
                        PhotoManagement photoManagement = new PhotoManagement(DrasaNix.Template.companyId);
                        photoManagement.DeletePhotos();
                    }
                }
                // Reset so that a later close attempt prompts again.
                isClosing = false;
            }
        }

        /// <summary>
        /// Each menu handler below opens its child form and passes this window as the parent.
        /// </summary>
        private void m_mnuEmployeeManagement_Click(object sender, EventArgs e)
        {
            frmEmployee.Open(this);
        }

        private void m_mnuOrganizationChart_Click(object sender, EventArgs e)
        {
            frmOrganizationChart.Open(this);
        }

        private void m_mnuWorkday_Click(object sender, EventArgs e)
        {
            frmWorkdays.Open(this);
        }

        private void m_mnuCalendars_Click(object sender, EventArgs e)
        {
            frmCalendarios.Open(this);
        }

        private void m_mnuCalendarComparedView_Click(object sender, EventArgs e)
        {
            frmCalendarEmployees.Open(this, true);
        }

        private void m_mnuRelocateEmployees_Click(object sender, EventArgs e)
        {
            frmEmpleadosReubicar.Open(this);
        }

        private void m_mnuProfiles_Click(object sender, EventArgs e)
        {
            frmProfiles.Open(this);
        }

        private void m_mnuEmployeeLog_Click(object sender, EventArgs e)
        {
            frmEmployeeLogs.Open(this, string.Empty, string.Empty);
        }

        private void m_mnuCompanyManagement_Click(object sender, EventArgs e)
        {
            frmCompanies.Open(this);
        }

        /// <summary>
        /// This form is opened without a parent, unlike the other menu forms.
        /// </summary>
        private void mnuDataTransfer_Click(object sender, EventArgs e)
        {
            frmCompanyDataTransfer.Open();
        }

        private void m_mnuExport_Click(object sender, EventArgs e)
        {
        }

        private void m_mnuSettingsCenters_Click(object sender, EventArgs e)
        {
            frmCenters.Open(this);
        }

        private void m_mnuSettingsDepartments_Click(object sender, EventArgs e)
        {
            frmDepartments.Open(this);
        }

        /// <summary>
        /// Does the same thing as m_mnuManualBackup_Click: it opens the manual backup form with the
        /// manual backup chosen for m_manager.
        /// </summary>
        private void mnuGenerateBackup_Click(object sender, EventArgs e)
        {
            NorreTra.Form.frmManualBackup.Open(this, Backups.BackupManager.GetManualBackup(m_manager), m_manager);
        }

        /// <summary>
        /// Restores a backup. The petition manager sleeps during the restore, the source is either
        /// a script backup (SoftwareType.All) or the manual backup depending on the
        /// Backup.GenerateScript behaviour, and the companies are then reloaded.
        /// </summary>
        private void m_mnuRestoreBackup_Click(object sender, EventArgs e)
        {
            if (petitionManager != null)
                petitionManager.GoToSleep();
            if (CommonData.ConditionalBehaviours.SELNOLIX.Backup.GenerateScript)
            {
                NorreTra.Form.frmRestoreBackup.Open(m_manager, Backups.BackupManager.GetScriptBackup(SoftwareType.All, null, CommonData.ConditionalBehaviours.SELNOLIX.Backup.CheckBackupVersions));
            }
            else
            {
                NorreTra.Form.frmRestoreBackup.Open(m_manager, Backups.BackupManager.GetManualBackup(m_manager));
            }
            LoadCompanies();

            // The petition manager is woken only when the program is linked to Atalaya; otherwise
            // it stays asleep after the restore.
            if (AtalayaSettings.LinkedToAtalaya && petitionManager != null)
                petitionManager.AwakeYouBastard();
        }

        private void m_mnuAutomaticBackup_Click(object sender, EventArgs e)
        {
            NorreTra.Form.frmAutomaticBackup.Open(this, Program.m_backupManager, m_manager);
        }

        private void m_mnuManualBackup_Click(object sender, EventArgs e)
        {
            NorreTra.Form.frmManualBackup.Open(this, Backups.BackupManager.GetManualBackup(m_manager), m_manager);
        }

        private void m_mnuEvents_Click(object sender, EventArgs e)
        {
            frmEvents.Open(this);
        }

        private void m_mnuMailClientSettings_Click(object sender, EventArgs e)
        {
            frmMailClientSettings.Open(this);
        }

        private void mnuBreaks_Click(object sender, EventArgs e)
        {
            frmBreaks.Open(this);
        }

        private void m_mnuPunchSettings_Click(object sender, EventArgs e)
        {
            frmPunchesSettings.Open(this);
        }

        private void mnuDayTypes_Click(object sender, EventArgs e)
        {
            frmDayTypes.Open(this);
        }

        private void mnuPayroll_Click(object sender, EventArgs e)
        {
            frmPayroll.Open(this);
        }

        private void mnuPayrollItems_Click(object sender, EventArgs e)
        {
            frmPayrollItem.Open(this);
        }

        private void m_mnuAntipanic_Click(object sender, EventArgs e)
        {
            frmAntiPanicReportSettings.Open(this);
        }
        
        private void mnuVelsaFenProImport_Click(object sender, EventArgs e)
        {
            frmEntertransferImport.Open(this);
        }

        /// <summary>
        /// Device locators are reloaded from the database right after frmTerminals.Open returns, so
        /// the in-memory list is refreshed after terminal management.
        /// </summary>
        private void m_mnuTerminalManagement_Click(object sender, EventArgs e)
        {
            frmTerminals.Open(this,GetDbSettings());
            LoadDeviceLocatorsFromDatabase();
        }

        private void m_mnuTerminalToCommunicate_Click(object sender, EventArgs e)
        {
            frmTerminalsComunicate.Open(this);
        }

        private void m_mnuDeviceStatus_Click(object sender, EventArgs e)
        {
            frmTerminalsStatus.Open(this);
        }
    }
}
