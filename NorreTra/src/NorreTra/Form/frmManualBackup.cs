/*
 * Lets the user choose a destination file and either a full or a partial backup, checks the path,
 * then runs the backup on a new thread while a progress window opens and this form closes. The
 * table list is the main shared state: the partial-backup form fills it, and the generate step
 * overwrites it with every table when the full option is chosen. The click handler copies the path
 * and mode into fields before starting the thread, so the worker reads those fields rather than
 * the controls. A single static instance is created or reused by Open, and is dropped when
 * ClearInstance disposes it. Fatal backup failures reach the user only through the event hooked up
 * in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Backups;
using BD;
using Utility.UserSettings;
using NorreTra.Idioma;
using NorreTra.Properties;

namespace NorreTra.Form
{
	public class frmManualBackup : LiteControls.Forms.FormattedFormTemplate
	{
		#region ---------------- ATRIBUTOS Y CONSTRUCTOR ---------------
		/// <summary>
		/// Shared by Open, CreateInstance and ClearInstance; null means no form exists, and the
		/// next Open builds one.
		/// </summary>
		private static frmManualBackup m_instance;
		private Backup m_backup;
		private DbManagerBase m_manager;
		/// <summary>
		/// Starts empty, so a partial backup with no tables chosen stops at the no-tables message
		/// in m_cmdGenerate_Click.
		/// </summary>
		private Dictionary<string, List<DbGroup>> m_tableList;
		/// <summary>
		/// This field and the next are written in m_cmdGenerate_Click just before the worker thread
		/// starts, and GenerateBackup reads them on that thread.
		/// </summary>
		private string m_backupPath;
		private bool m_backupComplete;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lblPath;
		private DrasaNix.LiteTextBox m_tbPath;
		private DrasaNix.LiteRadioButton m_rbPartial;
		private DrasaNix.LiteRadioButton m_rbComplete;
		private DrasaNix.LiteButton m_cmdPreferences;
		private DrasaNix.LiteButton m_cmdPath;
		private DrasaNix.LiteButton m_cmdCancel;
		private DrasaNix.LiteButton m_cmdGenerate;
		private SaveFileDialog m_sdfCab;
		private DrasaNix.RadioButtonGroup m_gbManualBackup;


        public frmManualBackup(Backup manualBackup, DbManagerBase manager)
        {
            m_tableList = new Dictionary<string, List<DbGroup>>();
            m_backup = manualBackup;
            m_manager = manager;
            InitializeComponent();

            // The generate handler closes this form without waiting for the thread, so this event
            // is the only way a fatal failure is reported from here.
            m_backup.BackupProgressFatalError += new Backup.BackupFailedHandler(m_backup_BackupProgressFatalError);
        }
        #endregion

        #region ---------------- MÉTODOS ESTÁTICOS ---------------
        public static void Open(System.Windows.Forms.Form parent, Backup manualBackup, DbManagerBase manager)
		{
			CreateInstance(manualBackup, manager);
            // This runs on every call, so a reused instance is moved under the parent given most
            // recently.
            m_instance.MdiParent = parent;
			m_instance.Show();
		}

		public static void CreateInstance(Backup manualBackup, DbManagerBase manager)
		{
			// Only one instance exists at a time; later calls reuse it and ignore the backup and
			// manager they are given.
			if(m_instance == null)
			{
                m_instance = new frmManualBackup(manualBackup, manager);
			}
		}

        /// <summary>
        /// Disposing and nulling the instance lets the next Open build a fresh form.
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance.Dispose();
            m_instance = null;
        }
        #endregion

        #region ---------------- MÉTODOS ---------------

        private void GenerateBackup()
        {
            // A new thread does not take on the UI culture of the thread that created it, so the
            // culture is set here before any localized text is made.
            Thread.CurrentThread.CurrentUICulture = UserSettings.CurrentCulture;
            // Runs on the worker thread started in m_cmdGenerate_Click and passes the stored list,
            // path and full-backup flag.
            m_backup.GenerateBackup(this.m_backupPath, this.m_tableList, this.m_backupComplete);
        }

		private void m_cmdPreferences_Click(object sender, System.EventArgs e)
		{
            // The partial-backup form gets the current selection and returns the one to keep;
            // whatever it returns replaces the stored list.
            this.m_tableList = frmPartialBackup.Open(this.m_tableList, m_manager);
        }

		private void m_cmdPath_Click(object sender, System.EventArgs e)
		{
			// The path box is read-only, so this dialog is the only way to fill it.
			m_sdfCab.Filter = NorreTra.Idioma.GeneralTexts.BackupFilesFilter;
			if(m_sdfCab.ShowDialog() == DialogResult.OK)
			{
				// The chosen name may still lack ".bak"; m_cmdGenerate_Click enforces the
				// extension later.
				m_tbPath.Text = m_sdfCab.FileName;
			}
		}

		private void m_cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void m_cmdGenerate_Click(object sender, System.EventArgs e)
		{
			// An empty path shows a message and marks the box as in error; no other checks run.
			if(this.m_tbPath.Text.Length != 0)
			{
				//Comprobamos la ruta de acceso
				if(Directory.Exists(Path.GetDirectoryName(this.m_tbPath.Text)))
				{
					//Forzamos la extensión bak en el fichero de copia
					if(Path.GetExtension(this.m_tbPath.Text) != ".bak")
					{
						// The result is always written as directory + "\" + name + ".bak", so
						// "C:\x\data.db" becomes "C:\x\data.bak" and a file with no extension just
						// gains ".bak".
						string strDirectoryName	= Path.GetDirectoryName(this.m_tbPath.Text);
						string strFileName = Path.GetFileNameWithoutExtension(this.m_tbPath.Text);
						strFileName = strDirectoryName + "\\" + strFileName + ".bak";

						// The corrected name is written back to the box, so the user sees the path
						// that will actually be used.
						this.m_tbPath.Text = strFileName;
					}
					if(this.m_rbComplete.Checked)
					{
						{
							// A full backup replaces any partial selection made earlier with every
							// table the manager loads, so switching back to partial later starts
							// from that full list.
							m_tableList = this.m_manager.LoadAllTables();
						}
					}
					// Both a null and an empty list end in the same message and leave the form
					// open, so nothing runs without at least one table group.
					if (this.m_tableList != null)
                    {
                        //Comprobamos que al menos tengamos una tabla para copiar
                        if (this.m_tableList.Count != 0)
                        {
                            // The backup runs off the UI thread so the progress window can open
                            // right away; this form closes without waiting for it.
                            this.m_backupPath = this.m_tbPath.Text;
                            this.m_backupComplete = this.m_rbComplete.Checked;
                            // Uses the fields set just above, so they must be assigned before
                            // Start.
                            Thread generateBackup = new Thread(new ThreadStart(this.GenerateBackup));
                            generateBackup.Start();

                            // Receives the same Backup instance the worker thread is using.
                            frmBackupProgress.Open(this.m_backup, false);

                            //Cerramos
                            this.Close();
                        }
                        else
                        {
                            MessageBox.Show(Backups.Texts.BackupTexts.InvalidBackupFileFormat, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Backups.Texts.BackupTexts.InvalidBackupFileFormat, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }

				}
				else
				{
					// Unlike the empty-path case, the path box is not marked in error here.
					MessageBox.Show(Backups.Texts.BackupTexts.ErrorGeneratingFile, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			else
			{
				MessageBox.Show(Backups.Texts.BackupTexts.EmptyPath, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				// Applies the box's error style from the designer settings, with the dark red
				// border and text.
				m_tbPath.SetError(Backups.Texts.BackupTexts.EmptyPath);
			}
		}

		private void m_rbPartial_CheckedChanged(object sender, System.EventArgs e)
		{
			// The table choice only matters for a partial backup, so its button follows the
			// partial option.
			m_cmdPreferences.Enabled = m_rbPartial.Checked;
		}

        /// <summary>
        /// This is raised by the backup, which may be on the worker thread, and shows the message
        /// from there.
        /// </summary>
        private void m_backup_BackupProgressFatalError(object sender, BackupFailedEventArgs e)
        {
            MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }
        #endregion

        #region ------------ CÓDIGO GENERADO POR WINDOWS FORMS ------------
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so this check keeps Dispose
            // from throwing; the child controls are disposed through base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmManualBackup));
            this.m_cmdPath = new DrasaNix.LiteButton();
            this.m_cmdCancel = new DrasaNix.LiteButton();
            this.m_cmdGenerate = new DrasaNix.LiteButton();
            this.m_lblPath = new System.Windows.Forms.Label();
            this.m_tbPath = new DrasaNix.LiteTextBox();
            this.m_rbPartial = new DrasaNix.LiteRadioButton();
            this.m_rbComplete = new DrasaNix.LiteRadioButton();
            this.m_cmdPreferences = new DrasaNix.LiteButton();
            this.m_sdfCab = new System.Windows.Forms.SaveFileDialog();
            this.m_gbManualBackup = new DrasaNix.RadioButtonGroup();
            this.m_gbManualBackup.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmdPath
            // 
            resources.ApplyResources(this.m_cmdPath, "m_cmdPath");
            this.m_cmdPath.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPath.BackgroundTexture")));
            this.m_cmdPath.Corners.BottomLeft = 3;
            this.m_cmdPath.Corners.BottomRight = 3;
            this.m_cmdPath.Corners.TopLeft = 3;
            this.m_cmdPath.Corners.TopRight = 3;
            this.m_cmdPath.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPath.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdPath.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPath.DropDownVisible = false;
            this.m_cmdPath.Icon = null;
            this.m_cmdPath.InvalidateStyles = false;
            this.m_cmdPath.Name = "m_cmdPath";
            this.m_cmdPath.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdPath.Click += new System.EventHandler(this.m_cmdPath_Click);
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCancel.BackgroundTexture")));
            this.m_cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCancel.DropDownVisible = false;
            this.m_cmdCancel.Icon = global::NorreTra.Properties.Resources.cancel16;
            this.m_cmdCancel.InvalidateStyles = false;
            this.m_cmdCancel.Name = "m_cmdCancel";
            this.m_cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdCancel.Click += new System.EventHandler(this.m_cmdCancel_Click);
            // 
            // m_cmdGenerate
            // 
            resources.ApplyResources(this.m_cmdGenerate, "m_cmdGenerate");
            this.m_cmdGenerate.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdGenerate.BackgroundTexture")));
            this.m_cmdGenerate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdGenerate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdGenerate.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdGenerate.DropDownVisible = false;
            this.m_cmdGenerate.Icon = global::NorreTra.Properties.Resources.bak_file_format_symbol;
            this.m_cmdGenerate.InvalidateStyles = false;
            this.m_cmdGenerate.Name = "m_cmdGenerate";
            this.m_cmdGenerate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdGenerate.Click += new System.EventHandler(this.m_cmdGenerate_Click);
            // 
            // m_lblPath
            // 
            resources.ApplyResources(this.m_lblPath, "m_lblPath");
            this.m_lblPath.Name = "m_lblPath";
            // 
            // m_tbPath
            // 
            this.m_tbPath.AcceptsReturn = false;
            this.m_tbPath.AcceptsTab = false;
            resources.ApplyResources(this.m_tbPath, "m_tbPath");
            this.m_tbPath.DataType = DrasaNix.TypeAllowed.Text;
            this.m_tbPath.DbField = null;
            this.m_tbPath.HideWhenDisabled = false;
            this.m_tbPath.InvalidateStyles = false;
            this.m_tbPath.IsDbNullable = false;
            this.m_tbPath.MaxLength = 32767;
            this.m_tbPath.MultiLine = false;
            this.m_tbPath.Name = "m_tbPath";
            this.m_tbPath.PasswordChar = '\0';
            this.m_tbPath.ReadOnly = true;
            this.m_tbPath.ScapeChar = '\'';
            this.m_tbPath.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbPath.Separator = DrasaNix.DecimalCharacter.Period;
            this.m_tbPath.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_tbPath.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.m_tbPath.StyleDisabled.BorderWidth = 2;
            this.m_tbPath.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPath.StyleDisabled.GradientStyle = ((DrasaNix.GradientStyle)((((DrasaNix.GradientStyle.TopToBottom | DrasaNix.GradientStyle.LeftToRight) 
            | DrasaNix.GradientStyle.RoundedEdges2) 
            | DrasaNix.GradientStyle.RoundedEdges1)));
            this.m_tbPath.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_tbPath.StyleError.BackColor = System.Drawing.Color.White;
            this.m_tbPath.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbPath.StyleError.BorderWidth = 2;
            this.m_tbPath.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPath.StyleError.GradientStyle = ((DrasaNix.GradientStyle)((((DrasaNix.GradientStyle.TopToBottom | DrasaNix.GradientStyle.LeftToRight) 
            | DrasaNix.GradientStyle.RoundedEdges2) 
            | DrasaNix.GradientStyle.RoundedEdges1)));
            this.m_tbPath.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbPath.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_tbPath.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_tbPath.StyleFocused.BorderWidth = 2;
            this.m_tbPath.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPath.StyleFocused.GradientStyle = ((DrasaNix.GradientStyle)((((DrasaNix.GradientStyle.TopToBottom | DrasaNix.GradientStyle.LeftToRight) 
            | DrasaNix.GradientStyle.RoundedEdges2) 
            | DrasaNix.GradientStyle.RoundedEdges1)));
            this.m_tbPath.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_tbPath.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_tbPath.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_tbPath.StyleNormal.BorderWidth = 2;
            this.m_tbPath.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPath.StyleNormal.GradientStyle = ((DrasaNix.GradientStyle)((((DrasaNix.GradientStyle.TopToBottom | DrasaNix.GradientStyle.LeftToRight) 
            | DrasaNix.GradientStyle.RoundedEdges2) 
            | DrasaNix.GradientStyle.RoundedEdges1)));
            this.m_tbPath.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // m_rbPartial
            // 
            resources.ApplyResources(this.m_rbPartial, "m_rbPartial");
            this.m_rbPartial.BackColor = System.Drawing.Color.Transparent;
            this.m_rbPartial.Name = "m_rbPartial";
            this.m_rbPartial.TabStop = true;
            this.m_rbPartial.ToolTipText = "Select this option if you wish to create a partial backup of the program";
            this.m_rbPartial.UseVisualStyleBackColor = false;
            this.m_rbPartial.CheckedChanged += new System.EventHandler(this.m_rbPartial_CheckedChanged);
            // 
            // m_rbComplete
            // 
            resources.ApplyResources(this.m_rbComplete, "m_rbComplete");
            this.m_rbComplete.BackColor = System.Drawing.Color.Transparent;
            this.m_rbComplete.Checked = true;
            this.m_rbComplete.Name = "m_rbComplete";
            this.m_rbComplete.TabStop = true;
            this.m_rbComplete.ToolTipText = "Select this option if you wish to create a full backup of the program";
            this.m_rbComplete.UseVisualStyleBackColor = false;
            // 
            // m_cmdPreferences
            // 
            resources.ApplyResources(this.m_cmdPreferences, "m_cmdPreferences");
            this.m_cmdPreferences.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPreferences.BackgroundTexture")));
            this.m_cmdPreferences.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPreferences.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdPreferences.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPreferences.DropDownVisible = false;
            this.m_cmdPreferences.Icon = global::NorreTra.Properties.Resources.tool;
            this.m_cmdPreferences.InvalidateStyles = false;
            this.m_cmdPreferences.Name = "m_cmdPreferences";
            this.m_cmdPreferences.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdPreferences.Click += new System.EventHandler(this.m_cmdPreferences_Click);
            // 
            // m_sdfCab
            // 
            this.m_sdfCab.DefaultExt = "bak";
            resources.ApplyResources(this.m_sdfCab, "m_sdfCab");
            // 
            // m_gbManualBackup
            // 
            resources.ApplyResources(this.m_gbManualBackup, "m_gbManualBackup");
            this.m_gbManualBackup.BackColor = System.Drawing.Color.Transparent;
            this.m_gbManualBackup.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbManualBackup.BackgroundTexture")));
            this.m_gbManualBackup.Controls.Add(this.m_cmdPath);
            this.m_gbManualBackup.Controls.Add(this.m_tbPath);
            this.m_gbManualBackup.Controls.Add(this.m_lblPath);
            this.m_gbManualBackup.Controls.Add(this.m_rbPartial);
            this.m_gbManualBackup.Controls.Add(this.m_rbComplete);
            this.m_gbManualBackup.DbField = "Tipo";
            this.m_gbManualBackup.Error = false;
            this.m_gbManualBackup.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_gbManualBackup.HeaderSize = 20;
            this.m_gbManualBackup.Icon = null;
            this.m_gbManualBackup.InvalidateStyles = false;
            this.m_gbManualBackup.IsNullable = false;
            this.m_gbManualBackup.Name = "m_gbManualBackup";
            this.m_gbManualBackup.StyleDisabled.Body.Angle = 90;
            this.m_gbManualBackup.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbManualBackup.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbManualBackup.StyleDisabled.Body.Style = ((DrasaNix.GradientStyle)((((DrasaNix.GradientStyle.TopToBottom | DrasaNix.GradientStyle.LeftToRight) 
            | DrasaNix.GradientStyle.RoundedEdges2) 
            | DrasaNix.GradientStyle.RoundedEdges1)));
            this.m_gbManualBackup.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbManualBackup.StyleDisabled.BorderWidth = 0;
            this.m_gbManualBackup.StyleDisabled.Header.Angle = 90;
            this.m_gbManualBackup.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbManualBackup.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbManualBackup.StyleDisabled.Header.Style = ((DrasaNix.GradientStyle)((((DrasaNix.GradientStyle.TopToBottom | DrasaNix.GradientStyle.LeftToRight) 
            | DrasaNix.GradientStyle.RoundedEdges2) 
            | DrasaNix.GradientStyle.RoundedEdges1)));
            this.m_gbManualBackup.StyleDisabled.ShowSeparator = false;
            this.m_gbManualBackup.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbManualBackup.StyleNormal.Body.Angle = 90;
            this.m_gbManualBackup.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbManualBackup.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbManualBackup.StyleNormal.Body.Style = ((DrasaNix.GradientStyle)((((DrasaNix.GradientStyle.TopToBottom | DrasaNix.GradientStyle.LeftToRight) 
            | DrasaNix.GradientStyle.RoundedEdges2) 
            | DrasaNix.GradientStyle.RoundedEdges1)));
            this.m_gbManualBackup.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbManualBackup.StyleNormal.BorderWidth = 0;
            this.m_gbManualBackup.StyleNormal.Header.Angle = 90;
            this.m_gbManualBackup.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbManualBackup.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbManualBackup.StyleNormal.Header.Style = ((DrasaNix.GradientStyle)((((DrasaNix.GradientStyle.TopToBottom | DrasaNix.GradientStyle.LeftToRight) 
            | DrasaNix.GradientStyle.RoundedEdges2) 
            | DrasaNix.GradientStyle.RoundedEdges1)));
            this.m_gbManualBackup.StyleNormal.ShowSeparator = false;
            this.m_gbManualBackup.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbManualBackup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmManualBackup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbManualBackup);
            this.Controls.Add(this.m_cmdCancel);
            this.Controls.Add(this.m_cmdGenerate);
            this.Controls.Add(this.m_cmdPreferences);
            this.MaximizeBox = false;
            this.Name = "frmManualBackup";
            this.m_gbManualBackup.ResumeLayout(false);
            this.m_gbManualBackup.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
