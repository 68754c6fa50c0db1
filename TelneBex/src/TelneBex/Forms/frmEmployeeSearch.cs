/*
 * A modal picker that lets the user find an employee by one of seven criteria and hands back the
 * chosen employee code. Open clears the shared static result, shows the one reused form as a
 * dialog and returns what the row-selection handler stored. Changing the criterion either reruns
 * the text search at once or fills the second combo with privileges, departments or centres, whose
 * own selection change then reruns the search. Search picks one of four SQL shapes from the two
 * combo indexes, fills the table and keeps only rows the privilege check allows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BD;
using DrasaNix;
using XPTable.Models;
using XPTable.Events;
using NorreTra;

namespace TelneBex.Forms
{
	public class frmEmployeeSearch : TelneBex.EnterpriseTemplate
	{
		/// <summary>
		/// Static because Open is static and the instance is reused; Open resets it to empty, so an
		/// empty string means the dialog closed without a pick.
		/// </summary>
		private static string result;
		/// <summary>
		/// Reads the static field, so every instance reports the last pick made through any of
		/// them.
		/// </summary>
		public string Result
		{
			get { return result; }
		}

		/// <summary>
		/// ShowDialog blocks until the form closes, so the value returned is whatever
		/// lvListado_SelectionChanged stored in the meantime.
		/// </summary>
		public static string Open()
		{
			result = string.Empty;
			GetInstance().ShowDialog();
			return result;
		}

		private static frmEmployeeSearch m_instance = null;
	
		/// <summary>
		/// One instance is kept and reused between calls until ClearInstance drops it.
		/// </summary>
		public static frmEmployeeSearch GetInstance()
		{
			if(m_instance == null)
			{
				m_instance = new frmEmployeeSearch();
			}

			return m_instance;
		}

		/// <summary>
		/// Once the instance is dropped, the next GetInstance builds a fresh form, which reruns
		/// LoadCriteria and its first search.
		/// </summary>
		protected override void ClearInstance()
		{
			m_instance = null;
		}
		private BD.IDB m_dbRdr;

		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private DrasaNix.LiteTable lvListado;
        private DrasaNix.LiteGroup gbSelection;
        private TableModel tmListado;
        private ColumnModel cmListado;
        private System.Windows.Forms.Label lblBuscarPor;
        private DrasaNix.LiteComboBox cmbCriterio;
        private DrasaNix.LiteTextBox txtBuscarPor;
		private TextColumn chCode;
		private TextColumn chNombre;
        /// <summary>
        /// Holds the value list for criteria 4-6; its selected key goes straight into the WHERE
        /// clause built by Search.
        /// </summary>
        private DrasaNix.LiteComboBox m_cmbLista;
		public frmEmployeeSearch()
		{
			InitializeComponent();
			// The first search therefore runs inside the constructor, before the form is shown or
			// loaded.
			LoadCriteria();
		}
		/// <summary>
		/// Search reads cmbCriterio.SelectedIndex, not these string keys, so only the order of the
		/// items matters.
		/// </summary>
		void LoadCriteria()
		{
			this.cmbCriterio.Clear();
			cmbCriterio.AddItem(TelneBex.Idioma.Reporte.Code, "0");
			cmbCriterio.AddItem(TelneBex.Idioma.Reporte.Card, "1");
			cmbCriterio.AddItem(TelneBex.Idioma.Reporte.Name, "2");
			cmbCriterio.AddItem(TelneBex.Idioma.Reporte.Surname, "3");
			cmbCriterio.AddItem( ZallaTec.Idioma.Miscelanea.PrivilegesInTerminal, "4");
			cmbCriterio.AddItem( DrasaNix.Template.departmentLabel, "5");
			cmbCriterio.AddItem( DrasaNix.Template.centerLabel, "6");
			// Setting the index raises cmbCriterio_SelectedIndexChanged, which runs a first search
			// by code with empty text, matching every employee.
			cmbCriterio.SelectedIndex = 0;

		}

		/// <summary>
		/// Each entry is shown as code plus description but keyed by the bare code, which Search
		/// compares quoted against IdCentro.
		/// </summary>
		void ListCentres()
		{
			m_cmbLista.Clear();
			m_cmbLista.Visible = true;
			// The "All" entry has no key and sits at index 0, which Search treats as "no filter".
			m_cmbLista.AddItem(TelneBex.Idioma.Reporte.All);
			m_dbRdr.Query("SELECT Codigo,Descripcion FROM CENTROS"+Template.companyId +" ORDER BY Codigo ASC");
			while(m_dbRdr.Read())
			{
				m_cmbLista.AddItem( m_dbRdr.GetString("Codigo") + " - " + m_dbRdr.GetString("Descripcion"), m_dbRdr.GetString("Codigo"));
			}
			m_dbRdr.CloseReader();
			// Selecting "All" raises m_cmbLista_SelectedIndexChanged, which refreshes the results
			// with no filter.
			m_cmbLista.SelectedIndex = 0;
			// The error is checked only after the selection change has already run a search, so
			// the message follows the refreshed table.
			if (m_dbRdr.HasErrors)
				MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Same shape as ListCentres, reading UBICACIONES; the keys are compared against
		/// IdUbicacion.
		/// </summary>
		void ListaDepartments()
		{
			m_cmbLista.Clear();
			m_cmbLista.Visible = true;
			m_cmbLista.AddItem(TelneBex.Idioma.Reporte.All);

			m_dbRdr.Query( "SELECT Codigo,Descripcion FROM UBICACIONES"+Template.companyId +" ORDER BY Codigo ASC");
			while (m_dbRdr.Read())
			{
				m_cmbLista.AddItem(m_dbRdr.GetString("Codigo") + " - " + m_dbRdr.GetString("Descripcion"), m_dbRdr.GetString("Codigo"));
			}
			m_dbRdr.CloseReader();
			m_cmbLista.SelectedIndex = 0;
			if (m_dbRdr.HasErrors)
				MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		void ListaPrivileges()
		{
			m_cmbLista.Visible = true;
			m_cmbLista.Clear();
			// Privilege keys are inserted into the SQL without quotes, unlike department and
			// centre codes, so they must stay numeric.
			m_cmbLista.AddItem(ZallaTec.Idioma.Miscelanea.All,"All");
			m_cmbLista.AddItem(ZallaTec.Idioma.Miscelanea.NormalUser,"0");
			m_cmbLista.AddItem(ZallaTec.Idioma.Miscelanea.Recorder, "1");
			m_cmbLista.AddItem(ZallaTec.Idioma.Miscelanea.Administrator, "2");
			m_cmbLista.AddItem(ZallaTec.Idioma.Miscelanea.Supervisor, "3");
			// No database read happens here, so this list is the only one of the three that does
			// not depend on m_dbRdr.
			m_cmbLista.SelectedIndex = 0;
		}

		/// <summary>
		/// Each call opens a new reader and rebuilds the whole table. Example: criterion 2 with
		/// text O'Neil gives WHERE Nombre Like '%O''Neil%' ORDER BY Nombre ASC.
		/// </summary>
		void Search(bool bGetAll)
		{
			IDB dbRdr = IDB.Create();

			// Cleared before the query, so a failed query leaves the table empty before the error
			// box appears.
			lvListado.TableModel.Rows.Clear();
			string sSQL;
			// Indexes 0-3 (code, card, name, surname) do a substring match on the typed text, with
			// single quotes doubled so the text stays inside the SQL literal; 4-6 match the key
			// chosen in m_cmbLista, and index 0 there ("All") lists every employee ordered by the
			// criterion column.
			if (cmbCriterio.SelectedIndex < 4)
				sSQL = string.Format("SELECT Codigo, Nombre, Apellidos, IdUbicacion, IdCentro FROM EMPLEADOS{0} WHERE {1} Like '%{2}%' ORDER BY {1} ASC",
											DrasaNix.Template.companyId,
											this.SetCriteria(cmbCriterio.SelectedIndex), 
											txtBuscarPor.Text.Replace("'", "''"));
			else if (m_cmbLista.SelectedIndex == 0)
                sSQL = string.Format("SELECT Codigo, Nombre, Apellidos, IdUbicacion, IdCentro FROM EMPLEADOS{0} ORDER BY {1}",
                                            DrasaNix.Template.companyId,
                                            this.SetCriteria(cmbCriterio.SelectedIndex));
			else if( cmbCriterio.SelectedIndex == 4)
                sSQL = string.Format("SELECT Codigo, Nombre, Apellidos, IdUbicacion, IdCentro FROM EMPLEADOS{0} WHERE {1} = {2}",
                                                DrasaNix.Template.companyId,
                                                this.SetCriteria(cmbCriterio.SelectedIndex),
												m_cmbLista.SelectedKey);
			else 
                sSQL = string.Format("SELECT Codigo, Nombre, Apellidos, IdUbicacion, IdCentro FROM EMPLEADOS{0} WHERE {1} = '{2}' ",
                                                DrasaNix.Template.companyId,
                                                this.SetCriteria(cmbCriterio.SelectedIndex ),
												m_cmbLista.SelectedKey); 
			dbRdr.Query(sSQL);

			while(dbRdr.Read())
			{
				// Rows the user may not see are skipped here, after the query, so the table can
				// show fewer rows than the query returned.
				if (ZallaTec.Privileges.CanSeeEmployee(dbRdr.GetString("Codigo"), dbRdr.GetString("IdUbicacion"), dbRdr.GetString("IdCentro")))
				{
					// Two cells per row: the code, then a display name built from Nombre and
					// Apellidos; the code must stay first because the selection handler reads cell
					// 0.
					string[] sItems = new string[] {
													dbRdr.GetString("Codigo"), 
													NorreTra.IEmployeeManager.ParseEmployeeName(dbRdr.GetString("Nombre"),dbRdr.GetString("Apellidos"))
												};
					  

					lvListado.TableModel.Rows.Add(new Row(sItems));
				}
			}

			dbRdr.CloseReader();
			// Checked after the reader is closed, so rows read before a failure stay in the table.
			if (dbRdr.HasErrors)
				MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		/// <summary>
		/// Maps a cmbCriterio index to its EMPLEADOS column; the order must match the items added
		/// in LoadCriteria. Any other index gives an empty column name.
		/// </summary>
		string SetCriteria(int index)
		{
			// Example: index 5 gives IdUbicacion, so picking department 12 produces WHERE
			// IdUbicacion = '12'.
			switch (index)
			{
				case 0:
					return "Codigo";
				case 1:
					return "Tarjeta";
				case 2:
					return "Nombre";
				case 3:
					return "Apellidos";
				case 4:
					return "Privilegios";
				case 5:
					return "IdUbicacion";
				case 6:
					return "IdCentro"; 
			}
			return String.Empty;
		}
		/// <summary>
		/// Every keystroke reruns the full query; with criteria 4-6 Search ignores this text, and
		/// the box is hidden then.
		/// </summary>
		private void txtBuscarPor_TextChanged(object sender, System.EventArgs e)
		{
			Search(false);
		}

		private void lvListado_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			// Selecting a row closes at once, so a single click picks the employee; the first cell
			// holds the code.
			if (lvListado.SelectedItems.Length > 0)
			{
				// Stored before Close so that Open, returning from ShowDialog, sees the pick.
				result = lvListado.SelectedItems[0].Cells[0].Text;
				this.Close();
			}
		}

		private void frmEmployeeSearch_Load(object sender, System.EventArgs e)
		{
			// m_dbRdr is only created on Load, so the list builders must not run before the form
			// loads; Search uses its own reader instead.
			m_dbRdr = IDB.Create();
		}

		/// <summary>
		/// Example: choosing index 5 hides the list, ListaDepartments fills and shows it, its
		/// switch to All runs an unfiltered search, and the text box is then hidden.
		/// </summary>
		private void cmbCriterio_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Hidden first so that criteria 0-3 leave it hidden and the text box below is shown;
            // the list builders show it again for 4-6.
            m_cmbLista.Visible = false;
			switch ( cmbCriterio.SelectedIndex )
			{
				case 4:
					ListaPrivileges();
					break;
				case 5:
					ListaDepartments();
					break;
				case 6:
					ListCentres();
					break;
				default:
					Search(false);
					break;
			}
			
			// Keeps exactly one of the two inputs visible: the text box for criteria 0-3, the list
			// for 4-6.
			txtBuscarPor.Visible = !m_cmbLista.Visible;
			
		}

		/// <summary>
		/// Also fires when the list builders set index 0, which is how switching to criteria 4-6
		/// refreshes the results.
		/// </summary>
		private void m_cmbLista_SelectedIndexChanged(object sender, EventArgs e)
		{
			Search(false);
		}

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmployeeSearch));
            this.lvListado = new DrasaNix.LiteTable();
            this.cmListado = new XPTable.Models.ColumnModel();
            this.chCode = new XPTable.Models.TextColumn();
            this.chNombre = new XPTable.Models.TextColumn();
            this.tmListado = new XPTable.Models.TableModel();
            this.gbSelection = new DrasaNix.LiteGroup();
            this.cmbCriterio = new DrasaNix.LiteComboBox();
            this.lblBuscarPor = new System.Windows.Forms.Label();
            this.txtBuscarPor = new DrasaNix.LiteTextBox();
            this.m_cmbLista = new DrasaNix.LiteComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.lvListado)).BeginInit();
            this.gbSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvListado
            // 
            this.lvListado.AlternatingRowColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.lvListado, "lvListado");
            this.lvListado.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvListado.ColumnModel = this.cmListado;
            this.lvListado.FullRowSelect = true;
            this.lvListado.HScroll = false;
            this.lvListado.Name = "lvListado";
            this.lvListado.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.lvListado.TableModel = this.tmListado;
            this.lvListado.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.lvListado.VScroll = true;
            this.lvListado.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.lvListado_SelectionChanged);
            // 
            // cmListado
            // 
            this.cmListado.Columns.AddRange(new XPTable.Models.Column[] {
            this.chCode,
            this.chNombre});
            this.cmListado.HeaderHeight = 28;
            // 
            // chCode
            // 
            this.chCode.CanChangeVisibility = false;
            this.chCode.DataType = XPTable.Editors.Input.Numeric;
            this.chCode.IsNullable = false;
            this.chCode.MaximumWidth = 1024;
            this.chCode.MaxLength = 255;
            this.chCode.MinimumWidth = 70;
            this.chCode.Separator = XPTable.Editors.Character.Point;
            resources.ApplyResources(this.chCode, "chCode");
            this.chCode.Width = 80;
            // 
            // chNombre
            // 
            this.chNombre.CanChangeVisibility = false;
            this.chNombre.DataType = XPTable.Editors.Input.Numeric;
            this.chNombre.IsNullable = false;
            this.chNombre.MaximumWidth = 480;
            this.chNombre.MaxLength = 255;
            this.chNombre.MinimumWidth = 300;
            this.chNombre.Separator = XPTable.Editors.Character.Point;
            resources.ApplyResources(this.chNombre, "chNombre");
            this.chNombre.Width = 440;
            // 
            // tmListado
            // 
            this.tmListado.RowHeight = 25;
            // 
            // gbSelection
            // 
            resources.ApplyResources(this.gbSelection, "gbSelection");
            this.gbSelection.BackColor = System.Drawing.Color.Transparent;
            this.gbSelection.BackgroundTexture = null;
            this.gbSelection.Controls.Add(this.cmbCriterio);
            this.gbSelection.Controls.Add(this.lblBuscarPor);
            this.gbSelection.Controls.Add(this.txtBuscarPor);
            this.gbSelection.Controls.Add(this.m_cmbLista);
            this.gbSelection.HeaderPosition = DrasaNix.Enums.HeaderPosition.None;
            this.gbSelection.HeaderSize = 20;
            this.gbSelection.Icon = null;
            this.gbSelection.InvalidateStyles = false;
            this.gbSelection.Name = "gbSelection";
            this.gbSelection.StyleDisabled.Body.Angle = 90;
            this.gbSelection.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbSelection.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbSelection.StyleDisabled.Body.Style = DrasaNix.GradientStyle.FrontalDiagonal;
            this.gbSelection.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbSelection.StyleDisabled.BorderWidth = 0;
            this.gbSelection.StyleDisabled.Header.Angle = 90;
            this.gbSelection.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbSelection.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbSelection.StyleDisabled.Header.Style = DrasaNix.GradientStyle.FrontalDiagonal;
            this.gbSelection.StyleDisabled.ShowSeparator = false;
            this.gbSelection.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbSelection.StyleNormal.Body.Angle = 90;
            this.gbSelection.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbSelection.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbSelection.StyleNormal.Body.Style = DrasaNix.GradientStyle.FrontalDiagonal;
            this.gbSelection.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbSelection.StyleNormal.BorderWidth = 0;
            this.gbSelection.StyleNormal.Header.Angle = 90;
            this.gbSelection.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbSelection.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbSelection.StyleNormal.Header.Style = DrasaNix.GradientStyle.FrontalDiagonal;
            this.gbSelection.StyleNormal.ShowSeparator = false;
            this.gbSelection.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbSelection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbCriterio
            // 
            this.cmbCriterio.Corners.BottomLeft = 3;
            this.cmbCriterio.Corners.BottomRight = 3;
            this.cmbCriterio.Corners.TopLeft = 3;
            this.cmbCriterio.Corners.TopRight = 3;
            this.cmbCriterio.DbField = null;
            this.cmbCriterio.DroppedDown = false;
            this.cmbCriterio.InvalidateStyles = false;
            this.cmbCriterio.IsDbNullable = false;
            resources.ApplyResources(this.cmbCriterio, "cmbCriterio");
            this.cmbCriterio.MaxDropDownItems = 8;
            this.cmbCriterio.Name = "cmbCriterio";
            this.cmbCriterio.SelectedIndex = -1;
            this.cmbCriterio.SelectedItem = null;
            this.cmbCriterio.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbCriterio.StyleDisabled")));
            this.cmbCriterio.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbCriterio.StyleError")));
            this.cmbCriterio.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbCriterio.StyleFocused")));
            this.cmbCriterio.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbCriterio.StyleNormal")));
            this.cmbCriterio.SelectedIndexChanged += new System.EventHandler(this.cmbCriterio_SelectedIndexChanged);
            // 
            // lblBuscarPor
            // 
            resources.ApplyResources(this.lblBuscarPor, "lblBuscarPor");
            this.lblBuscarPor.Name = "lblBuscarPor";
            // 
            // txtBuscarPor
            // 
            this.txtBuscarPor.AcceptsReturn = false;
            this.txtBuscarPor.AcceptsTab = false;
            resources.ApplyResources(this.txtBuscarPor, "txtBuscarPor");
            this.txtBuscarPor.DataType = DrasaNix.TypeAllowed.NotNullText;
            this.txtBuscarPor.DbField = null;
            this.txtBuscarPor.HideWhenDisabled = false;
            this.txtBuscarPor.InvalidateStyles = false;
            this.txtBuscarPor.IsDbNullable = false;
            this.txtBuscarPor.MaxLength = 32767;
            this.txtBuscarPor.MultiLine = false;
            this.txtBuscarPor.Name = "txtBuscarPor";
            this.txtBuscarPor.PasswordChar = '\0';
            this.txtBuscarPor.ReadOnly = false;
            this.txtBuscarPor.ScapeChar = '\'';
            this.txtBuscarPor.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtBuscarPor.Separator = DrasaNix.DecimalCharacter.Point;
            this.txtBuscarPor.TextChanged += new System.EventHandler(this.txtBuscarPor_TextChanged);
            // 
            // m_cmbLista
            // 
            this.m_cmbLista.DbField = null;
            this.m_cmbLista.DroppedDown = false;
            this.m_cmbLista.InvalidateStyles = false;
            this.m_cmbLista.IsDbNullable = false;
            resources.ApplyResources(this.m_cmbLista, "m_cmbLista");
            this.m_cmbLista.MaxDropDownItems = 8;
            this.m_cmbLista.Name = "m_cmbLista";
            this.m_cmbLista.SelectedIndex = -1;
            this.m_cmbLista.SelectedItem = null;
            this.m_cmbLista.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbLista.StyleDisabled")));
            this.m_cmbLista.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbLista.StyleError")));
            this.m_cmbLista.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbLista.StyleFocused")));
            this.m_cmbLista.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbLista.StyleNormal")));
            this.m_cmbLista.SelectedIndexChanged += new System.EventHandler(this.m_cmbLista_SelectedIndexChanged);
            // 
            // frmEmployeeSearch
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gbSelection);
            this.Controls.Add(this.lvListado);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmEmployeeSearch";
            this.Load += new System.EventHandler(this.frmEmployeeSearch_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lvListado)).EndInit();
            this.gbSelection.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
