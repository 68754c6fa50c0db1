/*
 * Shows a dialog listing each terminal from the communication manager with its connection state,
 * punch count, user count and firmware version. The form is held in a static field and created
 * only when that field is null; Open shows it either modally or as an MDI child, and once
 * ClearInstance resets the field the next Open builds a new form. On load, a BackgroundWorker runs
 * GenerateDevicesRows off the UI thread. That method queries the terminals one at a time and
 * passes each finished row to the table through Invoke, and the progress bar is hidden when the
 * worker completes.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using Utility;
using NorreTra.Communication;
using ZallaTec.Properties;
using Utility.UserSettings;
using NorreTra;
using TelneBex;
using XPTable.Models;
using Terminal = Communication.Terminal;

namespace ZallaTec
{
    public partial class frmTerminalsStatus : EnterpriseTemplate
    {
        #region Private members

        /// <summary>
        /// Shared form reused by every Open and GetInstance call until ClearInstance sets it back
        /// to null.
        /// </summary>
        private static frmTerminalsStatus m_instance;
        private List<DeviceInfo> m_deviceInfos = new List<DeviceInfo>(); //Almacena la información de estado de cada terminal
        private List<Terminal> m_terminals = new List<Terminal>(); //Información de todos los terminales
        private List<Row> m_devRows = new List<Row>(); //Datos de la tabla de terminales
        #endregion

        #region Constructor & Initialize

        public static void Open()
        {
            CreateInstance();
            m_instance.ShowDialog();
        }
        /// <summary>
        /// Shows the form non-modally inside the given MDI parent, resetting WindowState to Normal
        /// first.
        /// </summary>
        public static void Open(Form parent)
        {
            CreateInstance();
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        private static void CreateInstance()
        {
            if (m_instance == null)
                m_instance = new frmTerminalsStatus();
        }

        public static frmTerminalsStatus GetInstance()
        {
            CreateInstance();

            return m_instance;
        }

        #region Inherited methods implementation

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        #endregion

        public frmTerminalsStatus() : base()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Events Handlers

        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_progBar.Visible = false;
        }

        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            this.GenerateDevicesRows();
        }

        /// <summary>
        /// The worker runs on a thread-pool thread, so GenerateDevicesRows must reach the table
        /// only through Invoke; the progress bar stays visible until bw_RunWorkerCompleted hides
        /// it.
        /// </summary>
        private void frmTerminalsStatus_Load(object sender, EventArgs e)
        {
            Application.DoEvents();

            m_progBar.Enabled = true;
            m_progBar.Visible = true;
            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerReportsProgress = true;
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
            bw.RunWorkerAsync();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Private methods

        private void GenerateDevicesRows()
        {
            LoadTerminals();

            // The worker thread does not take the culture set elsewhere, so it is set here before
            // any culture-dependent text is read on this thread.
            System.Threading.Thread.CurrentThread.CurrentUICulture = UserSettings.CurrentCulture;

            foreach (Terminal t in m_terminals)
            {
                Application.DoEvents();
                DeviceInfo di = new DeviceInfo();

                // Short-circuit evaluation means a synchronous connect is attempted only when the
                // device is not already online.
                bool comLinked = Program.commManager.IsDeviceOnline(t.Code)
                || Program.commManager.ConnectSynchronous(t.Code);

                // For an unconnected terminal, di is left as constructed and is not added to
                // m_deviceInfos; its row is still built below.
                if (comLinked)
                {
                    di.Connected = true;
                    di.ChecksInDevice = Program.commManager.GetChecksCount(t.Code);

                    di.UsersInDevice = Program.commManager.GetUserCount(t.Code);

                    Application.DoEvents();
                    di.FirmwareVersion = Program.commManager.GetFirmwareVersion(t.Code);

                    m_deviceInfos.Add(di);
                }
                else
                {
                    Application.DoEvents();
                }

                Application.DoEvents();
                //Estado de conexión con el terminal
                Cell c = new Cell(di.Connected ? " " + t.Code + " [" + Idioma.Miscelanea.Connected + "]" : " " + t.Code + " [" + Idioma.Miscelanea.NotConnected + "]",
                    di.Connected ?
                        ZallaTec.Properties.Resources.acept16
                        :
                        ZallaTec.Properties.Resources.cancel16);


                //Construyo la fila con {estado del terminal, fichajes, usuarios, firmware}
                Row row = new Row();
                row.Cells.Add(c);
                row.Cells.Add(new Cell(PunchesCountToString(di)));
                row.Cells.Add(new Cell(UsersCountToString(di)));
                row.Cells.Add(new Cell(GenerateFirmwareString(di)));

                //Añadir a la lista de filas
                m_devRows.Add(row);

                //Añadir una a una en el control
                Row[] rows = m_devRows.ToArray();
                this.Invoke(new AddRowsHandler(delegate { lvDevices.TableModel.Rows.AddRange(rows); }));
                m_devRows.Clear();
            }
        }

        /// <summary>
        /// Returns "-" for an unconnected terminal. For a connected one it returns the version, or
        /// the Error text if the version is null.
        /// </summary>
        private string GenerateFirmwareString(DeviceInfo di)
        {
            string strFirmText = "-";

            if (di.Connected)
            {
                strFirmText = di.FirmwareVersion != null ? di.FirmwareVersion : Idioma.Miscelanea.Error;
            }

            return strFirmText;
        }

        /// <summary>
        /// A count of -1 marks a failed query. For example, 12 users shows "12", -1 shows the Error
        /// text, and an unconnected terminal shows "-". PunchesCountToString follows the same rule.
        /// </summary>
        private string UsersCountToString(DeviceInfo di)
        {
            string strUserCount = "-";

            if (di.Connected)
            {
                strUserCount = di.UsersInDevice != -1 ? di.UsersInDevice.ToString() : Idioma.Miscelanea.Error;
            }

            return strUserCount;
        }

        private string PunchesCountToString(DeviceInfo di)
        {
            string strChecksCount = "-";

            if (di.Connected)
            {
                strChecksCount = di.ChecksInDevice != -1 ? di.ChecksInDevice.ToString() : Idioma.Miscelanea.Error;
            }

            return strChecksCount;
        }

        /// <summary>
        /// The old list is emptied before the field is pointed at the list returned by
        /// GetAllDeviceData.
        /// </summary>
        private void LoadTerminals()
        {

            this.m_terminals.Clear();
            this.m_terminals = Program.commManager.GetAllDeviceData();
        }

        #endregion

        /// <summary>
        /// Parameterless delegate used to wrap the row-adding call passed to Invoke.
        /// </summary>
        public delegate void AddRowsHandler();
    }
}
