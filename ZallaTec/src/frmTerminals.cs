/*
 * Edits terminal records in a Windows Forms window that keeps only one open instance per process.
 * The constructor wires radio-button groups to enum values and fills the combo boxes. IsValid
 * checks the terminal code, the holiday rows, the connection fields and the time-zone fields
 * before saving. ExecuteSave then runs a chain of saves inside one transaction, with each step
 * gated on the previous one succeeding. After the database work it registers the device again with
 * the communication manager, may register a device locator, and records the terminal's active
 * state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using BD;
using Communication;
using CommonData;
using CommonData.CodeLenghts;
using CommonData.Devices;
using CommonData.EnterpriseRepository;
using CommonData.PushSDK;
using DrasaNix;
using ZkSoftwareEU;
using TelneBex.Forms;
using NorreTra;
using NorreTra.Communication;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using DeviceModel = CommonData.Devices.DeviceModel;

namespace ZallaTec
{
    public partial class frmTerminals : StandardFormWithTabTemplate
    {
        private const int ConnectOK = 0;
        private const int ConnectionError = 1;
        private const int RequiredFieldMissing = 2;
        private const int ModelMissmatch = 3;
        private const int Other = 4;
        private const int ControlsSize = 198;
        /// <summary>
        /// Both table names are chosen once, when the class is first used, from the conditional
        /// database check, and stay fixed for the rest of the process.
        /// </summary>
        private static string TerminalGroupsTable = CommonData.ConditionalBehaviours.DatabaseCommon.Use1812() ? "TERMINALES_ACCESOS_GRUPOS" : "TERMINALES_GRUPOS";
        private static string TerminalSlotsTable = CommonData.ConditionalBehaviours.DatabaseCommon.Use1812() ? "TERMINALES_ACCESOS_FRANJAS" : "TERMINALES_FRANJAS";
        private LiteTextBox m_tbDeviceName;

        private const int m_bellsPerDay = 12;

        private DeviceType deviceType;
        private bool m_deviceMustBeConfiguredToAllowUserValidTimeFun;
        private BD.DbSettings m_dbSettings;

        /// <summary>
        /// Device models grouped as fingerprint readers. FaceModels below lists face readers in the
        /// same way.
        /// </summary>
        private static DeviceModel[] FingerprintModels =
    {
            DeviceModel.ZEM360, DeviceModel.ZEM800, DeviceModel.ZEM800_ID, DeviceModel.ZEM800_WIFI, DeviceModel.ZEM740,
            DeviceModel.ZEM100, DeviceModel.ZEM700, DeviceModel.ZEM700_ID, DeviceModel.ZEM560_TFT, DeviceModel.ZEM510_TFT, DeviceModel.X938,DeviceModel.Iface202, DeviceModel.Iface202_ID,
            DeviceModel.ThreeCProComplete, DeviceModel.ThreeCProLite,
            DeviceModel.WBD200,
            DeviceModel.zkbiotablet,
            DeviceModel.zkbiotablet_with_bat,
            DeviceModel.zkbiotablet_WIFI,
            DeviceModel.zkbiotablet_ID,
            DeviceModel.zkbiotablet_ID_with_bat,
            DeviceModel.zkbiotablet_ID_WIFI
    };

        private static DeviceModel[] FaceModels =
        {
            DeviceModel.Iface700,
            DeviceModel.Iface700_ID,
            DeviceModel.Iface600,
            DeviceModel.Iface600_ID,
        };

        private static DeviceModel[] BiometryModels;

        /// <summary>
        /// The single shared form. The Open overloads and GetInstance create it only while it is
        /// null, and ClearInstance resets it so the next call builds a fresh form.
        /// </summary>
        private static frmTerminals m_instance;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip m_mnuBells;
        private System.Windows.Forms.ToolStripMenuItem m_mnuCopyBells;
        private System.Windows.Forms.ToolStripMenuItem m_mnuPasteBells;
        internal System.Windows.Forms.ImageList ilIcons;
        private DrasaNix.LiteComboBox m_cmbModel;
        private System.Windows.Forms.RadioButton m_rbAttendance;
        private System.Windows.Forms.RadioButton m_rbAttendanceAccess;
        private System.Windows.Forms.RadioButton m_rbAccess;
        private System.Windows.Forms.RadioButton m_rbSerial;
        private System.Windows.Forms.RadioButton m_rbEthernet;
        private System.Windows.Forms.RadioButton m_rbFKeys;
        private System.Windows.Forms.RadioButton m_rbWorkcode;
        private System.Windows.Forms.Label m_lblEthernetPort;
        private System.Windows.Forms.Label m_lblAddress;
        private DrasaNix.LiteTextBox m_txtPort;
        private DrasaNix.LiteTextBox m_txtAddress;
        private DrasaNix.LiteComboBox m_cmbPort;
        private System.Windows.Forms.Label m_lblSerialPort;
        private DrasaNix.RadioButtonGroup m_gbDeviceType;
        private System.Windows.Forms.TabPage m_tpBells;
        private XPTable.Models.TableModel m_tmBells;
        private DrasaNix.LiteTable m_lvBells;
        private XPTable.Models.TextColumn chBellDay;
        private XPTable.Models.TimeColumn chTime1;
        private XPTable.Models.TimeColumn chTime2;
        private XPTable.Models.TimeColumn chTime3;
        private XPTable.Models.TimeColumn chTime4;
        private XPTable.Models.TimeColumn chTime5;
        private XPTable.Models.TimeColumn chTime6;
        private XPTable.Models.TableModel m_tmHolidays;
        private XPTable.Models.ColumnModel m_cmHolidays;
        private XPTable.Models.DateTimeColumn chHolidayStart;
        private XPTable.Models.DateTimeColumn chHolidayEnding;
        private XPTable.Models.ButtonColumn chAddHoliday;
        private System.Windows.Forms.TabPage m_tpTimeSlots;
        private DrasaNix.LiteTable m_lvTimeZones;
        private XPTable.Models.TextColumn chTzCode;
        private XPTable.Models.TextColumn chTzDescription;
        private XPTable.Models.TableModel m_tmTimeSlots;
        private System.Windows.Forms.TabPage m_tpGroups;
        private DrasaNix.LiteTable m_lvGroups;
        private XPTable.Models.TableModel m_tmGroups;
        private XPTable.Models.ColumnModel m_cmGroups;
        private XPTable.Models.TextColumn chGrupo;
        private XPTable.Models.TextColumn chGroupDescription;
        private XPTable.Models.ComboBoxColumn chTimeZone1;
        private XPTable.Models.ComboBoxColumn chTimeZone2;
        private XPTable.Models.ComboBoxColumn chTimeZone3;
        private DrasaNix.RadioButtonGroup m_gbCommunication;
        private DrasaNix.RadioButtonGroup m_gbEvent;
        private DrasaNix.LiteButton m_cmdTest;
        private XPTable.Models.ColumnModel m_cmTimeZones;
        private XPTable.Models.ColumnModel m_cmBell;
        private ZkSoftwareEU.CZKEUEMNetClass Zk;
        private System.Windows.Forms.TabPage m_tpPushSDK;
        private System.Windows.Forms.PrintDialog printDialog1;
        private DrasaNix.ImageComboItem utc_12;
        private DrasaNix.ImageComboItem utc_11;
        private DrasaNix.ImageComboItem utc_10;
        private DrasaNix.ImageComboItem utc2;
        private DrasaNix.ImageComboItem utc3;
        private DrasaNix.ImageComboItem utc4;
        private DrasaNix.ImageComboItem utc5;
        private DrasaNix.ImageComboItem utc6;
        private DrasaNix.ImageComboItem utc7;
        private DrasaNix.ImageComboItem utc8;
        private DrasaNix.ImageComboItem utc9;
        private DrasaNix.ImageComboItem utc10;
        private DrasaNix.ImageComboItem utc11;
        private DrasaNix.ImageComboItem utc12;
        private DrasaNix.ImageComboItem utc13;
        private DrasaNix.ImageComboItem utc_7;
        private DrasaNix.ImageComboItem utc_9;
        private DrasaNix.ImageComboItem utc_8;
        private DrasaNix.ImageComboItem utc_6;
        private DrasaNix.ImageComboItem utc_5;
        private DrasaNix.ImageComboItem utc_4;
        private DrasaNix.ImageComboItem utc_3;
        private DrasaNix.ImageComboItem utc_2;
        private DrasaNix.ImageComboItem utc_1;
        private DrasaNix.ImageComboItem utc0;
        private DrasaNix.ImageComboItem utc1;
        private System.Windows.Forms.TabPage m_tpEvents;
        private Formularios.Terminals.TerminalEventsControl terminalEventsControl1;
        private DrasaNix.LiteGroup m_gbEventValidity;
        private DrasaNix.LiteGroup m_gbAllowedEvents;
        private Formularios.Terminals.TerminalAllowedEventsControl terminalAllowedEventsControl1;
        private System.Windows.Forms.Label m_lblDeviceModelLabel;
        private DrasaNix.LiteCheckBox m_chkUpdateUsers;
        private DrasaNix.LiteCheckBox m_chkEnableDST;
        private DrasaNix.LiteCheckBox m_chkPushEnabled;
        private DrasaNix.LiteGroup m_lgDST;
        private System.Windows.Forms.Label m_lblDSTExplanation;
        private DrasaNix.LiteGroup m_lgABD;
        private DrasaNix.LiteTimeSpanUpDown m_dpABDHour;
        private DrasaNix.LiteComboBox m_cmbABDWeek;
        private DrasaNix.LiteComboBox m_cmbABDDay;
        private DrasaNix.LiteComboBox m_cmbABDMonth;
        private System.Windows.Forms.Label m_lblABDMonth;
        private System.Windows.Forms.Label m_lblABDWeek;
        private System.Windows.Forms.Label m_lblABDHour;
        private System.Windows.Forms.Label m_lblABDDay;
        private DrasaNix.LiteGroup m_lgAFD;
        private DrasaNix.LiteTimeSpanUpDown m_dpAFDHour;
        private DrasaNix.LiteComboBox m_cmbAFDWeek;
        private DrasaNix.LiteComboBox m_cmbAFDDay;
        private DrasaNix.LiteComboBox m_cmbAFDMonth;
        private System.Windows.Forms.Label m_lblAFDMonth;
        private System.Windows.Forms.Label m_lblAFDWeek;
        private System.Windows.Forms.Label m_lblADFHour;
        private System.Windows.Forms.Label m_lblAFDDay;
        private DrasaNix.LiteGroup m_lgTerminalInfo;
        private DrasaNix.LiteTextBox m_txtSerial;
        private DrasaNix.LiteComboBox m_cmbUtc;
        private System.Windows.Forms.Label m_lblSerial;
        private System.Windows.Forms.Label label1;
        private DrasaNix.LiteCheckBox m_chkShowAdvancedOptions;
        private DrasaNix.LiteButton m_cmdAutodetect;
        private System.Windows.Forms.Label m_lblDeviceModel;
        private System.Windows.Forms.Label m_lblModelFamily;
        private System.Windows.Forms.Label m_lblModelFamilyLabel;
        private DrasaNix.LiteButton m_cmdCopy;
        private DrasaNix.LiteButton m_cmdTimeZones;
        private System.Windows.Forms.TabControl m_tcPushSDK;
        private System.Windows.Forms.TabPage m_tpDST;
        private System.Windows.Forms.TabPage m_tpTools;
        private DrasaNix.LiteButton m_btnQueryPunches;

        /// <summary>
        /// The getter returns only the stored value. The setter also checks the matching radio
        /// button for the three known types; any other value is stored with no radio button
        /// changed.
        /// </summary>
        private DeviceType DeviceType
        {
            get
            {
                return deviceType;
            }
            set
            {
                deviceType = value;
                switch (value)
                {
                    case DeviceType.AccessOnly:
                        m_rbAccess.Checked = true;
                        break;
                    case DeviceType.AttendanceAccess:
                        m_rbAttendanceAccess.Checked = true;
                        break;
                    case DeviceType.AttendanceOnly:
                        m_rbAttendance.Checked = true;
                        break;
                }
            }
        }

        public static void Open(BD.DbSettings dbSettings)
        {
            CreateInstance(dbSettings);
            m_instance.Show();
        }

        /// <summary>
        /// Unlike the parameterless overload, this puts the form back to Normal, attaches it as an
        /// MDI child of the parent and activates it, so an existing instance is restored and
        /// brought forward.
        /// </summary>
        public static void Open(Form parent, BD.DbSettings dbSettings)
        {
            CreateInstance(dbSettings);
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        /// <summary>
        /// dbSettings is used only when a new instance is built; if an instance already exists, the
        /// argument is ignored.
        /// </summary>
        private static void CreateInstance(BD.DbSettings dbSettings)
        {
            if (m_instance == null)
            {
                m_instance = new frmTerminals(dbSettings);
            }
        }

        public static frmTerminals GetInstance(BD.DbSettings dbSettings)
        {
            CreateInstance(dbSettings);
            return m_instance;
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        /// <summary>
        /// Per-weekday bell map, filled by InitBellMap during construction.
        /// </summary>
        private Dictionary<DayOfWeek, string[]> m_dbBellMap = new Dictionary<DayOfWeek, string[]>();

        public frmTerminals(BD.DbSettings dbSettings)
        {
            m_dbSettings = dbSettings;
            // InitializeComponent must run first because the steps after it assign properties on
            // the designer-created controls.
            InitializeComponent();
            AddHiddenControls();

            // The company id suffix selects the per-company terminal table used by the base form's
            // save logic.
            m_mainTable = "TERMINALES" + DrasaNix.Template.companyId;
            CodeLength = CommonData.CodeLenghts.CodeLengths.DeviceId;

            m_gbDeviceType.StyleNormal = new StyleGroupProperty(m_gbDeviceType.StyleNormal);
            //Add access, attendance/access and attendance terminal radio buttons (in this order) in order to make the DeviceType property get/set work properly.
            m_gbDeviceType.AddRadioButton((int)DeviceType.AccessOnly, m_rbAccess);
            m_gbDeviceType.AddRadioButton((int)DeviceType.AttendanceAccess, m_rbAttendanceAccess);
            m_gbDeviceType.AddRadioButton((int)DeviceType.AttendanceOnly, m_rbAttendance);
            // Mapping each radio button to its enum value lets m_gbEvent.Value be cast straight to
            // EventPunchType when the device is registered in ExecuteSave.
            m_gbCommunication.AddRadioButton((int)ConnectionType.ConnectionCOM, m_rbSerial);
            m_gbCommunication.AddRadioButton((int)ConnectionType.ConnectionETHERNET, m_rbEthernet);
            m_gbEvent.AddRadioButton((int)EventPunchType.PunchByKeys, m_rbFKeys);
            m_gbEvent.AddRadioButton((int)EventPunchType.PunchByStatus, m_rbWorkcode);
            InitBellMap();


            // Nullable time cells let a bell slot be left empty rather than forced to a time.
            chTime1.IsNullable = chTime2.IsNullable = chTime3.IsNullable = 
                chTime4.IsNullable = chTime5.IsNullable = chTime6.IsNullable = true;

            chHolidayStart.ShowYear = chHolidayEnding.ShowYear = true;

            LoadTerminalModels();
            LoadCommunicationPorts();
            LoadMonths();
            LoadWeeks();
            LoadDays();
        }

        /// <summary>
        /// Adds an invisible text box bound to the "Nombre" column. Its TextChanged handler keeps
        /// the device model label in step with the stored name whenever a record loads it.
        /// </summary>
        private void AddHiddenControls()
        {
            m_tbDeviceName = new LiteTextBox();
            m_tbDeviceName.Visible = false;
            m_tbDeviceName.DbField = "Nombre";
            m_tbDeviceName.IsDbNullable = true;
            m_tbDeviceName.TextChanged += new EventHandler(tbDeviceName_TextChanged);
            Controls.Add(m_tbDeviceName);
        }

        /// <summary>
        /// An empty or null name is shown as the localized Unknown text rather than a blank label.
        /// </summary>
        private void tbDeviceName_TextChanged(object sender, EventArgs e)
        {
            var deviceName = ((LiteTextBox)sender).Text;
            if (string.IsNullOrEmpty(deviceName))
            {
                deviceName = Idioma.Miscelanea.Unknown;
            }
            UpdateDeviceModelLabel(deviceName);
        }

        /// <summary>
        /// Works only for a saved record, because the time-slot form needs an existing terminal
        /// code. Time zones and then groups are reloaded after Open returns so the group combo
        /// columns show the zones just edited.
        /// </summary>
        private void m_cmdTimeZones_Click(object sender, EventArgs e)
        {
            if (!newRecord)
            {
                frmTerminalsTimeSlots.GetInstance().terminalId = code;
                frmTerminalsTimeSlots.Open();
                LoadTimeZones();
                LoadGroups();
            }
        }

        /// <summary>
        /// The terminal id and description are set before LoadData so the copy form loads data for
        /// this terminal. The MDI parent is activated afterwards when there is one.
        /// </summary>
        private void m_cmdCopy_Click(object sender, EventArgs e)
        {
            if (!newRecord)
            {
                frmTerminalsCopy form = frmTerminalsCopy.GetInstance();
                form.terminalId = code;
                form.terminalDescription = m_txtDescription.Text;
                form.LoadData();
                frmTerminalsCopy.Open();
                if (MdiParent != null)
                {
                    MdiParent.Activate();
                }
            }
        }

        /// <summary>
        /// Root users keep the buttons as they are. For other users, New, Save, Delete and Accept
        /// are enabled only with Full terminal privilege and disabled for any lower level.
        /// </summary>
        public void SetUserPrivileges()
        {
            if (!UserInfo.Root)
            {
                m_cmdNew.Enabled =  Privileges.ActivePrivileges.TerminalsPrivilege == AccessPrivilege.Full;
                m_cmdSave.Enabled = Privileges.ActivePrivileges.TerminalsPrivilege == AccessPrivilege.Full;
                m_cmdDelete.Enabled = Privileges.ActivePrivileges.TerminalsPrivilege == AccessPrivilege.Full;
                
                m_cmdAccept.Enabled = Privileges.ActivePrivileges.TerminalsPrivilege == AccessPrivilege.Full;
            }
        }

        /// <summary>
        /// CheckErrors returns true when a control has no error. An invalid code goes straight to
        /// the final branch: the first tab is selected and the blank-field error is shown.
        /// </summary>
        protected override bool IsValid()
        {
            if (m_txtCode.CheckErrors())
            {
                if (!ValidSettings())
                {
                    MessageBox.Show(Idioma.MessageBoxText.InvalidHoliday, Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // A serial connection passes once the code and holidays are valid; address, port,
                // description, DST and serial-number checks apply only to Ethernet.
                if (m_rbSerial.Checked)
                {
                    return true;
                }

                // IsValidDST is called before the address check so its error markers are set too.
                // It may select tab 1, and the block below switches back to tab 0 when the address
                // or port is wrong.
                bool validDST = IsValidDST();
                //si tiene error |o el puerto está vacío
                if (!m_txtAddress.CheckErrors() || string.IsNullOrEmpty(m_txtPort.Text))
                {
                    m_tcData.SelectTab(0);
                    if (string.IsNullOrEmpty(m_txtAddress.Text))
                    {
                        m_txtAddress.SetError(Idioma.Miscelanea.NoBlankField);
                    }
                    if (string.IsNullOrEmpty(m_txtPort.Text))
                    {
                        m_txtPort.SetError(Idioma.Miscelanea.NoBlankField);
                    }
                }
                // Ethernet needs DST fields valid, and address, port and description non-empty.
                // With push enabled, the serial number must also be filled; for example, push
                // checked with an empty serial makes the result false.
                return validDST && m_txtAddress.Text != string.Empty &&
                        m_txtPort.Text != string.Empty &&
                        m_txtDescription.Text != string.Empty &&
                        (!m_chkPushEnabled.Checked ||
                        (m_chkPushEnabled.Checked && !string.IsNullOrEmpty(m_txtSerial.Text)));
            }
            m_tcData.SelectTab(0);
            m_txtCode.SetError(Idioma.Miscelanea.NoBlankField);
            return false;
        }

        /// <summary>
        /// Row 0 is handled by the first test alone. Every row from index 1 on must have both a
        /// start and an end date, or the holidays are rejected.
        /// </summary>
        private bool ValidSettings()
        {
            if (m_tmHolidays[0, 0].Data != null || m_tmHolidays[0, 1].Data != null)
            {
                if (m_tmHolidays.Rows.Count == 0 && !m_tmHolidays[0, 2].Enabled)
                {
                    return false;
                }
            }
            for (int i = 1; i < m_tmHolidays.Rows.Count; i++)
            {
                if (m_tmHolidays[i, 0].Data == null || m_tmHolidays[i, 1].Data == null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when newDate lies inside any other row's start–end range, with both ends included.
        /// Skipping row keeps the row being edited from matching itself. For example, with another
        /// row spanning day 1 to day 5, newDate on day 5 returns true. Each other row must hold
        /// DateTime values in both cells, or the cast throws.
        /// </summary>
        private bool Overlapping(DateTime newDate, int row)
        {
            DateTime prevDate;
            DateTime endingDate;
            for (int i = 0; i < m_tmHolidays.Rows.Count; i++)
            {
                if (i != row)
                {
                    prevDate = (DateTime)m_tmHolidays[i, 0].Data;
                    endingDate = (DateTime)m_tmHolidays[i, 1].Data;
                    if (newDate >= prevDate && newDate <= endingDate)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// For each other row, this tests two conditions in turn. Against an existing range of day
        /// 10 to day 20: a new range of 5–8 fails the first test and returns false; 15–25 passes
        /// both tests and returns true; 25–30 passes the first test, fails the second (25&gt;20 and
        /// 30&gt;20), and returns false.
        /// </summary>
        private bool Overlapping(DateTime newStart, DateTime newEnding, int row)
        {
            DateTime prevStart;
            DateTime prevEnding;
            for (int i = 0; i < m_tmHolidays.Rows.Count; i++)
            {
                if (i != row)
                {
                    prevStart = (DateTime)m_tmHolidays[i, 0].Data;
                    prevEnding = (DateTime)m_tmHolidays[i, 1].Data;
                    if (newStart >= prevStart || newEnding >= prevStart)
                    {
                        if (newStart <= prevEnding || newEnding <= prevEnding)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Each step runs only while ok is still true, so the first failure skips every later
        /// database step and the result reports failure to the caller.
        /// </summary>
        protected override bool ExecuteSave(BD.IDB transaction)
        {
            bool ok = base.ExecuteSave(transaction);
            // Access rows need the terminal code, so they are inserted only when a new record is
            // first stored.
            if (ok && newRecord)
            {
                ok = SaveAccessInformation(transaction, code);
            }

            if (ok)
            {
                ok = SaveGroups(transaction);
            }

            // Bells are written only when they changed. The reboot-and-upload prompt appears only
            // when the extractor service's bell task is off, and the upload happens only when the
            // user answers Yes.
            if (ok && BellsModified())
            {
                ok = SaveBells(transaction);
                if (ok)
                {
                    if (!Program.ExtractorServiceConfig.UpdateBellsTaskOn &&
                        MessageBox.Show(Idioma.MessageBoxText.DeviceRebootConfirm_bells, Text,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        UploadBellsToDevice();
                    }
                }
                else
                {
                    // A failed bell save leaves ok false, so events, holidays, users, push data
                    // and device registration are all skipped.
                    MessageBox.Show(Idioma.MessageBoxText.BellsUploadFailed, Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            if (ok)
            {
                ok = terminalEventsControl1.Save(transaction);
            }

            if (ok)
            {
                ok = terminalAllowedEventsControl1.Save(transaction);
            }

            if (ok)
            {
                ok = SaveHolidays(transaction);
            }

            // Employees are pushed to the device only when the update-users box is checked.
            if (ok && m_chkUpdateUsers.Checked)
            {
                ok = UpdateDeviceWithEmployees(transaction);
            }

            if (ok)
            {
                ok = UpdateDeviceWithEvents(transaction);
            }

            if (ok)
            {
                ok = SavePushSDKInformation(transaction);
            }

            // The device is deleted and then added again, so the communication manager holds the
            // current address, port, model, type, punch mode, serial number, UTC key and push
            // flag. The port comes from the text box for Ethernet and from the serial-port combo
            // key otherwise.
            if (ok)
            {
                int port = Utils.Conversor.StringToInt(m_rbEthernet.Checked ? m_txtPort.Text : m_cmbPort.SelectedKey);
                DeviceModel model = (DeviceModel)(Utils.Conversor.StringToInt(m_cmbModel.SelectedKey));

                Program.commManager.DeleteDevice(code);
                Program.commManager.AddDevice(code, m_rbEthernet.Checked, m_txtAddress.Text, port, model, deviceType, (EventPunchType)m_gbEvent.Value, m_txtSerial.Text, m_cmbUtc.SelectedKey, m_chkPushEnabled.Checked);

                // newRecord is still true at this point for a record that has just been inserted,
                // so AddTerminal runs only on first save.
                if (newRecord)
                {
                    AddTerminal();
                }

                DrasaNix.Template.newTerminal = true;
            }

            // This step does not check ok. It runs whenever the connection is Ethernet, push is
            // enabled and a serial number is present.
            if (m_rbEthernet.Checked && m_chkPushEnabled.Checked && !string.IsNullOrEmpty(m_txtSerial.Text))
            {
                AddOrUpdateDeviceLocator();
            }

            if (ok && m_deviceMustBeConfiguredToAllowUserValidTimeFun)
            {
                ConfigureDeviceToAllowUserValidTimeFun();
            }

            // Writes the Active state row last, after the device work; InsertTerminalState adds it
            // only if one is not already there.
            if (ok)
            {
                ok = InsertTerminalState(transaction, DbRowState.Active);
            }

            return ok;
        }

        /// <summary>
        /// The address box may hold an IP or a host name. A name is resolved by DNS and its first
        /// address is used; a failed lookup throws, and an empty address list causes an index
        /// error. The UTC key and port are parsed directly, so non-numeric text throws here.
        /// </summary>
        private void AddOrUpdateDeviceLocator()
        {
            EventPunchType punchType = this.m_rbFKeys.Checked ? EventPunchType.PunchByKeys : EventPunchType.PunchByStatus;

            IPAddress address;
            if (!IPAddress.TryParse(m_txtAddress.Text, out address))
            {
                address = IPAddress.Parse(Dns.GetHostEntry(m_txtAddress.Text).AddressList[0].ToString());
            }

            CommonData.Devices.DeviceLocator.AddLocator(CommonData.Devices.DeviceLocator.CreateDevice(DrasaNix.Template.SoftwareType, deviceType, m_txtSerial.Text, m_dbSettings.Id, code, ConnectionType.ConnectionETHERNET, float.Parse(m_cmbUtc.SelectedKey), 0.0f, m_chkEnableDST.Checked, address, Int32.Parse(m_txtPort.Text), (DeviceModel)Utils.Conversor.StringToInt(this.m_cmbModel.SelectedKey), 0, true, DateTime.MinValue, DateTime.Now, punchType));
        }

        /// <summary>
        /// Runs the ActivateUserValidTimeFn order for this terminal only, behind a wait window that
        /// shows the progress text.
        /// </summary>
        private void ConfigureDeviceToAllowUserValidTimeFun()
        {
            WaitWindow.Show(this.UpdateAllowUserValidTimeFun, Idioma.Miscelanea.UpdatingAllowUserTimeFun, new DeviceCommands(Orders.ActivateUserValidTimeFn, null, new List<string>() { code }));
        }

        /// <summary>
        /// The handler gets its command back as the first element of the argument list, which is
        /// the DeviceCommands passed to WaitWindow.Show.
        /// </summary>
        private void UpdateAllowUserValidTimeFun(object sender, WaitWindowEventArgs e)
        {
            Program.commManager.Start((DeviceCommands)((List<object>)e.Arguments)[0]);
        }

        /// <summary>
        /// Field names and values pair by position, so both arrays must keep the same order and
        /// length. EnablePush gets the boolean text form, while Protocolo gets 1 or 0 from the same
        /// checkbox. Single quotes in the code are doubled before it is put into the filter.
        /// </summary>
        private bool SavePushSDKInformation(BD.IDB transaction)
        {
            string filter = string.Format("Codigo='{0}'", EscapeSqlLiteral(code));
            string pushType = this.m_chkPushEnabled.Checked.ToStringExt();
            string pushEnabled = ((this.m_chkPushEnabled.Checked) ? 1 : 0).ToString();
            string[] fields = { "Utc", "ApplyDST", "AFDMonth", "AFDWeek", 
                "AFDDay", "AFDHour", "ABDMonth", "ABDWeek", "ABDDay", "ABDHour",
                "EnablePush", "Protocolo", "UpdateUsers", "NumeroSerie" };
            string[] fieldValues = { m_cmbUtc.SelectedKey, m_chkEnableDST.Checked.ToStringExt(), m_cmbAFDMonth.SelectedKey, 
                m_cmbAFDWeek.SelectedKey, m_cmbAFDDay.SelectedKey, m_dpAFDHour.Value.ToDatabaseString(), m_cmbABDMonth.SelectedKey, 
                m_cmbABDWeek.SelectedKey, m_cmbABDDay.SelectedKey, m_dpABDHour.Value.ToDatabaseString(), pushType, pushEnabled,
                m_chkUpdateUsers.Checked.ToStringExt(), m_txtSerial.Text };

            return transaction.TransactionSave(string.Format("TERMINALES{0}", DrasaNix.Template.companyId), fields, fieldValues, filter, false);
        }

        private void SaveCommandsData<TCommand>(IEnumerable<TCommand> commands) where TCommand : CommandTransformable<TCommand>
        {
        }

        /// <summary>
        /// Uses its own transaction, separate from the form's save. The command row is written
        /// first and then the terminal-command link with the serial number and a not-sent flag. The
        /// link is saved only if the command saved, the commit happens only if both succeeded, and
        /// otherwise everything is rolled back.
        /// </summary>
        private void SaveCommandData<TCommand>(TCommand command) where TCommand : CommandTransformable<TCommand>
        {
            // The command stamp comes from the high-resolution clock in Unix ticks and is passed
            // to the command when its data is built.
            long stampComando = Shared.Common.Extensions.HiResDateTime.UnixNowTicks;
            CommonData.EnterpriseRepository.Comandos cmd = command.GetComandosData(null, stampComando);
            bool ok;

            using (BD.IDB transaction = BD.IDB.Create())
            {
                string[] fields = { "Id", "TipoComando", "StampComando", "Valor" };
                string[] fieldValues = { cmd.Id.ToString(), ((int)cmd.Accion).ToString(), cmd.StampComando.ToString(), cmd.Valor };
                ok = transaction.TransactionSave(string.Format("COMANDOS{0}", DrasaNix.Template.companyId), fields, fieldValues, false);
                fields = new[] { "IdComando", "NumeroSerie", "Enviado" };
                fieldValues = new[] { cmd.Id.ToString(), m_txtSerial.Text, ExtensionMethods.BoolExtensions.ToStringExt(false) };
                ok = ok && transaction.TransactionSave(string.Format("TERMINALES_COMANDOS{0}", DrasaNix.Template.companyId), fields, fieldValues, false);
                if (ok)
                {
                    ok = transaction.CommitTransaction();
                }
                if (!ok)
                {
                    transaction.RollbackTransaction();
                }
            }
            if (!ok)
            {
                // The message names the command type and adds the database error description, so
                // the user can see which command failed.
                MessageBox.Show("There was an error trying to insert " + typeof(TCommand).Name + " command in database" + Environment.NewLine + IDB.Err.Description, typeof(TCommand).Name,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Modified replaces the terminal's state rows: the delete runs through the static
        /// IDB.Delete rather than the transaction, and then the new row is saved. Active inserts a
        /// row only when no active row exists, so repeated saves do not duplicate it. Any other
        /// state writes nothing and returns true.
        /// </summary>
        private bool InsertTerminalState(IDB transaction, DbRowState state)
        {
            bool ok = true;
            switch (state)
            {
                case DbRowState.Modified:
                    IDB.Delete(string.Format("TERMINALES_ESTADO{0}", DrasaNix.Template.companyId),
                        "IdTerminal='" + EscapeSqlLiteral(code) + "'");
                    string[] fields = { "IdTerminal", "Estado" };
                    string[] fieldValues = { code, string.Format("{0}", (int)state) };
                    ok = transaction.TransactionSave(string.Format("TERMINALES_ESTADO{0}", DrasaNix.Template.companyId), fields, fieldValues, false);
                    break;
                case DbRowState.Active:
                    long rows = IDB.Scalar("SELECT COUNT(*) FROM TERMINALES_ESTADO" + DrasaNix.Template.companyId + " " +
                        string.Format("WHERE IdTerminal='{0}' AND Estado={1}", EscapeSqlLiteral(code), (int)DbRowState.Active));
                    if (rows == 0)
                    {
                        fields = new[] { "IdTerminal", "Estado" };
                        fieldValues = new[] { code, string.Format("{0}", (int)state) };
                        ok = transaction.TransactionSave(string.Format("TERMINALES_ESTADO{0}", DrasaNix.Template.companyId), fields, fieldValues, false);
                    }
                    break;
            }
            return ok;
        }

        /// <summary>
        /// Checks the time-zone fields only when push and advanced options are both checked, and
        /// selects tab 1 so their errors are visible. The &amp;= operator does not short-circuit,
        /// so every control runs CheckErrors and shows its own error marker.
        /// </summary>
        private bool IsValidDST()
        {
            bool valid = true;
            if (this.m_chkPushEnabled.Checked && this.m_chkShowAdvancedOptions.Checked)
            {
                m_tcData.SelectTab(1);
                valid = m_cmbUtc.CheckErrors();
                valid &= m_txtSerial.CheckErrors();
                // The eight DST start and end fields are validated only when DST is enabled.
                // Otherwise only the UTC combo and serial number count.
                if (m_chkEnableDST.Checked)
                {
                    valid &= m_dpAFDHour.CheckErrors();
                    valid &= m_dpABDHour.CheckErrors();
                    valid &= m_cmbAFDMonth.CheckErrors();
                    valid &= m_cmbABDMonth.CheckErrors();
                    valid &= m_cmbAFDWeek.CheckErrors();
                    valid &= m_cmbABDWeek.CheckErrors();
                    valid &= m_cmbAFDDay.CheckErrors();
                    valid &= m_cmbABDDay.CheckErrors();
                }
            }
            return valid;
        }

        /// <summary>
        /// Shows a device warning with the caption, buttons and icon supplied by the caller.
        /// </summary>
        private void newDevice_WarningOccured(string szMsg, string szText,
            MessageBoxButtons btns, MessageBoxIcon icon)
        {
            MessageBox.Show(szMsg, szText, btns, icon);
        }

        /// <summary>
        /// Grants access on the new terminal to every employee (Publico 0) and every profile
        /// (Publico 1), each with Acceso 1. The profile insert runs only if the employee insert
        /// succeeded.
        /// </summary>
        bool SaveAccessInformation(IDB transaction, string terminalId)
        {
            //Insert all permition in DB
            bool ok = transaction.TransactionalNonQuery(
                string.Format("INSERT INTO PERFILES_ACCESOS{0} (IdPerfil, Publico, IdTerminal, Acceso) SELECT Codigo, 0, '{1}', 1 FROM EMPLEADOS{0}", DrasaNix.Template.companyId, EscapeSqlLiteral(terminalId)));
            if (ok)
            {
                ok = transaction.TransactionalNonQuery(
                    string.Format("INSERT INTO PERFILES_ACCESOS{0} (IdPerfil, Publico, IdTerminal, Acceso) SELECT Codigo, 1, '{1}', 1 FROM PERFILES{0}", DrasaNix.Template.companyId, EscapeSqlLiteral(terminalId)));
            }
            return ok;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// a'b becomes a''b. Null is returned as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
