/*
 * Shows a modal window with two progress bars and labels that follow a running backup, one for the
 * company step and one for the group step. A single static instance is built by CreateInstance,
 * which hooks the backup's progress and finish events in the constructor and, for an automatic
 * backup, starts the backup on a worker thread. Progress handlers move their updates onto the UI
 * thread. The window refuses to close until a finish event calls CloseForm, which first lifts that
 * lock; in manual mode a result message is shown before closing.
 */
using System;
using System.Windows.Forms;
using Backups;
using Backups.Texts;
using Utility;

namespace NorreTra.Form
{
    public class frmBackupProgress : LiteControls.Forms.FormattedFormTemplate
    {
        /// <summary>
        /// The one shared window; Open, CloseWindow and the progress setters act on it rather than
        /// on this, and ClearInstance resets it to null.
        /// </summary>
        private static frmBackupProgress m_instance = null;
        private Backup m_backup;
        /// <summary>
        /// Gate read by the FormClosing handler; while false, every close request is cancelled.
        /// Only CloseForm sets it to true.
        /// </summary>
        private bool allowClosing;
        /// <summary>
        /// Se genera la ventana de progreso del Backup
        /// </summary>
        public frmBackupProgress(Backup backup, bool automatic)
        {
            InitializeComponent();

            allowClosing = false;
            m_backup = backup;

            Focus();

            backup.BackupProgressCompany += backup_BackupProgressCompany;
            backup.BackupProgressGroup += backup_BackupProgressGroup;

            // The finish handler is chosen once here: automatic runs close without a message,
            // manual runs show a result box first.
            if (automatic)
            {
                backup.BackupProgressFinished += backup_AutomaticBackupProgressFinished;
            }
            else
            {
                backup.BackupProgressFinished += backup_BackupProgressFinished;
            }
        }

        /// <summary>
        /// Ejecución en modo modal de la instancia
        /// </summary>
        public static void Open(Backup backup, bool automatic)
        {
            // For automatic runs the worker thread is already running before ShowDialog, which
            // blocks the caller until CloseForm closes the window.
            CreateInstance(backup, automatic);

            m_instance.ShowDialog();
        }

        /// <summary>
        /// Creamos una nueva instancia
        /// </summary>
        public static void CreateInstance(Backup manualBackup, bool automatic)
        {
            //create the instance before hand to avoid and error
            if (m_instance == null)
            {
                m_instance = new frmBackupProgress(manualBackup, automatic);
            }

            // The form is created first, so its handlers are subscribed before the thread can
            // raise any event. With automatic set, the backup must be an AutomaticBackup or the
            // cast throws.
            if (automatic)
            {
                // The worker gets the user's chosen culture as its UI culture, so resource lookups
                // made on that thread use the matching language.
                var thread =
                    new System.Threading.Thread(((AutomaticBackup)manualBackup).GenerateBackup)
                    {CurrentUICulture = Utility.UserSettings.UserSettings.CurrentCulture};
                thread.Start();
            }
        }

        /// <summary>
        /// Eliminamos la actual instancia
        /// </summary>
        protected override void ClearInstance()
        {
            // Disposes the window and empties the static slot, so the next CreateInstance builds a
            // new form with fresh event subscriptions.
            m_instance.Dispose();
            m_instance = null;
        }

        #region Progress
        /// <summary>
        /// These signatures match the setters and CloseForm, so each method can pass itself to
        /// Invoke and run again on the UI thread.
        /// </summary>
        private delegate void SetTextCallback(int percentage, string message);
        private delegate void SetCloseCallback();

