/*
 * Shows a window with an employee reporting tree. The roots are employees without a manager,
 * optionally filtered by the department and centre chosen in two combo boxes, and each root's
 * subordinates are read recursively under it. The constructor fills both combos before the first
 * chart load, because the filter reads their selections, and Refresh rebuilds the tree from the
 * current selections. During a load, the model and a shared list of employee codes are both
 * filled, so duplicates are caught across the whole tree. A static field keeps a single window,
 * which ClearInstance resets. The node classes hold each employee's code, name and icon for the
 * view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using LiteControls.Forms;
using NorreTra;
using NorreTra.Databases;
using DrasaNix;
using TelneBex;
using BD;

namespace ZallaTec
{
	public class frmOrganizationChart : EnterpriseTemplate
	{
		private IContainer components = null;
		private LiteButton cmdClose;
		private LiteButton cmdRefresh;
		private TreeViewAdv tvChart;
		private TreeModel _model;
		private LiteGroup gbLocation;
		private LiteComboBox cmbCenter;
		private Label lblDepartment;
		private LiteComboBox cmbDepartment;
		private Label lblCenter;
		private NodeStateIcon chIcon;
		private NodeTextBox chName;
		/// <summary>
		/// Holds the codes placed in the current tree. Each lookup scans the whole list with Any,
		/// so the cost of each check grows with the number of employees loaded.
		/// </summary>
		private List<string> m_employees; 

		#region Constructor

		public frmOrganizationChart()
		{
			InitializeComponent();
			// The label texts come from Template, with a colon appended, and are not taken from
			// the designer resources.
			lblCenter.Text = Template.centerLabel + ":";
			lblDepartment.Text = Template.departmentLabel + ":";

			#region Load Data

			_model = new TreeModel();
			tvChart.Model = _model;

			// && short-circuits, so a failed department load skips the centre and chart loads, and
			// IDB.Err then describes the first failure.
			if (!(LoadDepartments() && LoadCenters() && LoadChart()))
			{
				MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			#endregion
		}

		#endregion

		#region Instance

		/// <summary>
		/// Shows the shared window as a modal dialog and blocks until it closes.
		/// </summary>
		public static void Open()
		{
			CreateInstance();
			m_instance.ShowDialog();
		}
		/// <summary>
		/// Shows the shared window as a non-modal MDI child of parent. If the window already
		/// exists, it is restored to Normal state and brought to the front instead of being
		/// rebuilt.
		/// </summary>
		public static void Open(Form parent)
		{
			CreateInstance();
			m_instance.WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;
			m_instance.Show();
			m_instance.Activate();
		}

		/// <summary>
		/// At most one window exists. ClearInstance drops it so the next Open builds a fresh one.
		/// </summary>
		private static void CreateInstance()
		{
			if (m_instance == null)
			{
				m_instance = new frmOrganizationChart();
			}
		}

		/// <summary>
		/// Creates the window if needed but does not show it.
		/// </summary>
		public static frmOrganizationChart GetInstance()
		{
			CreateInstance();
			return m_instance;
		}

		protected override void ClearInstance()
		{
			m_instance = null;
		}

		private static frmOrganizationChart m_instance;

		#endregion

		#region Private

		private bool LoadDepartments()
		{
			// Added first so that index 0 always means no department filter.
			cmbDepartment.AddItem(ZallaTec.Idioma.Miscelanea.None);
			return FormattedFormTemplate.ComboManager.FillCombo(cmbDepartment, false, ComboItems.Places);
		}

		private bool LoadCenters()
		{
			cmbCenter.AddItem(ZallaTec.Idioma.Miscelanea.None);
			return FormattedFormTemplate.ComboManager.FillCombo(cmbCenter, false, ComboItems.Workcenters);
		}

		private static string SqlText(object value)
		{
			// Doubles single quotes so the value stays inside a quoted SQL literal, e.g. O'Neil
			// becomes O''Neil.
			return Convert.ToString(value).Replace("'", "''");
		}

		private bool LoadChart()
		{
			string additionalFilter = string.Empty;

			// Index 0 is the "None" entry added before the combo is filled, so only a real
			// selection adds a filter.
			if (cmbDepartment.Enabled && cmbDepartment.SelectedIndex > 0)
			{
				additionalFilter = " AND IdUbicacion = '" + SqlText(cmbDepartment.SelectedKey) + "'";
			}
			if (cmbCenter.Enabled && (cmbCenter.SelectedIndex > 0))
			{
				additionalFilter += " AND IdCentro = '" + SqlText(cmbCenter.SelectedKey) + "'";
			}

			// Roots are employees whose IdResponsable is the literal 'None'. The department and
			// centre filters apply only to these roots; LoadChildren reads subordinates without
			// them.
			IDB drBase = FormattedFormTemplate.ComboManager.GetEmployeeReader("IdResponsable='None'" + additionalFilter);
			// Clearing before the read means a failed reload leaves the tree empty rather than
			// stale.
			_model.Nodes.Clear();

			// If the root query reports an error, no row is read and the method returns false,
			// which leaves the tree empty.
			bool ok = !drBase.HasErrors;
			// Rebuilt on every load so a refresh does not flag employees seen in the previous
			// tree.
			m_employees = new List<string>();

			while (ok && drBase.Read())
			{
				// The code list is shared by the whole tree, so an employee met a second time
				// anywhere is skipped with a warning instead of being loaded again. This also ends
				// recursion on a circular chain of managers.
				if(m_employees.Any(x => x == drBase.GetString("Codigo")))
				{
					MessageBox.Show($"Employee {drBase.GetString("Codigo")} appears twice on the organization chart, this is an indication of circular reference in it. Please correct this");
					continue;
				}
				
				m_employees.Add(drBase.GetString("Codigo"));

				// Roots are plain EmployeeInCharge nodes, not Subordinate nodes, so they carry no
				// ParentId.
				EmployeeInCharge e = new EmployeeInCharge();
				e.Code = drBase.GetString("Codigo");
				e.Name = IEmployeeManager.ParseEmployeeName(drBase.GetString("Nombre"), drBase.GetString("Apellidos"));
				e.Icon = Properties.Resources.cliente_jefe;

				// A reader error in a subtree ends the loop, but this root is still added to the
				// model.
				ok = LoadChildren(e);

				// The root's whole subtree is attached before the root itself is added to the
				// model.
				_model.Nodes.Add(e);
			}

			drBase.CloseReader();

			return ok;
		}

		private bool LoadChildren(EmployeeInCharge employeeInCharge)
		{
			// Each call opens its own reader, so one reader stays open per tree level while the
			// recursion runs.
			IDB drAux = FormattedFormTemplate.ComboManager.GetEmployeeReader(string.Format("IdResponsable = '{0}'", SqlText(employeeInCharge.Code)));
			// An employee with no subordinates produces no rows, so the loop ends and the node
			// becomes a leaf.
			while (drAux.Read())
			{
				// Without this skip, a manager chain that loops back on itself would recurse until
				// the stack overflows.
				if (m_employees.Any(x => x == drAux.GetString("Codigo")))
				{
					MessageBox.Show($"Employee {drAux.GetString("Codigo")} appears twice on the organization chart, this is an indication of circular reference in it. Please correct this");
					continue;
				}
				m_employees.Add(drAux.GetString("Codigo"));

				// Setting Parent links the node into the model tree, and ParentId keeps the
				// manager's code as it was at construction.
				Subordinate child = new Subordinate(employeeInCharge);
				child.Code = drAux.GetString("Codigo");
				child.Name = IEmployeeManager.ParseEmployeeName(drAux.GetString("Nombre"), drAux.GetString("Apellidos"));
				child.Icon = Properties.Resources.cliente;

				LoadChildren(child);
			}
			drAux.CloseReader();
			// The error state is read after the reader is closed, and the result covers this
			// level's query.
			return !drAux.HasErrors;
		}

		#endregion

		#region UI Events

		private void cmdClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void cmdRefresh_Click(object sender, EventArgs e)
		{
			// The combos are not reloaded, so a refresh uses the department and centre lists
			// filled at construction, with only the current selections changing the filter.
			if (!LoadChart())
			{
				MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region InitializeComponent

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOrganizationChart));
			Aga.Controls.Tree.TreeColumn treeColumn1 = new Aga.Controls.Tree.TreeColumn();
			this.cmdClose = new DrasaNix.LiteButton();
			this.cmdRefresh = new DrasaNix.LiteButton();
			this.tvChart = new Aga.Controls.Tree.TreeViewAdv();
			this.chIcon = new Aga.Controls.Tree.NodeControls.NodeStateIcon();
			this.chName = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.gbLocation = new DrasaNix.LiteGroup();
			this.cmbCenter = new DrasaNix.LiteComboBox();
			this.lblDepartment = new System.Windows.Forms.Label();
			this.cmbDepartment = new DrasaNix.LiteComboBox();
			this.lblCenter = new System.Windows.Forms.Label();
			this.gbLocation.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdClose
			// 
			resources.ApplyResources(this.cmdClose, "cmdClose");
			this.cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdClose.BackgroundTexture")));
			this.cmdClose.Corners.BottomLeft = 3;
			this.cmdClose.Corners.BottomRight = 3;
			this.cmdClose.Corners.TopLeft = 3;
			this.cmdClose.Corners.TopRight = 3;
			this.cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdClose.DropDownVisible = false;
			this.cmdClose.Icon = global::ZallaTec.Properties.Resources.cancel16;
			this.cmdClose.InvalidateStyles = false;
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// cmdRefresh
			// 
			resources.ApplyResources(this.cmdRefresh, "cmdRefresh");
			this.cmdRefresh.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdRefresh.BackgroundTexture")));
			this.cmdRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdRefresh.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdRefresh.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdRefresh.DropDownVisible = false;
			this.cmdRefresh.Icon = global::ZallaTec.Properties.Resources.update16;
			this.cmdRefresh.InvalidateStyles = false;
			this.cmdRefresh.Name = "cmdRefresh";
			this.cmdRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
			// 
			// tvChart
			// 
			resources.ApplyResources(this.tvChart, "tvChart");
			this.tvChart.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(treeColumn1, "treeColumn1");
			this.tvChart.Columns.Add(treeColumn1);
			this.tvChart.Cursor = System.Windows.Forms.Cursors.Default;
			this.tvChart.DragDropMarkColor = System.Drawing.Color.Black;
			this.tvChart.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			this.tvChart.FullRowSelect = true;
			this.tvChart.HeaderGradientEnding = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.tvChart.HeaderGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.tvChart.HeaderGradientStart = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.tvChart.LineColor = System.Drawing.SystemColors.ControlDark;
			this.tvChart.Model = null;
			this.tvChart.Name = "tvChart";
			this.tvChart.NodeControls.Add(this.chIcon);
			this.tvChart.NodeControls.Add(this.chName);
			this.tvChart.SelectedNode = null;
			this.tvChart.UseColumns = true;
			// 
			// chIcon
			// 
			this.chIcon.DataPropertyName = "Icon";
			// 
			// chName
			// 
			this.chName.DataPropertyName = "FullName";
			// 
			// gbLocation
			// 
			resources.ApplyResources(this.gbLocation, "gbLocation");
			this.gbLocation.BackColor = System.Drawing.Color.Transparent;
			this.gbLocation.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
			this.gbLocation.Controls.Add(this.cmbCenter);
			this.gbLocation.Controls.Add(this.lblDepartment);
			this.gbLocation.Controls.Add(this.cmbDepartment);
			this.gbLocation.Controls.Add(this.lblCenter);
			this.gbLocation.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
			this.gbLocation.HeaderSize = 20;
			this.gbLocation.Icon = null;
			this.gbLocation.InvalidateStyles = false;
			this.gbLocation.Name = "gbLocation";
			this.gbLocation.StyleDisabled.Body.Angle = 90;
			this.gbLocation.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.gbLocation.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.gbLocation.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Horizontal;
			this.gbLocation.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.gbLocation.StyleDisabled.BorderWidth = 0;
			this.gbLocation.StyleDisabled.Header.Angle = 90;
			this.gbLocation.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.gbLocation.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.gbLocation.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Horizontal;
			this.gbLocation.StyleDisabled.ShowSeparator = false;
			this.gbLocation.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.gbLocation.StyleNormal.Body.Angle = 90;
			this.gbLocation.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.gbLocation.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.gbLocation.StyleNormal.Body.Style = DrasaNix.GradientStyle.Horizontal;
			this.gbLocation.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.gbLocation.StyleNormal.BorderWidth = 0;
			this.gbLocation.StyleNormal.Header.Angle = 90;
			this.gbLocation.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.gbLocation.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.gbLocation.StyleNormal.Header.Style = DrasaNix.GradientStyle.Horizontal;
			this.gbLocation.StyleNormal.ShowSeparator = false;
			this.gbLocation.StyleNormal.TextColor = System.Drawing.Color.White;
			this.gbLocation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbCenter
			// 
			resources.ApplyResources(this.cmbCenter, "cmbCenter");
			this.cmbCenter.DbField = null;
			this.cmbCenter.DroppedDown = false;
			this.cmbCenter.InvalidateStyles = false;
			this.cmbCenter.IsDbNullable = false;
			this.cmbCenter.MaxDropDownItems = 8;
			this.cmbCenter.Name = "cmbCenter";
			this.cmbCenter.SelectedIndex = -1;
			this.cmbCenter.SelectedItem = null;
			this.cmbCenter.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.cmbCenter.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.cmbCenter.StyleDisabled.BorderWidth = 2;
			this.cmbCenter.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbCenter.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Horizontal;
			this.cmbCenter.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.cmbCenter.StyleError.BackColor = System.Drawing.Color.White;
			this.cmbCenter.StyleError.BorderColor = System.Drawing.Color.Black;
			this.cmbCenter.StyleError.BorderWidth = 1;
			this.cmbCenter.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.cmbCenter.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.cmbCenter.StyleError.TextColor = System.Drawing.Color.Black;
			this.cmbCenter.StyleFocused.BackColor = System.Drawing.Color.White;
			this.cmbCenter.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.cmbCenter.StyleFocused.BorderWidth = 2;
			this.cmbCenter.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbCenter.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Horizontal;
			this.cmbCenter.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
			this.cmbCenter.StyleNormal.BackColor = System.Drawing.Color.White;
			this.cmbCenter.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.cmbCenter.StyleNormal.BorderWidth = 2;
			this.cmbCenter.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbCenter.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Horizontal;
			this.cmbCenter.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			// 
			// lblDepartment
			// 
			resources.ApplyResources(this.lblDepartment, "lblDepartment");
			this.lblDepartment.Name = "lblDepartment";
			// 
			// cmbDepartment
			// 
			resources.ApplyResources(this.cmbDepartment, "cmbDepartment");
			this.cmbDepartment.DbField = null;
			this.cmbDepartment.DroppedDown = false;
			this.cmbDepartment.InvalidateStyles = false;
			this.cmbDepartment.IsDbNullable = false;
			this.cmbDepartment.MaxDropDownItems = 8;
			this.cmbDepartment.Name = "cmbDepartment";
			this.cmbDepartment.SelectedIndex = -1;
			this.cmbDepartment.SelectedItem = null;
			this.cmbDepartment.StyleError.BackColor = System.Drawing.Color.White;
			this.cmbDepartment.StyleError.BorderColor = System.Drawing.Color.Black;
			this.cmbDepartment.StyleError.BorderWidth = 1;
			this.cmbDepartment.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.cmbDepartment.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.cmbDepartment.StyleError.TextColor = System.Drawing.Color.Black;
			// 
			// lblCenter
			// 
			resources.ApplyResources(this.lblCenter, "lblCenter");
			this.lblCenter.Name = "lblCenter";
			// 
			// frmOrganizationChart
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbLocation);
			this.Controls.Add(this.tvChart);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdRefresh);
			this.Name = "frmOrganizationChart";
			this.gbLocation.ResumeLayout(false);
			this.gbLocation.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		#endregion
	}

	/// <summary>
	/// A node in the tree model. Each property setter calls NotifyModel so the view repaints that
	/// node after a change. The name column shows FullName and the icon column shows Icon, as set
	/// through DataPropertyName in the designer code.
	/// </summary>
	public class EmployeeInCharge : Node
	{
		private string _code;
		private string _name;
		private Image _icon;

		#region Public

		public Image Icon
		{
			get { return _icon; }
			set
			{
				_icon = value;
				NotifyModel();
			}
		}
		public string Code
		{
			get { return _code; }
			set
			{
				_code = value;
				NotifyModel();
			}
		}
		public string Name
		{
			get { return _name; }
			set
			{
				_name = value;
				NotifyModel();
			}
		}
		public string FullName
		{
			// Bound to the name column through DataPropertyName, e.g. code 17 and name "Smith"
			// show as "17 - Smith".
			get { return _code + " - " + _name; }
		}

		#endregion

	}
	/// <summary>
	/// A node built under a given manager. The constructor both links it into the parent's children
	/// and records the parent's code.
	/// </summary>
	public class Subordinate : EmployeeInCharge
	{
		private string _parentId;

		public Subordinate(EmployeeInCharge parent)
		{
			Parent = parent;
			_parentId = parent.Code;
		}

		/// <summary>
		/// This value is copied once in the constructor. If the parent's Code changes later,
		/// ParentId keeps the old value.
		/// </summary>
		public string ParentId
		{
			get { return _parentId; }
		}

	}
}
