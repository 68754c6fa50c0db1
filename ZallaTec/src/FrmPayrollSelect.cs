/*
 * A single shared form lets the user tick cost concepts read from COSTES_CONCEPTOS, and keeps the
 * codes of the ticked rows in a StringCollection. Open(ref) hands the form the caller's
 * collection, loads one checkbox row per concept (ticked when its code is already in the
 * collection) and shows the form modally. Ticking a row adds or removes its code through
 * CellCheckChanged, and the "all" box pushes its state to every row through that same event.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

using DrasaNix;

using XPTable.Models;

namespace ZallaTec {
	
	public class
	FrmPayrollSelect : TelneBex.EnterpriseTemplate {
		
		/// <summary>
		/// Every Open overload uses this instance; ClearInstance sets it back to null so the next
		/// GetInstance builds a new form.
		/// </summary>
		private static FrmPayrollSelect
		m_instance;
		private System.ComponentModel.IContainer
		components;
		private LiteTable
		m_table;
		private CheckBox
		m_checkBoxAll;
		private LiteButton
		m_cmdClose;
		private LiteButton
		m_cmdAccept;
		private TableModel
		tmPayrollItems;
		private ColumnModel
		cmPayrollItems;
		private CheckBoxColumn
		chPayrollItem;
		/// <summary>
		/// Holds the two-character codes of ticked rows; Open(ref) replaces it with the caller's
		/// collection.
		/// </summary>
		private StringCollection
		m_selectedIds = new StringCollection();

		private FrmPayrollSelect() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		public static FrmPayrollSelect
		GetInstance() {
			if ( m_instance == null ) {
				m_instance = new FrmPayrollSelect();
			}
			return m_instance;
		}

		public static void
		Open() {
			GetInstance().ShowDialog();
		}

		/// <summary>
		/// The form keeps the caller's collection itself, so ticking rows edits it in place.
		/// </summary>
		public static void
		Open( ref StringCollection szViewPayrolls ) {
			// This must come before LoadPayrolls, which reads this collection to decide each row's
			// first tick state.
			GetInstance().m_selectedIds = szViewPayrolls;
			GetInstance().LoadPayrolls();
			if ( GetInstance().ShowDialog()==DialogResult.OK ) {
				szViewPayrolls = GetInstance().m_selectedIds;
			}
		}
		
		/// <summary>
		/// Shows the same instance as a non-modal MDI child and loads no rows.
		/// </summary>
		public static void
		Open( Form parent ) {
			GetInstance().WindowState = FormWindowState.Normal;
			GetInstance().MdiParent = parent;
			GetInstance().Show();
			GetInstance().Activate();
		}

		protected override void ClearInstance() {
			m_instance = null;
		}

		private void
		LoadPayrolls() {
			BD.IDB oDb = BD.IDB.Create();
			oDb.Query( "SELECT Codigo, Descripcion FROM COSTES_CONCEPTOS[c] ORDER BY Codigo" );
			bool bCheckAll = true;
			// Ticking the box first fires its handler, which ticks any rows already present.
			m_checkBoxAll.Checked = bCheckAll;
			while ( oDb.Read() ) {
				// Row text is "code-description", so code "01" with description "Base" shows
				// "01-Base", ticked if "01" is in the selected ids.
				Row row = new Row(new Cell[] {
					new Cell( oDb.GetString("Codigo") + "-" + oDb.GetString("Descripcion"), m_selectedIds.Contains( oDb.GetString("Codigo") ) )
				});
				// A single unticked row is enough to turn the "all" box off.
				if ( row.Cells[0].Checked==false ) {
					bCheckAll = false;
				}
				m_table.TableModel.Rows.Add( row );
			}
			oDb.CloseReader();
			// Clearing the box would untick every row through its handler, so the handler is
			// detached meanwhile; with no rows it stays ticked.
			if ( bCheckAll==false ) {
				m_checkBoxAll.CheckedChanged -= new EventHandler( m_checkBoxAll_CheckedChanged );
				m_checkBoxAll.Checked = bCheckAll;
				m_checkBoxAll.CheckedChanged += new EventHandler( m_checkBoxAll_CheckedChanged );
			}
			// Errors are checked only after reading ends, so rows read before a failure stay in
			// the table.
			if ( oDb.HasErrors ) {
				MessageBox.Show(
					BD.IDB.Err.Description,
					Text,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error
				);
			}
		}

		/// <summary>
		/// Accept and Close both just close the form; neither sets a dialog result here.
		/// </summary>
		private void
		m_cmdAccept_Click(object sender, System.EventArgs e) {
			Close();
		}

		private void
		m_cmdClose_Click(object sender, System.EventArgs e) {
			Close();
		}

		private void m_table_CellCheckChanged(object sender, XPTable.Events.CellCheckBoxEventArgs e) {
			// The item is identified by the first two characters of "Codigo-Descripcion", so codes
			// are taken as two characters long.
			string szCode = e.Cell.Text.Substring( 0, 2 );
			if ( e.Cell.Checked ) {
				// Keeps each code at most once, even when a row is ticked again.
				if ( !m_selectedIds.Contains(szCode) ) {
					m_selectedIds.Add(szCode);
				}
			} else {
				m_selectedIds.Remove(szCode);
			}
		}

		private void
		m_checkBoxAll_CheckedChanged( object sender, EventArgs e ) {
			// Every row change raises CellCheckChanged, so the selected codes follow the box.
			foreach ( Row row in m_table.TableModel.Rows ) {
				row.Cells[0].Checked = (sender as CheckBox).Checked;
			}
		}

		protected override void
		Dispose( bool disposing ) {
			if ( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void
		InitializeComponent() {
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof(FrmPayrollSelect) );
			m_table = new LiteTable();
			cmPayrollItems = new ColumnModel();
			chPayrollItem = new CheckBoxColumn();
			tmPayrollItems = new TableModel();
			m_checkBoxAll = new CheckBox();
			m_cmdClose = new LiteButton();
			m_cmdAccept = new LiteButton();
			((System.ComponentModel.ISupportInitialize)m_table).BeginInit();
			SuspendLayout();
			//
			// m_table
			//
			resources.ApplyResources( m_table, "m_table" );
			m_table.AlternatingRowColor = Color.LightGray;
			m_table.BorderStyle = BorderStyle.None;
			m_table.ColumnModel = cmPayrollItems;
			m_table.FullRowSelect = true;
			m_table.HScroll = false;
			m_table.Name = "m_table";
			m_table.SelectionBackColor = Color.FromArgb( 121, 188, 40 );
			m_table.TableModel = tmPayrollItems;
			m_table.UnfocusedSelectionBackColor = Color.FromArgb( 121, 188, 40 );
			m_table.VScroll = true;
			m_table.CellCheckChanged += new XPTable.Events.CellCheckBoxEventHandler( m_table_CellCheckChanged );
			//
			// cmPayrollItems
			//
			cmPayrollItems.Columns.AddRange( new Column[] { chPayrollItem } );
			cmPayrollItems.HeaderHeight = 28;
			//
			// chPayrollItem
			//
			chPayrollItem.CanChangeVisibility = false;
			chPayrollItem.MaximumWidth = 1024;
			chPayrollItem.MinimumWidth = 16;
			resources.ApplyResources( chPayrollItem, "chPayrollItem" );
			//
			// tmPayrollItems
			//
			tmPayrollItems.RowHeight = 25;
			//
			// m_checkBoxAll
			//
			resources.ApplyResources( m_checkBoxAll, "m_checkBoxAll" );
			m_checkBoxAll.BackColor = Color.Transparent;
			m_checkBoxAll.Name = "m_checkBoxAll";
			m_checkBoxAll.UseVisualStyleBackColor = false;
			m_checkBoxAll.CheckedChanged += new EventHandler( m_checkBoxAll_CheckedChanged );
			//
			// m_cmdClose
			//
			resources.ApplyResources( m_cmdClose, "m_cmdClose" );
			m_cmdClose.BackgroundTexture = (Image)resources.GetObject( "m_cmdClose.BackgroundTexture" );
			m_cmdClose.Corners.BottomLeft = 3;
			m_cmdClose.Corners.BottomRight = 3;
			m_cmdClose.Corners.TopLeft = 3;
			m_cmdClose.Corners.TopRight = 3;
			m_cmdClose.Cursor = Cursors.Hand;
			m_cmdClose.DialogResult = DialogResult.None;
			m_cmdClose.DropDownLocation = new Point( 0, 0 );
			m_cmdClose.DropDownVisible = false;
			m_cmdClose.Icon = ZallaTec.Properties.Resources.cancel16;
			m_cmdClose.InvalidateStyles = false;
			m_cmdClose.Name = "m_cmdClose";
			m_cmdClose.TextAlign = ContentAlignment.MiddleCenter;
			m_cmdClose.Click += new EventHandler( m_cmdClose_Click );
			//
			// m_cmdAccept
			//
			resources.ApplyResources( m_cmdAccept, "m_cmdAccept" );
			m_cmdAccept.BackgroundTexture = (Image)resources.GetObject( "m_cmdAccept.BackgroundTexture" );
			m_cmdAccept.Cursor = Cursors.Hand;
			m_cmdAccept.DialogResult = DialogResult.None;
			m_cmdAccept.DropDownLocation = new Point( 0, 0 );
			m_cmdAccept.DropDownVisible = false;
			m_cmdAccept.Icon = ZallaTec.Properties.Resources.acept16;
			m_cmdAccept.InvalidateStyles = false;
			m_cmdAccept.Name = "m_cmdAccept";
			m_cmdAccept.TextAlign = ContentAlignment.MiddleCenter;
			m_cmdAccept.Click += new EventHandler( m_cmdAccept_Click );
			//
			// FrmPayrollSelect
			//
			resources.ApplyResources( this, "$this" );
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add( m_table );
			Controls.Add( m_checkBoxAll );
			Controls.Add( m_cmdClose );
			Controls.Add( m_cmdAccept );
			MaximizeBox = false;
			Name = "FrmPayrollSelect";
			((System.ComponentModel.ISupportInitialize)m_table).EndInit();
			ResumeLayout( false );
			PerformLayout();
		}
	}
}