        private void SetCompanyProgress(int percentage, string message)
        {
            if (m_instance != null)
            {
                // Progress events arrive on the backup thread, so the update is marshalled to the
                // UI thread, through the bar whose thread was checked. Errors from Invoke are
                // swallowed, for example when the window is already gone.
                if (m_instance.m_pbCompany.InvokeRequired)
                {
                    SetTextCallback progress = SetCompanyProgress;

                    try
                    {
                        m_instance.m_pbCompany.Invoke(progress, new object[] { percentage, message });
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // Value must lie within the bar's Minimum and Maximum, or the ProgressBar
                    // throws.
                    m_instance.m_pbCompany.Value = percentage;
                    m_instance.m_lblCompany.Text = message;
                }
            }
        }

        private void SetGroupProgress(int percentage, string message)
        {
            if (m_instance != null)
            {
                // Checks the company bar's handle, which lives on the same UI thread as the tables
                // bar, and invokes through it. Unlike the company update, an Invoke failure here is
                // not caught.
                if (m_instance.m_pbCompany.InvokeRequired)
                {
                    SetTextCallback progress = SetGroupProgress;

                    m_instance.m_pbCompany.Invoke(progress, new object[] { percentage, message });
                }
                else
                {
                    m_instance.m_pbTables.Value = percentage;
                    m_instance.m_lblGroup.Text = message;
                }
            }
        }

        private void CloseForm()
        {
            // Set before the close is requested, so the FormClosing handler lets this close
            // through instead of cancelling it.
            allowClosing = true;

            if (m_instance.InvokeRequired)
            {
                SetCloseCallback progress = CloseForm;

                Invoke(progress);
            }
            else
            {
                m_instance.Close();
            }
        }
        #endregion

        /// <summary>
        /// Cerramos la instancia
        /// </summary>
        public static void CloseWindow()
        {
            // Close still passes through the FormClosing gate, so before the backup has finished
            // this call leaves the window open.
            if (m_instance != null)
            {
                m_instance.Close();
            }
        }

        #region Backup events

        private void backup_AutomaticBackupProgressFinished(object sender, BackupFinishEventArgs e)
        {
            CloseForm();
        }

        private void backup_BackupProgressFinished(object sender, BackupFinishEventArgs e)
        {
            if (e.Errors)
            {
                // e.Errors picks the message: the error text under an Error caption, or the
                // success text under the product name.
                MessageBox.Show(BackupTexts.BackupFinishedWithErrors, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show(BackupTexts.BackupFinished, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Closing comes after the message box returns, so the progress window stays up until
            // the user dismisses the result.
            CloseForm();
        }

        private void backup_BackupProgressGroup(object sender, BackupProgressEventArgs e)
        {
            SetGroupProgress(e.Percentage, e.Message);
        }

        private void backup_BackupProgressCompany(object sender, BackupProgressEventArgs e)
        {
            SetCompanyProgress(e.Percentage, e.Message);
        }
        #endregion

        #region Form Closing
        /// <summary>
        /// Cancels every close, including the title bar button and CloseWindow, until allowClosing
        /// is true.
        /// </summary>
        private void frmBackupProgress_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (allowClosing)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }   
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBackupProgress));
            m_lblTables = new System.Windows.Forms.Label();
            m_pbTables = new System.Windows.Forms.ProgressBar();
            m_pbCompany = new System.Windows.Forms.ProgressBar();
            m_lblCompany = new System.Windows.Forms.Label();
            m_lblGroup = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // m_lblTables
            // 
            resources.ApplyResources(m_lblTables, "m_lblTables");
            m_lblTables.Name = "m_lblTables";
            // 
            // m_pbTables
            // 
            resources.ApplyResources(m_pbTables, "m_pbTables");
            m_pbTables.Name = "m_pbTables";
            // 
            // m_pbCompany
            // 
            resources.ApplyResources(m_pbCompany, "m_pbCompany");
            m_pbCompany.Name = "m_pbCompany";
            // 
            // m_lblCompany
            // 
            resources.ApplyResources(m_lblCompany, "m_lblCompany");
            m_lblCompany.BackColor = System.Drawing.Color.Transparent;
            m_lblCompany.Name = "m_lblCompany";
            // 
            // m_lblGroup
            // 
            resources.ApplyResources(m_lblGroup, "m_lblGroup");
            m_lblGroup.BackColor = System.Drawing.Color.Transparent;
            m_lblGroup.Name = "m_lblGroup";
            // 
            // frmBackupProgress
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_lblGroup);
            Controls.Add(m_lblCompany);
            Controls.Add(m_pbTables);
            Controls.Add(m_pbCompany);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "frmBackupProgress";
            ShowIcon = false;
            ShowInTaskbar = false;
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmBackupProgress_FormClosing);
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lblTables;
        private System.Windows.Forms.ProgressBar m_pbTables;
        private System.Windows.Forms.ProgressBar m_pbCompany;
        private System.Windows.Forms.Label m_lblCompany;
        private System.Windows.Forms.Label m_lblGroup;
    }
}
