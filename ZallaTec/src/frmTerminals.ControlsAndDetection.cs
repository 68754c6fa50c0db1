/*
 * Handles the terminal form's interactive behaviour: toggling advanced options, editing the bells
 * and holidays grids, testing a connection, auto-detecting the device model, and reacting to radio
 * buttons and combos. ShowAdvancedOptions runs ShowControls, ShowTabPages, ResizeWindow and
 * RelocateControls in turn, and each of them re-reads the advanced-options checkbox.
 * Auto-detection collects port, code and address on the form's thread and packs them for a
 * wait-window worker. The worker sends the detected model, name and serial back through the update
 * helpers. The bells grid stores each weekday as a pair of rows with six time cells each, and its
 * edit and delete handlers shift times left across both rows of a pair. The connection test shares
 * the Zk field, assigned at the start of each click, with CheckEthernetConnection,
 * CheckSerialConnection and CheckDeviceModel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using ExtensionMethods;
using Shared.Common.Extensions;
using TelneBex.Forms;
using NorreTra.ExtensionMethods;

namespace ZallaTec {
    public partial class frmTerminals : StandardFormWithTabTemplate {
        /// <summary>
        /// Builds 14 rows, two per weekday. i runs from 1 to 7 and i%7 maps to Monday through
        /// Saturday, then Sunday, because 7%7 is 0. The first row of each pair carries the day name
        /// and the second row has a blank label cell. Columns 1 to 6 each hold one bell time, so a
        /// day can hold up to twelve times.
        /// </summary>
        void NewBells() {
            m_tmBells.Rows.Clear();

            for (int i=1;i<8;i++) {
                var day = (DayOfWeek)(i%7);
                var rowBkg = new XPTable.Models.Row(new string[] {Utils.CalendarFunctions.GetDayName(day),string.Empty,string.Empty,
                     string.Empty,string.Empty,string.Empty,string.Empty});
                var rowFrg = new XPTable.Models.Row(new string[] { string.Empty, string.Empty, string.Empty,
                     string.Empty,string.Empty,string.Empty,string.Empty});
                // Even i values (Tuesday, Thursday, Saturday) shade both rows of the pair alike,
                // so the two rows read as one day.
                if (i%2==0) {
                    rowFrg.BackColor = Color.FromArgb(246, 246, 246);
                    rowBkg.BackColor = Color.FromArgb(246, 246, 246);
                    rowFrg.ForeColor = Color.FromArgb(100, 100, 100);
                    rowBkg.ForeColor = Color.FromArgb(100, 100, 100);
                }
                // Only column 1 of a day's first row starts enabled. m_lvBells_EditingStopped
                // unlocks later cells one at a time as times are entered, so times fill from left
                // to right.
                for (int j=1;j<7;j++) {
                    rowBkg.Cells[j].Enabled = j <= 1;
                    rowFrg.Cells[j].Enabled = false;
                }
                rowBkg.Cells[0].BackColor = Color.FromArgb(240, 240, 240);
                rowFrg.Cells[0].BackColor = Color.FromArgb(240, 240, 240);
                rowBkg.Cells[0].ForeColor = Color.FromArgb(75, 75, 75);
                rowFrg.Cells[0].ForeColor = Color.FromArgb(75, 75, 75);
                // Adding the first row before the second keeps each day's first row at an even
                // index, which the bells handlers test with Row % 2 == 0.
                m_tmBells.Rows.Add(rowBkg);
                m_tmBells.Rows.Add(rowFrg);
            }
        }

        /// <summary>
        /// Resets the grid to a single row: start and end cells showing the none text, plus an
        /// add-button cell that stays disabled until m_lvHolidays_EditingStopped sees both dates
        /// set.
        /// </summary>
        void NewHolidays() {
            m_tmHolidays.Rows.Clear();
            var row = new XPTable.Models.Row(new XPTable.Models.Cell[] {new XPTable.Models.Cell(Idioma.Miscelanea.NoneF),new XPTable.Models.Cell(
                Idioma.Miscelanea.NoneF),new XPTable.Models.Cell(string.Empty,NorreTra.Properties.Resources.add_button)});
            row.Cells[2].Enabled = false;
            m_tmHolidays.Rows.Add(row);
        }
        /// <summary>
        /// ResizeWindow changes Height relative to its current value, so every call to this method
        /// shifts the window size again.
        /// </summary>
        private void ShowAdvancedOptions() {
            ShowControls();
            ShowTabPages();
            ResizeWindow();
            RelocateControls();
        }

        /// <summary>
        /// The autodetect button moves to x 399 only when the advanced Ethernet port field is
        /// visible; otherwise it sits at x 249. m_rbEthernet_CheckedChanged uses the same two
        /// positions.
        /// </summary>
        private void RelocateControls() {
            bool mustShowAdvancedOptions = MustShowAdvancedOptions();

            if (mustShowAdvancedOptions && m_rbEthernet.Checked) {
                m_cmdAutodetect.Location = new Point(399, 100);
            }
            else {
                m_cmdAutodetect.Location = new Point(249, 100);
            }
        }

        /// <summary>
        /// The bells and events tabs are added only for SoftwareType.Eureka. Hiding removes all
        /// five tabs whatever the software type.
        /// </summary>
        private void ShowTabPages() {
            bool softwareTypeIsJAHR = DrasaNix.Template.m_softwareType == Shared.Common.SoftwareType.Eureka;
            bool mustShowAdvancedOptions = MustShowAdvancedOptions();
            if (mustShowAdvancedOptions) {
                m_tcData.TabPages.Add(m_tpPushSDK);
                m_tcData.TabPages.Add(m_tpGroups);
                m_tcData.TabPages.Add(m_tpTimeSlots);
                if (softwareTypeIsJAHR) {
                    m_tcData.TabPages.Add(m_tpBells);
                    m_tcData.TabPages.Add(m_tpEvents);
                }
            }
            else {
                m_tcData.TabPages.Remove(m_tpPushSDK);
                m_tcData.TabPages.Remove(m_tpBells);
                m_tcData.TabPages.Remove(m_tpEvents);
                m_tcData.TabPages.Remove(m_tpGroups);
                m_tcData.TabPages.Remove(m_tpTimeSlots);
            }
        }

        private bool MustShowAdvancedOptions() {
            return m_chkShowAdvancedOptions.Checked;
        }

        /// <summary>
        /// The event group box uses the same Eureka condition as the bells and events tabs. The
        /// Ethernet port label and textbox also need the Ethernet radio button. The model-family
        /// label is the inverse of the model combo, so exactly one of the two is visible.
        /// </summary>
        private void ShowControls()  {
            bool mustShowAdvancedOptions = MustShowAdvancedOptions();
            bool softwareTypeIsJAHR = DrasaNix.Template.m_softwareType == Shared.Common.SoftwareType.Eureka;

            m_gbCommunication.Visible = mustShowAdvancedOptions;
            m_gbDeviceType.Visible = mustShowAdvancedOptions;
            m_gbEvent.Visible = mustShowAdvancedOptions && softwareTypeIsJAHR;

            m_lblEthernetPort.Visible = mustShowAdvancedOptions && m_rbEthernet.Checked;
            m_txtPort.Visible = mustShowAdvancedOptions && m_rbEthernet.Checked;

            m_cmbModel.Visible = mustShowAdvancedOptions;
            m_lblModelFamily.Visible = !mustShowAdvancedOptions;
            m_cmbModel.Visible = mustShowAdvancedOptions;
        }

        /// <summary>
        /// Grows the form by 271 pixels when advanced options show and shrinks it by 259 when they
        /// hide. The main group box gets a fixed height: 360 for Eureka, 268 otherwise, and 168
        /// when hidden.
        /// </summary>
        private void ResizeWindow() {
            bool softwareTypeIsJAHR = DrasaNix.Template.m_softwareType == Shared.Common.SoftwareType.Eureka;

            if (MustShowAdvancedOptions()) {
                Height = Height + 271;
                if (softwareTypeIsJAHR) {
                    m_gbMain.Height = 360;
                }
                else {
                    m_gbMain.Height = 268;
                }
            }
            else {
                Height = Height - 259;
                m_gbMain.Height = 168;
            }
        }
        private void UpdateDeviceModelFamilyLabel(string text) {
            SetControlTextSafely(m_lblModelFamily, text);
        }
        /// <summary>
        /// When InvokeRequired is true, the method re-enters itself through Invoke with the same
        /// model, so the combo is only changed on the thread that owns it. The combo key is the
        /// enum's integer value as text; for example, a model with value 5 selects key "5".
        /// </summary>
        private void UpdateDeviceModelSelectionCombo(CommonData.Devices.DeviceModel deviceModel) {
            Action<CommonData.Devices.DeviceModel> updateDeviceModelSelectionCombo = UpdateDeviceModelSelectionCombo;
            if (m_cmbModel.InvokeRequired) {
                Invoke(updateDeviceModelSelectionCombo, new object[] { deviceModel });
            } else {
                m_cmbModel.SelectItem(((int)deviceModel).ToString());
            }
        }

        private void UpdateDeviceModel(string deviceModelAndName) {
            SetControlTextSafely(m_tbDeviceName, deviceModelAndName);
        }
        private void UpdateDeviceModelLabel(string deviceModelAndName) {
            SetControlTextSafely(m_lblDeviceModel, deviceModelAndName);
        }
        private void UpdateDeviceSerialNumber(string deviceSerialNumber) {
            SetControlTextSafely(m_txtSerial, deviceSerialNumber);
        }
        private int GetDevicePort() {
            return m_txtPort.Text.ToInt();
        }
        /// <summary>
        /// Text that parses as an IP literal is returned unchanged. Anything else is treated as a
        /// host name, resolved by DNS, and the first address in the list is used. Resolution
        /// failures throw to the caller.
        /// </summary>
        private string GetDeviceIP() {
            string ip;
            var isIp = IPAddress.TryParse(m_txtAddress.Text, out IPAddress address);

            if (!isIp) {
                ip = Dns.GetHostEntry(m_txtAddress.Text).AddressList[0].ToString();
            } else {
                ip = m_txtAddress.Text;
            }

            return ip;
        }
        /// <summary>
        /// Reads every control value before the wait window starts, so DetectDeviceModel receives
        /// plain values in one DeviceToDetect object and does not read controls itself. GetDeviceIP
        /// runs inside the try, so a DNS failure is shown as a message box.
        /// </summary>
        private void PerformDeviceAutoDetectionWithWaitWindow() {
            int port = GetDevicePort();
            int id = m_txtCode.Text.ToInt();
            bool useEthernet = m_rbEthernet.Checked;
            try {
                string ip = GetDeviceIP();
                DrasaNix.WaitWindow.Show(DetectDeviceModel, Idioma.MessageBoxText.DetectingDevices,
                    new object[] { new Communication.AutoDetectDevices.DeviceToDetect { DeviceID = id, DeviceIP = ip, DevicePort = port, UseEthernet = useEthernet } });
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Runs as the wait window's work callback. The DeviceToDetect packed by
        /// PerformDeviceAutoDetectionWithWaitWindow arrives as element 0 of e.Arguments, which is
        /// cast to List&lt;object&gt;. Results reach the form only through
        /// UpdateDeviceModelSelectionCombo, which marshals through Invoke, and the other update
        /// helpers.
        /// </summary>
        private void DetectDeviceModel(object sender, DrasaNix.WaitWindowEventArgs e) {
            var deviceToDetect = (Communication.AutoDetectDevices.DeviceToDetect)((List<object>)e.Arguments)[0];
            var autoDetector = new Communication.DeviceAutoDetector();
            var deviceDetected = autoDetector.DetectDeviceModel(deviceToDetect);
            UpdateDeviceModelSelectionCombo(deviceDetected.DeviceModel);
            UpdateDeviceModelLabel(deviceDetected.DeviceName);
            UpdateDeviceSerialNumber(deviceDetected.DeviceSerialNumber);
            SetIfDeviceMustBeConfiguredToAllowUserValidTimeFun(deviceDetected);
        }
        /// <summary>
        /// The flag is set only for FaceID1 or FaceID2 devices whose user valid-time function is
        /// reported off. Every other result clears it, so each detection overwrites the previous
        /// answer.
        /// </summary>
        private void SetIfDeviceMustBeConfiguredToAllowUserValidTimeFun(Communication.DeviceDetected deviceDetected) {
            var deviceModelIsFace1or2 = deviceDetected.DeviceModel == CommonData.Devices.DeviceModel.FaceID1 || deviceDetected.DeviceModel == CommonData.Devices.DeviceModel.FaceID2;
            m_deviceMustBeConfiguredToAllowUserValidTimeFun = deviceModelIsFace1or2 && !deviceDetected.IsUserValidTimeFunActivated;
        }
        /// <summary>
        /// Combos and lists are filled before NewRecord runs. ShowAdvancedOptions runs last, so
        /// visibility, tabs and size reflect the checkbox state after NewRecord.
        /// </summary>
        private void frmTerminals_Load(object sender, EventArgs e) {
            FillCombosAndListviews();
            NewRecord(true);
            ShowAdvancedOptions();
        }
        /// <summary>
        /// The model combo's selected key is the enum's integer value as text. It is converted to
        /// int, then to DeviceModel, before DeviceHandler.Create is called.
        /// </summary>
        Communication.DeviceHandlers.DeviceHandler CreateDeviceHandler() {
            return Communication.DeviceHandlers.DeviceHandler.Create(Program.commManager, m_cmbModel.SelectedKey.ToInt().ParseEnum<CommonData.Devices.DeviceModel>());
        }
        /// <summary>
        /// A new instance is assigned to Zk on every click and used by the check methods below.
        /// Reading the serial number and calling Disconnect happen only after a successful
        /// connection, and the model check result then replaces the connection result.
        /// </summary>
        private void m_cmdTest_Click(object sender, EventArgs e) {
            Zk = new ZkSoftwareEU.CZKEUEMNetClass();
            int error;
            if (m_rbEthernet.Checked) {
                error = CheckEthernetConnection();
            }
            else {
                error = CheckSerialConnection();
            }
            string strSerialNumber = string.Empty;
            if (error == ConnectOK) {
                error = CheckDeviceModel();
                Zk.GetSerialNumber(Utils.Conversor.StringToInt(code), ref strSerialNumber);
                Zk.Disconnect();
                // Removes the "~SerialNumber=" prefix so only the value appears in the success
                // message.
                strSerialNumber = strSerialNumber.Replace("~SerialNumber=", string.Empty);
            }

            // There is no case for Other because CheckEthernetConnection has already shown the
            // exception message before returning that value.
            switch (error) {
                case ConnectOK:
                    MessageBox.Show(string.Format("{0} {1}: {2}\r\nSN: {3}", TelneBex.Idioma.Reporte.Terminal, code, Idioma.MessageBoxText.ConnectionSuccesful,strSerialNumber), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case ConnectionError:
                    MessageBox.Show(string.Format("{0} {1}: {2}", TelneBex.Idioma.Reporte.Terminal, code, Idioma.MessageBoxText.ConnectionError), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case RequiredFieldMissing:
                    MessageBox.Show(Idioma.MessageBoxText.RequiredFieldsMissing, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                case ModelMissmatch:
                    MessageBox.Show(Idioma.MessageBoxText.TerminalModelMissmatch, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
            }
        }
        /// <summary>
        /// Starts at ModelMissmatch and becomes ConnectOK only inside one of the two case groups,
        /// depending on the Zk.IsTFTMachine answer for this terminal code. A model that falls in
        /// neither group stays ModelMissmatch.
        /// </summary>
        private int CheckDeviceModel() {
            int res = ModelMissmatch;
            switch ((CommonData.Devices.DeviceModel)Utils.Conversor.StringToInt(m_cmbModel.SelectedKey)) {
                case CommonData.Devices.DeviceModel.TFT:
                case CommonData.Devices.DeviceModel.TFT2:
                    if (!Zk.IsTFTMachine(Utils.Conversor.StringToInt(code))) {
                        res = ConnectOK;
                    }
                    break;
                case CommonData.Devices.DeviceModel.Backup:
                case CommonData.Devices.DeviceModel.Fingerprint:
                case CommonData.Devices.DeviceModel.Nitgen:
                case CommonData.Devices.DeviceModel.SAC910:
                case CommonData.Devices.DeviceModel.SAC920:
                case CommonData.Devices.DeviceModel.Face:
                case CommonData.Devices.DeviceModel.FaceID1:
                case CommonData.Devices.DeviceModel.FaceID2:
                case CommonData.Devices.DeviceModel.BACKUPSSRFID:
                    if (Zk.IsTFTMachine(Utils.Conversor.StringToInt(code))) {
                        res = ConnectOK;
                    }
                    break;
                default:
                    break;
            }
            return res;
        }
        /// <summary>
        /// The COM port number is the combo index plus one, so index 0 gives port "1". The speed is
        /// fixed at 9600.
        /// </summary>
        private int CheckSerialConnection() {
            if (m_txtCode.Text.Trim() == string.Empty) {
                m_txtCode.SetError(Idioma.Miscelanea.NoBlankField);
            }
            return Zk.Connect_Com((m_cmbPort.SelectedIndex + 1).ToString(), Utils.Conversor.StringToInt(code), 9600) ? ConnectOK : ConnectionError;
        }
        /// <summary>
        /// Both fields are checked before returning, so a blank address and a blank port are
        /// flagged together. A connection is attempted only when neither field is blank. Any
        /// exception, socket-related or not, is shown to the user and turned into Other.
        /// </summary>
        private int CheckEthernetConnection() {
            int res = ConnectOK;
            if (m_txtAddress.Text.Trim() == string.Empty) {
                m_txtAddress.SetError(Idioma.Miscelanea.NoBlankField);
                res = RequiredFieldMissing;
            }
            if (m_txtPort.Text.Trim() == string.Empty) {
                m_txtPort.SetError(Idioma.Miscelanea.NoBlankField);
                res = RequiredFieldMissing;
            }
            try {
                if (res != RequiredFieldMissing) {
                    string ip;
                    var isIp = IPAddress.TryParse(m_txtAddress.Text, out IPAddress address);

                    if (!isIp) {
                        ip = Dns.GetHostEntry(m_txtAddress.Text).AddressList[0].ToString();
                    } else {
                        ip = m_txtAddress.Text;
                    }
                    // The port text is only read after the blank check, so ToInt never receives an
                    // empty or whitespace-only port here.
                    var connected = Zk.Connect_Net(ip, m_txtPort.Text.ToInt());
                    res = connected ? ConnectOK : ConnectionError;
                }
            }
            catch (SocketException ex) {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                res = Other;
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                res = Other;
            }
            return res;
        }

        /// <summary>
        /// The database column "Puerto" is bound to only one port control at a time: the textbox
        /// for Ethernet, the serial combo otherwise. The other control's DbField is emptied.
        /// </summary>
        private void m_rbEthernet_CheckedChanged(object sender, EventArgs e) {
            if (m_rbEthernet.Checked) {
                m_txtPort.DbField = "Puerto";
                m_cmbPort.DbField = string.Empty;
                m_cmdAutodetect.Location = new Point(399, 100);
            } else {
                m_txtPort.DbField = string.Empty;
                m_cmbPort.DbField = "Puerto";
                m_cmdAutodetect.Location = new Point(249, 100);
            }
            m_cmbPort.Visible = m_rbSerial.Checked;
            m_lblEthernetPort.Visible = m_rbEthernet.Checked;
            m_txtPort.Visible = m_rbEthernet.Checked;
        }
        /// <summary>
        /// The three device-type radio buttons share this handler, and deviceType follows whichever
        /// one is checked. Attendance-only devices disable the time slots and groups tabs, the
        /// time-zones button and copy.
        /// </summary>
        private void DeviceType_CheckedChanged(object sender, EventArgs e) {
            if (m_rbAccess.Checked) {
                deviceType = CommonData.Devices.DeviceType.AccessOnly;
            }
            if (m_rbAttendanceAccess.Checked) {
                deviceType = CommonData.Devices.DeviceType.AttendanceAccess;
            }
            if (m_rbAttendance.Checked) {
                deviceType = CommonData.Devices.DeviceType.AttendanceOnly;
            }
            m_tpTimeSlots.Enabled = !m_rbAttendance.Checked;
            m_tpGroups.Enabled = !m_rbAttendance.Checked;
            m_cmdTimeZones.Enabled = !m_rbAttendance.Checked;
            m_cmdCopy.Enabled = !m_rbAttendance.Checked;
        }
        private void m_mnuCopyBells_Click(object sender, EventArgs e) {
        }
        private void m_mnuPasteBells_Click(object sender, EventArgs e) {
        }
        /// <summary>
        /// The AFD and ABD selectors each form a chain of month, week, day and hour. Choosing a
        /// value enables the next control in the chain, and none of these handlers disables them
        /// again.
        /// </summary>
        private void m_cmbAFDWeek_SelectedIndexChanged(object sender, EventArgs e) {
            m_cmbAFDDay.Enabled = true;
        }
        /// <summary>
        /// Enables the whole push group first, so switching push back on restores every control.
        /// When push is off, only the update-users option, the serial label and textbox, and the
        /// tools tab are disabled again.
        /// </summary>
        private void m_chkPushEnabled_CheckedChanged(object sender, EventArgs e) {
            var controls = new Control[] { m_chkEnableDST, m_chkUpdateUsers, m_lgTerminalInfo, m_lblSerial, m_txtSerial, label1,
                m_cmbUtc, m_tcPushSDK, m_tpDST,  m_tpTools };
            EnableDisableControls(true, controls);
            if (!m_chkPushEnabled.Checked) {
                EnableDisableControls(false, m_chkUpdateUsers, m_lblSerial, m_txtSerial, m_tpTools);
            }
        }
        /// <summary>
        /// params lets callers pass either a prebuilt array or controls listed inline; the push
        /// handler uses both forms.
        /// </summary>
        private void EnableDisableControls(bool enable, params Control[] controls) {
            controls.ForEach(c => {
                c.Enabled = enable;
            });
        }
        private void m_cmbABDMonth_SelectedIndexChanged(object sender, EventArgs e) {
            m_cmbABDWeek.Enabled = true;
        }
        private void m_cmbABDWeek_SelectedIndexChanged(object sender, EventArgs e) {
            m_cmbABDDay.Enabled = true;
        }
        private void m_cmbAFDDay_SelectedIndexChanged(object sender, EventArgs e) {
            m_dpAFDHour.Enabled = true;
        }
        private void m_cmbABDDay_SelectedIndexChanged(object sender, EventArgs e) {
            m_dpABDHour.Enabled = true;
        }
        private void m_cmbAFDMonth_SelectedIndexChanged(object sender, EventArgs e) {
            m_cmbAFDWeek.Enabled = true;
        }

        /// <summary>
        /// Only the time columns 1 to 6 are handled. The day's first row is found from parity: an
        /// odd row index points back to row - 1.
        /// </summary>
        private void m_lvBells_EditingStopped(object sender, XPTable.Events.CellEditEventArgs e) {
            if (e.Column > 0 && e.Column < 7) {
                string editorValue = ((XPTable.Editors.TimeCellEditor)e.Editor).Text;
                bool row1 = e.Row % 2 == 0;
                if (editorValue!=string.Empty) {
                    int row;
                    if (row1) {
                        row = e.Row;
                    } else {
                        row = e.Row-1;
                    }
                    // Loops over both rows of the day (j takes row and row + 1, while i stays at
                    // row + 1). The edit is rejected when another cell already holds the same
                    // time, so a day never lists a time twice.
                    for (int i=row+1,j=row;i>=j;j++) {
                        for (int k=1;k<7;k++) {
                            if (e.Column != k || e.Row!=j) {
                                if (m_tmBells[j,k].Text ==editorValue) {
                                    e.Cancel = true; return;
                                }
                            }
                        }
                    }
                    // A valid entry unlocks the next cell: column + 1 in the same row or, for
                    // column 6 of a first row, column 1 of the second row. Column 6 of a second
                    // row has no next cell.
                    if (e.Column != 6) {
                        m_tmBells[e.Row, e.Column + 1].Enabled = true;
                        return;
                    }
                    if (row1) {
                        m_tmBells[e.Row+1, 1].Enabled = true;
                    }
                } else {
                    // Clearing a cell is treated as deleting it: the edit is cancelled and the
                    // later times shift left. For example, with a first row of A B C D E F and a
                    // second row starting with G, clearing column 3 gives A B D E F G. The second
                    // row then moves left by one and its column 6 is emptied.
                    e.Cancel = true;
                    for (int j=e.Column;j<6;j++) {
                        m_tmBells[e.Row, j].Data = m_tmBells[e.Row, j + 1].Data;
                        // A cell stays enabled only if the cell to its left has text. Column 1 of
                        // a second row checks column 6 of the first row instead, because its own
                        // column 0 is the blank label.
                        m_tmBells[e.Row, j].Enabled = ((row1 || j != 1) && m_tmBells[e.Row, j - 1].Text != string.Empty) || (!row1 && j == 1 && m_lvBells.TableModel[e.Row - 1, 6].Text != string.Empty);
                    }
                    if (!row1) {
                        m_tmBells[e.Row, 6].Data = null;
                        m_tmBells[e.Row, 6].Enabled = ((m_tmBells[e.Row, 5].Text) != string.Empty);
                    } else {
                        // For a first row, column 6 pulls in the second row's first time so the
                        // day's times stay contiguous across both rows.
                        m_tmBells[e.Row, 6].Data = m_tmBells[e.Row + 1, 1].Data;
                        m_tmBells[e.Row, 6].Enabled = ((m_tmBells[e.Row, 5].Text) != string.Empty);
                        for (int j = 1; j < 6; j++) {
                            m_tmBells[e.Row + 1, j].Data = m_tmBells[e.Row + 1, j + 1].Data;
                            m_tmBells[e.Row + 1, j].Enabled = (m_tmBells[e.Row + 1, j - 1].Text != string.Empty);
                        }
                        m_tmBells[e.Row + 1, 1].Enabled = (m_tmBells[e.Row, 6].Data != null);
                        m_tmBells[e.Row + 1, 6].Data = null;
                        m_tmBells[e.Row + 1, 6].Enabled = (m_tmBells[e.Row + 1, 5].Data != null);
                    }
                }
            }
        }

        /// <summary>
        /// The Delete key on a time cell performs the same left shift as clearing a cell in
        /// m_lvBells_EditingStopped, so the two blocks have to change together.
        /// </summary>
        private void m_lvBells_CellKeyDown(object sender, XPTable.Events.CellKeyEventArgs e) {
            if (e.KeyData == Keys.Delete && e.Column > 0) {
                bool row1 = e.Row % 2 == 0;
                for (int j=e.Column;j<6;j++) {
                    m_tmBells[e.Row, j].Data = m_tmBells[e.Row, j + 1].Data;
                    m_tmBells[e.Row, j].Enabled = (row1 || j != 1) && m_tmBells[e.Row, j - 1].Text != string.Empty || !row1 && j == 1 && m_lvBells.TableModel[e.Row - 1, 6].Text != string.Empty;
                }
                if (!row1) {
                    m_tmBells[e.Row, 6].Data = null;
                    m_tmBells[e.Row, 6].Enabled = (m_tmBells[e.Row, 5].Text != string.Empty);
                } else {
                    m_tmBells[e.Row, 6].Data = m_tmBells[e.Row + 1, 1].Data;
                    m_tmBells[e.Row, 6].Enabled = (m_tmBells[e.Row, 5].Text != string.Empty);
                    for (int j = 1; j < 6; j++) {
                        m_tmBells[e.Row + 1, j].Data = m_tmBells[e.Row + 1, j + 1].Data;
                        m_tmBells[e.Row + 1, j].Enabled = (m_tmBells[e.Row + 1, j - 1].Text != string.Empty);
                    }
                    m_tmBells[e.Row + 1, 1].Enabled = (m_tmBells[e.Row, 6].Data != null);
                    m_tmBells[e.Row + 1, 6].Data = null;
                    m_tmBells[e.Row + 1, 6].Enabled = (m_tmBells[e.Row + 1, 5].Data != null);
                }
            }
        }

        /// <summary>
        /// The bells menu opens only on a right-click of the day-name cell in a day's first row
        /// (even index), and appears just below that cell.
        /// </summary>
        private void m_lvBells_CellMouseDown(object sender, XPTable.Events.CellMouseEventArgs e) {
            if (e.Button == MouseButtons.Right && ((e.Row % 2) == 0) && e.Column == 0) {
                var cell = (XPTable.Models.Cell)sender;
                m_mnuBells.Show(e.Table, e.CellRect.X, (int)(e.CellRect.Y + e.CellRect.Height));
            }
        }

        /// <summary>
        /// Appends an empty holiday row with its own disabled add button and disables the clicked
        /// row's button.
        /// </summary>
        private void m_lvHolidays_CellButtonClicked(object sender, XPTable.Events.CellButtonEventArgs e) {
            var newRow = new XPTable.Models.Row(new XPTable.Models.Cell[] { new XPTable.Models.Cell(Idioma.Miscelanea.NoneF),
                new XPTable.Models.Cell(Idioma.Miscelanea.NoneF),new XPTable.Models.Cell(string.Empty,NorreTra.Properties.Resources.add_button) });
            newRow.Cells[2].Enabled = false;
            m_tmHolidays[e.Cell.Row.Index, 2].Enabled = false;
            m_tmHolidays.Rows.Add(newRow);
        }

        /// <summary>
        /// A date edit is checked against the other end of the range in the same row: an end date
        /// before the start date is rejected, and an overlap with another row, as reported by
        /// Overlapping, is also rejected. If the other end is unset, only the single date is
        /// checked.
        /// </summary>
        private void m_lvHolidays_EditingStopped(object sender, XPTable.Events.CellEditEventArgs e) {
            if (e.Editor is XPTable.Editors.DateTimeCellEditor) {
                DateTime startDate, endDate;
                var editor = (XPTable.Editors.DateTimeCellEditor)e.Editor;
                if (e.Column == 0) {
                    if (m_tmHolidays[e.Row, 1].Data == null) {
                        e.Cancel = Overlapping(editor.calendar.Value, e.Row);
                    } else {
                        startDate = editor.calendar.Value;
                        endDate = (DateTime)m_tmHolidays[e.Row, 1].Data;
                        e.Cancel = startDate > endDate || Overlapping(startDate, endDate, e.Row);
                    }
                } else {
                    if (m_tmHolidays[e.Row, 0].Data == null) {
                        e.Cancel = Overlapping(editor.calendar.Value, e.Row);
                    } else {
                        startDate = (DateTime)m_tmHolidays[e.Row, 0].Data;
                        endDate = editor.calendar.Value;
                        e.Cancel = startDate > endDate || Overlapping(startDate, endDate, e.Row);
                    }
                }
            }
            // The last row's add button is enabled only when the edit was accepted and both its
            // start and end dates are set.
            if (m_tmHolidays.Rows.Count > 0 && !e.Cancel) {
                int index = m_tmHolidays.Rows.Count - 1;
                m_tmHolidays[index, 2].Enabled = (m_tmHolidays[index, 0].Data != null && m_tmHolidays[index, 1].Data != null);
            }
        }

        /// <summary>
        /// A cancelled picker (null) or a zero range does nothing. Validation errors are listed key
        /// by key, each key followed by its messages on separate lines. Only a query that passes
        /// validation reaches SaveCommandData.
        /// </summary>
        private void m_btnQueryPunches_Click(object sender, EventArgs e) {
            var range = NorreTra.DateTimeRangePicker.Open("Query Punches Range");
            if (range!=null && range.Value!=Shared.Common.DateTimeRange.Zero) {
                var queryPunches = new CommonData.PushSDK.QueryPunches(range.Value);
                var errors = queryPunches.Validate();
                if (!errors.Success) {
                    var str = errors.Errors.Select(err => $"{err.Key}{Environment.NewLine}{string.Join(Environment.NewLine, err.Value)}");
                    MessageBox.Show(string.Join(Environment.NewLine, str), "Validation Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                SaveCommandData(queryPunches);
            }
        }

        /// <summary>
        /// Reloads the combo on every edit from the slot table for this terminal; the table name is
        /// TerminalSlotsTable followed by the company id. Single quotes in code are doubled inside
        /// the SQL literal. The none option comes first, then each slot keyed by its code and shown
        /// as code-description. The reader is closed before the error check.
        /// </summary>
        private void m_lvGroups_BeginEditing(object sender, XPTable.Events.CellEditEventArgs e) {
            if (e.Editor is XPTable.Editors.ComboBoxCellEditor) {
                var editor = (XPTable.Editors.ComboBoxCellEditor)e.Editor;
                var safeCode = code?.Replace("'", "''");
                var sQuery = $"SELECT Codigo, Descripcion FROM {TerminalSlotsTable}{DrasaNix.Template.companyId} WHERE IdTerminal = '{safeCode}' ORDER BY Codigo";
                var db = BD.IDB.Create(sQuery);
                editor.ClearItems();
                editor.AddItem(Idioma.Miscelanea.NoneF);
                while (db.Read()) {
                    editor.AddItem(db.GetString("Codigo"),db.GetString("Codigo") + "-" + db.GetString("Descripcion"));
                }
                db.CloseReader();
                if (db.HasErrors) {
                    MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
