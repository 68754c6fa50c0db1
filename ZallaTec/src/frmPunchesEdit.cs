/*
 * A dialog for adding or editing one employee punch. The static Open call fills the employee,
 * date, time and incident controls from a SimplePunch, keeps that punch, the caller's punch list
 * and the starting time, then shows the form modally. Accept merges the chosen date and time,
 * rejects a duplicate time or one outside PreviousPunch and NextPunch, and writes the time, UTC
 * offset, incident and device into the kept punch before closing with OK. The form lives as one
 * static instance, created lazily by GetInstance and dropped by ClearInstance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static BD.IDB;
using CommonData.Constants;
using Database.Enterprise.Punches;
using LiteControls.Forms;
using Shared.Common;
using Utils;
using DrasaNix;
using ZallaTec.Formularios;
using ZallaTec.Idioma;
using ZallaTec.Properties;
using NorreTra.Databases;
using TelneBex;
using Privileges = ZallaTec.Privileges;

namespace ZallaTec
{
	public class frmPunchesEdit : TelneBex.EnterpriseTemplate
	{
		/// <summary>
		/// The single shared form; GetInstance creates it when null and ClearInstance sets it back
		/// to null.
		/// </summary>
		private static frmPunchesEdit m_instance;

		private static ReturnedCheck m_check;

		private XPTable.Models.CellPos m_selCell;

		private MyCloseReason m_closeReason = MyCloseReason.Other;

		private List<DateTime> m_punches = new List<DateTime>();

		/// <summary>
		/// PreviousPunch and NextPunch are inclusive bounds in Accept, so a time equal to either
		/// one is accepted.
		/// </summary>
		public DateTime PreviousPunch;

		public DateTime NextPunch;

		private SimplePunch punchToEdit;
		/// <summary>
		/// The string keys are not used here; Accept scans only each value's Punch.DateTime for
		/// duplicates.
		/// </summary>
		private SortedList<string, EditingPunch> punches ;
		/// <summary>
		/// The punch's time when Open ran; DateTime.MinValue here marks a new punch in Accept.
		/// </summary>
		private DateTime initialDate;


		private frmPunchesEdit()
		{
			InitializeComponent();

			// Without the event-change right or root, the incident combo is never filled and stays
			// disabled.
			if (Privileges.ActivePrivileges.CanChangePunchEvent || UserInfo.Root)
			{
				if (!ComboManager.FillCombo(m_cmbIncident, true, ComboItems.Incidents))
				{
					MessageBox.Show(Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			else
				m_cmbIncident.Enabled = false;

			m_pickerDate.Enabled = Privileges.ActivePrivileges.CanChangePunchDateTime || UserInfo.Root;
			m_pickerTime.Enabled = Privileges.ActivePrivileges.CanChangePunchDateTime || UserInfo.Root;


		}

		public XPTable.Models.CellPos SelectedCell
		{
			set
			{
				m_selCell = value;
			}
		}

		public List<DateTime> Punches
		{
			get
			{
				return m_punches;
			}
		}

		/// <summary>
		/// The instance is created on first use, so callers that run later can reach it through
		/// m_instance.
		/// </summary>
		public static frmPunchesEdit GetInstance()
		{
			if (m_instance == null)
			{
				m_instance = new frmPunchesEdit();
			}
			return m_instance;
		}




		/// <summary>
		/// Open must run before Accept can be clicked, because it sets the punch, the list of
		/// punches and the initial time that Accept reads.
		/// </summary>
		public static DialogResult Open(string employeeId, DateTime valueDate, SimplePunch punch , SortedList<string, EditingPunch> punches )
		{
			// This first GetInstance call guarantees m_instance is set before the lines below read
			// it directly.
			GetInstance().m_txtEmp.Text = employeeId;

			// A punch with DateTime.MinValue is treated as new and takes the caller's date and
			// time of day instead.
			if (punch.DateTime == DateTime.MinValue)
			{
				m_instance.m_pickerDate.Value = valueDate;
				m_instance.m_pickerTime.Value = valueDate.TimeOfDay;
			}
			else
			{
				m_instance.m_pickerDate.Value = punch.Date;
				m_instance.m_pickerTime.Value = punch.Time;
			}

			m_instance.m_cmbIncident.SelectItem(punch.EventId);

			m_instance.punchToEdit = punch;
			m_instance.punches = punches;
			m_instance.initialDate = punch.DateTime;

			// Blocks until Accept or Close sets DialogResult and closes the form.
			return GetInstance().ShowDialog();
		}

		/// <summary>
		/// Shows the shared instance as a non-modal child of the MDI parent and restores it if it
		/// was minimized.
		/// </summary>
		public static void Open(Form parent)
		{
			GetInstance().WindowState = FormWindowState.Normal;
			GetInstance().MdiParent = parent;
			GetInstance().Show();
			GetInstance().Activate();
		}

		protected override void ClearInstance()
		{
			// The shared check is cleared on every close reason other than zero, and the single
			// instance is always dropped, so the next GetInstance builds a fresh form.
			if (m_closeReason != 0)
			{
				m_check = null;
			}
			m_instance = null;
		}

		private void m_cmdClose_Click(object sender, EventArgs e)
		{
			// Cancelling leaves the punch untouched and m_closeReason at Other.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void m_cmdAccept_Click(object sender, EventArgs e)
		{
			// The date comes from the date picker and the time of day comes from the time picker.
			var newDateTime = Conversor.MergeDateTime(m_pickerDate.Value, m_pickerTime.Value);

			// Keeping the original time is allowed, so an edited punch is not reported as a
			// duplicate of itself.
			if (newDateTime != initialDate && punches.Any(x => x.Value.Punch.DateTime == newDateTime))
			{
				MessageBox.Show(MessageBoxText.DuplicatedPunch, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// A time outside the previous and next punch bounds closes nothing and shows no
			// message; the dialog stays open. Callers must set PreviousPunch and NextPunch before
			// opening, since default DateTime values would reject every time.
			if (newDateTime < PreviousPunch || newDateTime > NextPunch)
				return;

			punchToEdit.DateTime = newDateTime;

			// Only a new punch (initial time of DateTime.MinValue) gets its UTC offset computed
			// from the chosen time; an edited punch keeps its stored offset.
			punchToEdit.Utc = initialDate == DateTime.MinValue ? (float)punchToEdit.DateTime.GetUtcOffSet().TotalHours : punchToEdit.Utc;
			punchToEdit.EventId = m_cmbIncident.SelectedKey;
			// Records the manual-check device constant as the punch's source.
			punchToEdit.DeviceId = Constants.DefaultValues.ManualCheck;

			punchToEdit.OverwriteOriginalEvent = true;

			// Set before Close so ClearInstance sees the accept reason.
			m_closeReason = MyCloseReason.AcceptClick;
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Refills the incident combo with all incidents and shows the error description if filling
		/// fails.
		/// </summary>
		private void FilterIncidentsCombo(int nType)
		{
			if (!ComboManager.FillCombo(m_cmbIncident, true, ComboItems.Incidents))
			{
				MessageBox.Show(Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		#region Fichero diseñador del formulario

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and their resource-driven layout; Open then replaces the picker
		/// defaults set here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPunchesEdit));
			this.m_newChecks = new DrasaNix.LiteGroup();
			this.m_txtEmp = new DrasaNix.LiteTextBox();
			this.m_lblIncident = new System.Windows.Forms.Label();
			this.m_cmbIncident = new DrasaNix.LiteComboBox();
			this.m_lblTime = new System.Windows.Forms.Label();
			this.m_pickerTime = new DrasaNix.LiteTimeSpanUpDown();
			this.m_lblDate = new System.Windows.Forms.Label();
			this.m_pickerDate = new DrasaNix.LiteDateTimePicker();
			this.m_lblEmployee = new System.Windows.Forms.Label();
			this.m_cmdAccept = new DrasaNix.LiteButton();
			this.m_cmdClose = new DrasaNix.LiteButton();
			this.m_newChecks.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_newChecks
			// 
			resources.ApplyResources(this.m_newChecks, "m_newChecks");
			this.m_newChecks.BackColor = System.Drawing.Color.Transparent;
			this.m_newChecks.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
			this.m_newChecks.Controls.Add(this.m_txtEmp);
			this.m_newChecks.Controls.Add(this.m_lblIncident);
			this.m_newChecks.Controls.Add(this.m_cmbIncident);
			this.m_newChecks.Controls.Add(this.m_lblTime);
			this.m_newChecks.Controls.Add(this.m_pickerTime);
			this.m_newChecks.Controls.Add(this.m_lblDate);
			this.m_newChecks.Controls.Add(this.m_pickerDate);
			this.m_newChecks.Controls.Add(this.m_lblEmployee);
			this.m_newChecks.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_newChecks.HeaderPosition = DrasaNix.Enums.HeaderPosition.Down;
			this.m_newChecks.HeaderSize = 20;
			this.m_newChecks.Icon = null;
			this.m_newChecks.Name = "m_newChecks";
			this.m_newChecks.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_txtEmp
			// 
			this.m_txtEmp.AcceptsReturn = false;
			this.m_txtEmp.AcceptsTab = false;
			resources.ApplyResources(this.m_txtEmp, "m_txtEmp");
			this.m_txtEmp.Corners.BottomLeft = 3;
			this.m_txtEmp.Corners.BottomRight = 3;
			this.m_txtEmp.Corners.TopLeft = 3;
			this.m_txtEmp.Corners.TopRight = 3;
			this.m_txtEmp.DataType = DrasaNix.TypeAllowed.Int;
			this.m_txtEmp.DbField = null;
			this.m_txtEmp.HideWhenDisabled = false;
			this.m_txtEmp.IsDbNullable = false;
			this.m_txtEmp.MaxLength = 32767;
			this.m_txtEmp.MultiLine = false;
			this.m_txtEmp.Name = "m_txtEmp";
			this.m_txtEmp.PasswordChar = '\0';
			this.m_txtEmp.ReadOnly = true;
			this.m_txtEmp.ScapeChar = '\'';
			this.m_txtEmp.ScrollBar = System.Windows.Forms.ScrollBars.None;
			this.m_txtEmp.Separator = DrasaNix.DecimalCharacter.Dot;
			// 
			// m_lblIncident
			// 
			resources.ApplyResources(this.m_lblIncident, "m_lblIncident");
			this.m_lblIncident.Name = "m_lblIncident";
			// 
			// m_cmbIncident
			// 
			resources.ApplyResources(this.m_cmbIncident, "m_cmbIncident");
			this.m_cmbIncident.DbField = null;
			this.m_cmbIncident.DroppedDown = false;
			this.m_cmbIncident.IsDbNullable = false;
			this.m_cmbIncident.MaxDropDownItems = 8;
			this.m_cmbIncident.Name = "m_cmbIncident";
			this.m_cmbIncident.SelectedIndex = -1;
			this.m_cmbIncident.SelectedItem = null;
			this.m_cmbIncident.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbIncident.StyleDisabled")));
			this.m_cmbIncident.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbIncident.StyleError")));
			this.m_cmbIncident.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbIncident.StyleFocused")));
			this.m_cmbIncident.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbIncident.StyleNormal")));
			// 
			// m_lblTime
			// 
			resources.ApplyResources(this.m_lblTime, "m_lblTime");
			this.m_lblTime.Name = "m_lblTime";
			// 
			// m_pickerTime
			// 
			resources.ApplyResources(this.m_pickerTime, "m_pickerTime");
			this.m_pickerTime.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_pickerTime.DbField = null;
			this.m_pickerTime.DefaultDataType = DrasaNix.DataType.TimeSpan;
			this.m_pickerTime.HideWhenDisabled = false;
			this.m_pickerTime.IsDbNullable = false;
			this.m_pickerTime.IsNull = false;
			this.m_pickerTime.IsNullable = false;
			this.m_pickerTime.Name = "m_pickerTime";
			this.m_pickerTime.StyleButtonsClick = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_pickerTime.StyleButtonsClick")));
			this.m_pickerTime.StyleButtonsDisabled = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_pickerTime.StyleButtonsDisabled")));
			this.m_pickerTime.StyleButtonsNormal = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_pickerTime.StyleButtonsNormal")));
			this.m_pickerTime.StyleButtonsOver = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_pickerTime.StyleButtonsOver")));
			this.m_pickerTime.StyleDisabled = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_pickerTime.StyleDisabled")));
			this.m_pickerTime.StyleError = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_pickerTime.StyleError")));
			this.m_pickerTime.StyleFocused = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_pickerTime.StyleFocused")));
			this.m_pickerTime.StyleNormal = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_pickerTime.StyleNormal")));
			this.m_pickerTime.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.TotalSeconds;
			this.m_pickerTime.Value = System.TimeSpan.Parse("12:00:00");
			// 
			// m_lblDate
			// 
			resources.ApplyResources(this.m_lblDate, "m_lblDate");
			this.m_lblDate.Name = "m_lblDate";
			// 
			// m_pickerDate
			// 
			resources.ApplyResources(this.m_pickerDate, "m_pickerDate");
			this.m_pickerDate.ApplyEnterpriseStyle = true;
			this.m_pickerDate.DbField = null;
			this.m_pickerDate.DroppedDown = false;
			this.m_pickerDate.IsDbNullable = false;
			this.m_pickerDate.IsNull = false;
			this.m_pickerDate.IsNullable = false;
			this.m_pickerDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
			this.m_pickerDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.m_pickerDate.Name = "m_pickerDate";
			this.m_pickerDate.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_pickerDate.StyleDisabled")));
			this.m_pickerDate.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_pickerDate.StyleFocused")));
			this.m_pickerDate.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_pickerDate.StyleNormal")));
			this.m_pickerDate.Value = new System.DateTime(2009, 9, 16, 0, 0, 0, 0);
			// 
			// m_lblEmployee
			// 
			resources.ApplyResources(this.m_lblEmployee, "m_lblEmployee");
			this.m_lblEmployee.Name = "m_lblEmployee";
			// 
			// m_cmdAccept
			// 
			resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
			this.m_cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAccept.BackgroundTexture")));
			this.m_cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdAccept.DropDownVisible = false;
			this.m_cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
			this.m_cmdAccept.Name = "m_cmdAccept";
			this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdAccept.Click += new System.EventHandler(this.m_cmdAccept_Click);
			// 
			// m_cmdClose
			// 
			resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
			this.m_cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.BackgroundTexture")));
			this.m_cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdClose.DropDownVisible = false;
			this.m_cmdClose.Icon = global::ZallaTec.Properties.Resources.cancel16;
			this.m_cmdClose.Name = "m_cmdClose";
			this.m_cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdClose.Click += new System.EventHandler(this.m_cmdClose_Click);
			// 
			// frmPunchesEdit
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_cmdAccept);
			this.Controls.Add(this.m_cmdClose);
			this.Controls.Add(this.m_newChecks);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "frmPunchesEdit";
			this.m_newChecks.ResumeLayout(false);
			this.m_newChecks.PerformLayout();
			this.ResumeLayout(false);

		}

		private IContainer components;
		private LiteGroup m_newChecks;
		private Label m_lblIncident;
		private LiteComboBox m_cmbIncident;
		private Label m_lblTime;
		public LiteTimeSpanUpDown m_pickerTime;
		private Label m_lblDate;
		public LiteDateTimePicker m_pickerDate;
		private Label m_lblEmployee;
		private LiteButton m_cmdAccept;
		private LiteButton m_cmdClose;
		private LiteTextBox m_txtEmp;

		#endregion
	}
}
