/*
 * A dialog that imports punch records from a tab-separated text file chosen by the user. Import
 * starts the punch manager, asks for the file, hides the form and runs SaveChecks on a
 * BackgroundWorker. SaveChecks parses each line, saves it through PunchManager, copies it through
 * a CopFileWriter, commits, and can then reprocess every employee. Progress and messages go out
 * through two events that the constructor hooks to the main form. The worker and its completion
 * handler share m_dbUp and m_nLen, and the static m_instance keeps at most one form alive.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using ZallaTec.Properties;
using System.IO;
using System.Windows.Forms;
using static BD.IDB;
using CommonData;
using CommonData.CodeLenghts;
using CommonData.Punches;
using Communication;
using Conversor = Utils.Conversor;
using CFW = Utils.CopFileWriter;
using DrasaNix;
using NorreTra.Communication;
using NorreTra.PopUpMessage;
using NorreTra;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using TelneBex.Punches;
using ZallaTec.Idioma;
using CommonData.Enterprise;

namespace ZallaTec
{
    public class frmPunchesUSB : TelneBex.EnterpriseTemplate
    {
        #region Variables and Constants

        /// <summary>
        /// The single shared form. CreateInstance builds it on demand, and ClearInstance or the
        /// completion handler set it back to null.
        /// </summary>
        private static frmPunchesUSB m_instance;
        private BackgroundWorker m_bw;
        /// <summary>
        /// Starts at Failure. Import sets it to OK only after StartManager succeeds, SaveChecks
        /// updates it by ref, and the completion handler reads it to choose its message.
        /// </summary>
        private SavePunchResult m_dbUp = SavePunchResult.Failure;
        private PunchManager m_punchManager;
        private StringCollection m_szUserIds = new StringCollection();
        /// <summary>
        /// Length of the imported file in bytes, used as the progress maximum during the import.
        /// </summary>
        private long m_nLen;
        /// <summary>
        /// Result of the closure step. It is a field, so it keeps its value from one import to the
        /// next.
        /// </summary>
        private bool bProcRes;

        private IContainer components;
        private Label lblStatus;
        private OpenFileDialog ofImportar;
        private LiteButton cmdClose;
        private LiteButton cmdAccept;

        #endregion Variables and Constants

        #region Constructor

        public frmPunchesUSB()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            m_punchManager = new PunchManager(Template.companyId, frmMain.GetInstance().DbManager);
            m_bw = new BackgroundWorker();
            m_bw.DoWork += m_bw_DoWork;
            m_bw.RunWorkerCompleted += m_bw_RunWorkerCompleted;
            // Messages and progress are raised through the main form's handlers, not shown by this
            // form itself.
            ShowNewMessage += frmMain.GetInstance()._ShowNewMessage;
            JobProgressChanged += frmMain.GetInstance()._ProgressChanged;
        }

        #endregion Constructor

        #region Events

        public event NewMessage ShowNewMessage;
        public event ProgressChanged JobProgressChanged;

        #endregion Events

        #region Buttons

        private void cmdImport_Click(object sender, EventArgs e)
        {
            Import();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion Buttons

        #region Events of Control

        #region BackgroundWorker DoWork and RunWorkerCompleted

        private void m_bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and reads the file name chosen before RunWorkerAsync. The
            // record count goes into e.Result and is cast back to int on completion.
            e.Result = SaveChecks(ofImportar.FileName, ref m_dbUp);
        }

        private void m_bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown by SaveChecks, such as a date field that is too short for its
            // Substring calls, arrives here and is reported before m_dbUp is looked at.
            if (e.Error != null)
            {
                RaiseNewMessage(e.Error.Message, Orders.Error, true);
            }
            else if (m_dbUp == SavePunchResult.Failure)
            {
                // A failed save or commit throws no exception, so the text comes from BD.IDB.Err
                // instead.
                RaiseNewMessage(BD.IDB.Err.Description, Orders.Error, true);
            }
            else
            {
                if (m_punchManager.HasMissingExits)
                {
                    RaiseNewMessage(Idioma.MessageBoxText.MissingChecks, Orders.Attention, true, PopupButtons.Text_CopDetails);
                    // The missing exits are handed to frmPunchesFix, whose Open is passed as the
                    // callback of every message raised here.
                    frmPunchesFix.MissingExits = m_punchManager.MissingExits;
                }
                else
                {
                    RaiseNewMessage(string.Format(Idioma.Miscelanea.USBImportSuccesful, (int)e.Result), Orders.Error, true);
                }
            }
            // Integer division means any file shorter than int.MaxValue bytes gives position 0.
            // For example, 5000 / 2147483647 is 0.
            RaiseProgressChanged(true, (int)(m_nLen / int.MaxValue));
            RaiseNewMessage(Idioma.Miscelanea.Ready, Orders.Error);

            // Import hid the form, so it is normally still invisible here. Then the static
            // reference is dropped and the form is disposed, and the next Open builds a fresh one.
            // Any exception from Dispose is caught and only its message is kept in a local.
            if (!m_instance.Visible)
            {
                try
                {
                    m_instance = null;
                    Dispose();
                }
                catch (Exception ex)
                {
                    string exception = ex.Message;
                }
            }
        }

        #endregion

        private void frmChecksUSB_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form cannot be closed while the close button is disabled.
            e.Cancel = !cmdClose.Enabled;
        }

        #endregion

        #region Raisers

        private void RaiseNewMessage(string message, Orders ords)
        {
            RaiseNewMessage(message, ords, false);
        }

        private void RaiseNewMessage(string message, Orders ords, bool showPopup)
        {
            // The default popup buttons are Text_Cancel. If nobody subscribes to ShowNewMessage,
            // nothing happens.
            RaiseNewMessage(message, ords, showPopup, PopupButtons.Text_Cancel);
        }

        private void RaiseNewMessage(string message, Orders ords, bool showPopup, PopupButtons popupButtons)
        {
            if (ShowNewMessage != null)
            {
                ShowNewMessage(this, new NewMessageEventArgs(message, ords, showPopup, popupButtons, frmPunchesFix.Open, null));
            }
        }

        private void RaiseProgressChanged(bool isFinished, int position)
        {
            // Passes -1 as maxValue for calls that only move the position. The three-argument
            // calls in SaveChecks set the maximum.
            RaiseProgressChanged(isFinished, position, -1);
        }

        private void RaiseProgressChanged(bool isFinished, int position, int maxValue)
        {
            if (JobProgressChanged != null)
            {
                JobProgressChanged(this, new ProgressChangedArgs(isFinished, position, maxValue));
            }
        }

        #endregion

        private void Import()
        {
            bool bOpened = false;
            // If StartManager fails, m_dbUp is not reset. A first run, where it is still Failure,
            // shows Err.Description in the message box below. A cancelled file dialog shows
            // nothing, because m_dbUp was already set to OK.
            if (m_punchManager.StartManager(true))
            {
                m_dbUp = SavePunchResult.OK;
                UseWaitCursor = true;
                ofImportar.RestoreDirectory = true;

                if (ofImportar.ShowDialog() == DialogResult.OK)
                {
                    bOpened = true;
                    // The form is hidden before the worker starts, so the completion handler finds
                    // it invisible and disposes it.
                    Hide();
                    m_bw.RunWorkerAsync();
                }
                else
                {
                    lblStatus.Text = Miscelanea.ImportCanceled;
                }
            }
            { if (!bOpened && m_dbUp == SavePunchResult.Failure) MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error); }
            // RunWorkerAsync returns at once, so the wait cursor is cleared while the import is
            // still running.
            UseWaitCursor = false;
        }

        /// <summary>
        /// Reads the file line by line until end of file or until a save returns Failure. The
        /// return value counts each line that passed the field check, including one whose save
        /// failed.
        /// </summary>
        private int SaveChecks(string szFileName, ref SavePunchResult dbUp)
        {
            StreamReader fs = new StreamReader(szFileName);
            Event ev = new Event();

            string deviceId = string.Empty;
            string idEmployee = string.Empty;
            string schTime = string.Empty;
            string chkTime = string.Empty;
            string a = null;

            CFW cfw = new CFW(true);
            bool bWrite = true;

            int nRecords = 0;
            // Byte length of the file, used as the progress maximum. After each record,
            // BaseStream.Position is reported against it.
            m_nLen = fs.BaseStream.Length; // Bytes
            RaiseProgressChanged(false, 0, (int)m_nLen);

            while (dbUp != SavePunchResult.Failure &&
                   fs.Peek() != -1)
            {
                Application.DoEvents();
                a = fs.ReadLine();

                // A line shorter than the expected fields is skipped, so the previous line's
                // employee, device or event values are never reused.
                if (!a.StartsWith("CHECKSUM=") &&
                    !a.StartsWith("SN=") &&
                    a.Split('\t').Length > 5)
                {
                    string[] words = a.Split('\t');
                    for (int i = 0; i < words.Length; i++)
                    {
                        words[i] = words[i].Trim();

                        switch (i)
                        {
                            case 0:
                                {
                                    // Leading zeros pad the id to CodeLengths.EmployeeId. With a
                                    // length of 6, "42" would become "000042".
                                    idEmployee = words[i].PadLeft(CodeLengths.EmployeeId, '0');
                                    break;
                                }
                            case 1:
                                {
                                    // Field 1 is expected as YYYY-MM-DD hh:mm:ss. Characters 0–3,
                                    // 5–6 and 8–9 give YYYYMMDD, and characters 11–18 give
                                    // hh:mm:ss, which goes to FromDBTimeFormat.
                                    schTime = words[i]
                                                  .Substring(0, 4) +
                                              words[i]
                                                  .Substring(5, 2) +
                                              words[i]
                                                  .Substring(8, 2);
                                    chkTime = Conversor
                                                  .FromDBTimeFormat(words[i]
                                                                        .Substring(11,
                                                                                   8));
                                    break;
                                }
                            case 2:
                                {
                                    deviceId = words[i].PadLeft(CodeLengths.DeviceId, '0');
                                    break;
                                }
                            case 3:
                                {
                                    // The parsed value is not stored, so fields 3 and 4 never
                                    // reach the saved punch.
                                    words[i].ToInt();
                                    break;
                                }
                            case 5:
                                {
                                    // The more-than-five-fields check guarantees field 5 exists,
                                    // so each record sets its own event.
                                    ev = m_punchManager.GetEvent(words[i].PadLeft(CodeLengths.EventId, '0'));
                                    break;
                                }
                            default:
                                break;
                        }
                    }

                    // Once a save has failed, no later save runs. The loop condition also ends at
                    // the next iteration.
                    if (dbUp != SavePunchResult.Failure)
                    {
                        dbUp = m_punchManager.SaveSimplePunch(true,
                                                              idEmployee,
                                                              schTime,
                                                              chkTime,
                                                              ev.Code,
                                                              deviceId,
                                                              0);
                    }

                    // After WriteLine first returns false, nothing more is written to the copy,
                    // but saving goes on.
                    if (bWrite)
                        bWrite = cfw.WriteLine(deviceId,
                                               idEmployee,
                                               schTime,
                                               chkTime,
                                               ev.Code);

                    nRecords++;
                    RaiseProgressChanged(false, (int)fs.BaseStream.Position);
                }
            }

            cfw.Dispose();
            fs.Close();

            // The punches are saved in the punch manager's transaction: they are committed here,
            // so that they stay also when no closure follows.
            if (dbUp != SavePunchResult.Failure && !m_punchManager.CommitTransacion())
                dbUp = SavePunchResult.Failure;

            // Recalculation runs even after a failed import; in that case bProcRes keeps its value
            // from an earlier run, but a failed import is never turned into OK by the result.
            if (m_punchManager.PunchesSettings.AutomaticClosure)
            {
                if (dbUp != SavePunchResult.Failure)
                {
                    bProcRes = m_punchManager.GetProcessStartLimit();
                }
                // Closure processing gets the current time as its end point.
                m_punchManager.ClosureEnding = DateTime.Now;

                // Every employee is reprocessed, not only those in the file. The loop stops at the
                // first employee whose processing fails.
                string[] idList = m_punchManager.EmployeeManager.GetAllEmployeeIds();
                RaiseProgressChanged(false, 0, idList.Length);
                for (int i = 0; bProcRes && i < idList.Length; i++)
                {
                    RaiseNewMessage(string.Format(Miscelanea.ProcessingChecks, idList[i]), Orders.Attention);
                    bProcRes = m_punchManager.ProcessPunches(idList[i], ClosureOverwrite.Always);
                    // Reports the index, so the last employee reports Length - 1 against the
                    // maximum of Length.
                    RaiseProgressChanged(false, i);
                }

                if (!bProcRes)
                {
                    RaiseNewMessage(Miscelanea.ProcessingChecksFailure, Orders.Error, true);
                }
                RaiseProgressChanged(true, 0);

                if (bProcRes)
                {
                    bProcRes = m_punchManager.GetMissingPunches();
                }
                // A successful import still becomes Failure if processing or GetMissingPunches
                // fails, yet the record count is returned unchanged.
                dbUp = (bProcRes && dbUp != SavePunchResult.Failure) ? SavePunchResult.OK : SavePunchResult.Failure;
            }
            return (nRecords);
        }

        #region Propriedades

        /// <summary>
        /// Dropping the static reference makes the next Open or GetInstance create a new form.
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance = null;
        }
        #endregion

        #region Open, create and get instance

        public static void Open()
        {
            CreateInstance();
            // Shows the form modally and creates it first if needed.
            m_instance.ShowDialog();
        }

        /// <summary>
        /// Shows the form as a non-modal MDI child of parent, restored to normal size and brought
        /// to the front.
        /// </summary>
        public static void Open(Form parent)
        {
            GetInstance().WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        private static void CreateInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmPunchesUSB();
            }
        }

        public static frmPunchesUSB GetInstance()
        {
            CreateInstance();
            return m_instance;
        }

        #endregion Open, create and get instance

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the status label, the file dialog and the two buttons from resources. The accept
        /// button starts Import, and FormClosing is tied to the close-button rule.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPunchesUSB));
            lblStatus = new Label();
            ofImportar = new OpenFileDialog();
            cmdClose = new LiteButton();
            cmdAccept = new LiteButton();
            SuspendLayout();
            // 
            // lblStatus
            // 
            resources.ApplyResources(lblStatus, "lblStatus");
            lblStatus.BackColor = SystemColors.Info;
            lblStatus.BorderStyle = BorderStyle.Fixed3D;
            lblStatus.Name = "lblStatus";
            // 
            // ofImportar
            // 
            resources.ApplyResources(ofImportar, "ofImportar");
            // 
            // cmdClose
            // 
            resources.ApplyResources(cmdClose, "cmdClose");
            cmdClose.BackgroundTexture = (Image)resources.GetObject("cmdClose.BackgroundTexture");
            cmdClose.Corners.BottomLeft = 3;
            cmdClose.Corners.BottomRight = 3;
            cmdClose.Corners.TopLeft = 3;
            cmdClose.Corners.TopRight = 3;
            cmdClose.Cursor = Cursors.Hand;
            cmdClose.DialogResult = DialogResult.None;
            cmdClose.DropDownLocation = new Point(0, 0);
            cmdClose.DropDownVisible = false;
            cmdClose.Icon = Resources.cancel16;
            cmdClose.Name = "cmdClose";
            cmdClose.TextAlign = ContentAlignment.MiddleCenter;
            cmdClose.Click += cmdClose_Click;
            // 
            // cmdAccept
            // 
            resources.ApplyResources(cmdAccept, "cmdAccept");
            cmdAccept.BackgroundTexture = (Image)resources.GetObject("cmdAccept.BackgroundTexture");
            cmdAccept.Cursor = Cursors.Hand;
            cmdAccept.DialogResult = DialogResult.None;
            cmdAccept.DropDownLocation = new Point(0, 0);
            cmdAccept.DropDownVisible = false;
            cmdAccept.Icon = Resources.acept16;
            cmdAccept.Name = "cmdAccept";
            cmdAccept.TextAlign = ContentAlignment.MiddleCenter;
            cmdAccept.Click += cmdImport_Click;
            // 
            // frmPunchesUSB
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(lblStatus);
            Controls.Add(cmdAccept);
            Controls.Add(cmdClose);
            Name = "frmPunchesUSB";
            FormClosing += frmChecksUSB_FormClosing;
            ResumeLayout(false);
        }

        #endregion
    }
}
