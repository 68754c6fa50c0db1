/*
 * Shows the report columns held by a controller as a four-column table and turns button clicks
 * into controller calls. Each row's Order cell carries the column's 1-based position, and Edit,
 * Delete and the sort buttons translate the selected row into that position. The controller
 * answers by calling AddColumn, EditColumn or UpdateTable. These rebuild rows through CreateRow
 * and InsertColumn, and InsertColumn caps the table at eight rows. Accept applies and Cancel
 * discards the controller's changes before closing.
 */
using System;
using System.Windows.Forms;
using XPTable.Models;
using XPTable.Editors;
using XPTable.Events;
using System.Drawing;
using TelneBex;
using TelneBex.Reports ;
using DrasaNix;

namespace ZallaTec.Formularios.Reports {
	
	/// <summary>
	/// View side of the column-order dialog: it only renders rows and forwards user actions to the
	/// controller, which owns the column list and calls back AddColumn, EditColumn or UpdateTable
	/// to refresh the table.
	/// </summary>
	public class frmColumnOrder : OrderColView {
		
		#region Variables Privadas
		/// <summary>
		/// Set only by AddController. Add and Edit check it for null, while the sort, delete,
		/// accept, cancel and ClearInstance paths call it directly.
		/// </summary>
		private IOrderController m_controller;
		#endregion
		
		#region Constructor y destructor
		/// <summary>
		/// Protected, so instances come from derived forms.
		/// </summary>
		protected frmColumnOrder() {
			//
			// Necesario para admitir el Diseñador de Windows.Forms
			//
			InitializeComponent();
		}
		
		#endregion
		
		#region Metodos Privados
		
		/// <summary>
		/// Builds a four-cell row. The Order cell keeps the 1-based position in Data, which the
		/// selection and sort handlers cast back to int.
		/// </summary>
		private XPTable.Models.Row CreateRow(ReportColumn column) {
			XPTable.Models.Cell Order ;
			XPTable.Models.Cell Name ;
			XPTable.Models.Cell Type ;
			XPTable.Models.Cell Value ;
			
			// The text shows the order, and Data keeps it as an int for the handlers.
			Order = new XPTable.Models.Cell(column.Order.ToString(), column.Order);
			
			Name = new XPTable.Models.Cell(column.Name);
			
			// Data keeps the enum value, which ReplaceColumn copies along with the text.
			Type = new XPTable.Models.Cell(this.GetColumnTypeName(column.Info.Type), column.Info.Type);
			
			// Formula columns show the formula text as their value; every other type shows
			// Info.Value.
			if(column.Info.Type == ReportColumnType.Formula) {
			
				Value = new XPTable.Models.Cell(column.Formula.Value);
			}
			else {
			
				Value = new XPTable.Models.Cell(column.Info.Value);
			}
			
			// The cell order must match the table's columns: Order, Name, Type, Value.
			return new XPTable.Models.Row(){Cells = {Order,Name,Type,Value}};
		}
		
		private void InsertColumn (XPTable.Models.Row row) {
			this.m_tmSelectedColumns.Rows.Add(row) ;
			// Add is disabled once the table holds exactly eight rows. Delete re-enables it
			// without checking the count.
			this.m_cmdAdd.Enabled = (this.m_tmSelectedColumns.Rows.Count != 8) ;
		}
		
		/// <summary>
		/// Finds the row whose Order cell matches ColumnPosition and overwrites its name, type and
		/// value in place. The Order cell is left unchanged. If nothing matches, or the table is
		/// empty, this does nothing.
		/// </summary>
		private void ReplaceColumn (XPTable.Models.Row row, int ColumnPosition) {
	
			int RowIndex ;
			bool Located = false ;
			RowIndex = 0 ;
			
			if(m_tmSelectedColumns.Rows == null || this.m_tmSelectedColumns.Rows.Count == 0) {
				return ;
			}

			// A linear search comparing each row's Order Data, cast to int, with ColumnPosition;
			// it stops at the first match.
			for(RowIndex = 0 ; RowIndex < this.m_tmSelectedColumns.Rows.Count && !Located ; RowIndex++) {
			
				if((int)this.m_tmSelectedColumns[RowIndex, 0].Data == ColumnPosition) {
				
					Located = true ;
				}
			}		
			
			if (Located) {

				// The for loop still increments once after the match, so step back to the matched
				// row.
				RowIndex-- ;
				// Only the name, type and value cells are rewritten; the type cell's enum Data is
				// copied too.
				this.m_tmSelectedColumns[RowIndex,1].Text = row.Cells[1].Text ;
				this.m_tmSelectedColumns[RowIndex,2].Text = row.Cells[2].Text ;
				this.m_tmSelectedColumns[RowIndex,2].Data = row.Cells[2].Data ;				
				this.m_tmSelectedColumns[RowIndex,3].Text = row.Cells[3].Text ;
			}		
			return ;
		}
		
		/// <summary>
		/// The view is detached from the controller before any unsaved changes are cancelled.
		/// </summary>
		protected override void ClearInstance () {

			this.m_controller.DeleteView(this) ;

			this.m_controller.CancelIfUnsaved() ;
		}
		
		
		/// <summary>
		/// Every enum value must have a case here, because an unlisted type throws when its row is
		/// built.
		/// </summary>
		protected virtual string GetColumnTypeName(ReportColumnType type) {
						
			// WorkedDays returns a literal text instead of a language resource, and None shows
			// blank.
			switch(type) {
					
				case ReportColumnType.Accruals:
					
					return TelneBex.Idioma.ColumnTypeTexts.Acrrual; 
			
				case ReportColumnType.Balance:
					
					return TelneBex.Idioma.ColumnTypeTexts.Balance; 

				case ReportColumnType.InitialBalance:
					
					return TelneBex.Idioma.ColumnTypeTexts.InitialBalance; 
			
				case ReportColumnType.Payroll:
					
					return TelneBex.Idioma.ColumnTypeTexts.Payroll; 
			
				case ReportColumnType.StandardHours:
					
					return TelneBex.Idioma.ColumnTypeTexts.StdHours; 
			
				case ReportColumnType.TotalAttendance:
					
					return TelneBex.Idioma.ColumnTypeTexts.TotalPresence; 
			
				case ReportColumnType.Formula:
					
					return TelneBex.Idioma.ColumnTypeTexts.Formula; 
			
				case ReportColumnType.Employee:
					
					return TelneBex.Idioma.ColumnTypeTexts.Employee; 
			
				case ReportColumnType.Workday:
					
					return TelneBex.Idioma.ColumnTypeTexts.Workday;

				case ReportColumnType.WorkedDays:

					return "Días trabajados";

				case ReportColumnType.None:
					
					return "";
			
				default:
					
					throw new NotImplementedException(TelneBex.Idioma.Texts.ErrorGettingColumnTypeName); 
			}
		}
		#endregion
		
		#region Gestion de eventos de entrada
		
		private void m_cmdAdd_Click(object sender, System.EventArgs e) {
			
			// Does nothing until a controller is attached; the row appears only when the
			// controller calls back AddColumn.
			if(m_controller != null) {
				
				this.m_controller.AddColumn() ;
			}
		}
		
		protected void m_cmdEdit_Click(object sender, System.EventArgs e) {
			
			int ColPos ;
			
			if(this.m_lvSelectedColumns.SelectedIndicies.Length != 0) {
				
				// The selected index is 0-based and column orders are 1-based, so index 0 edits
				// order 1.
				ColPos = this.m_lvSelectedColumns.SelectedIndicies[0] + 1 ;
				

				if(m_controller != null) {
					
					this.m_controller.EditColumn(ColPos) ;
				}
			}
		}
		
		private void m_lvSelectedColumns_DoubleClick(object sender, System.EventArgs e) {
			
			// A double-click does the same as the Edit button, including its empty-selection
			// check.
			m_cmdEdit_Click(sender, e);
		}
		
		private void m_lvSelectedColumns_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e) {
			
			// Edit and Delete need a selected row.
			this.m_cmdEdit.Enabled = (this.m_lvSelectedColumns.SelectedItems.Length != 0) ;
			this.m_cmdDelete.Enabled = (this.m_lvSelectedColumns.SelectedItems.Length != 0) ;
			// Up is possible only below the first position; down only above the last, where the
			// last equals the row count.
			this.m_cmdSortUp.Enabled = (this.m_lvSelectedColumns.SelectedItems.Length != 0) && ((int)this.m_lvSelectedColumns.SelectedItems[0].Cells[0].Data > 1);
			this.m_cmdSortDown.Enabled = (this.m_lvSelectedColumns.SelectedItems.Length != 0) && ((int)this.m_lvSelectedColumns.SelectedItems[0].Cells[0].Data < this.m_tmSelectedColumns.Rows.Count);
		}
		
		private void m_cmdSortUp_Click(object sender, System.EventArgs e) {
			
			int SelectedRow ;

			// Only reachable while a row is selected, because SelectionChanged disables this
			// button otherwise.
			SelectedRow = (int)this.m_lvSelectedColumns.SelectedItems[0].Cells[0].Data ;
			
			// Selection is cleared before the controller reorders and rebuilds the rows, then set
			// again afterwards.
			this.m_tmSelectedColumns.Selections.Clear() ;
			
			// The controller reorders its list and refreshes the table through its callbacks.
			this.m_controller.SortUpColumn(SelectedRow) ;

			
			// The column moved from order N to N-1, whose 0-based row is N-2. For example, order 3
			// moves to row index 1.
			this.m_tmSelectedColumns.Selections.SelectRow(SelectedRow - 2) ;
		
			this.m_lvSelectedColumns.Focus() ;
		}

		private void m_cmdDelete_Click(object sender, System.EventArgs e) {
			
			ReportColumn ColumnPosition ;
			
			// Only Order is filled in; the controller identifies the column to delete by position
			// alone.
			ColumnPosition = new ReportColumn() ;
			// The first selected row is used; Delete is enabled only while a row is selected.
			ColumnPosition.Order = (int)this.m_lvSelectedColumns.SelectedItems[0].Cells[0].Data ;
			
			this.m_tmSelectedColumns.Selections.Clear() ;
			
			this.m_controller.DeleteColumn(ColumnPosition) ;

			// Removing a row leaves room, so Add is enabled again.
			this.m_cmdAdd.Enabled = true ;
		}
		
		private void m_cmdSortDown_Click(object sender, System.EventArgs e) {
			
			int SelectedRow ;

			SelectedRow = (int)this.m_lvSelectedColumns.SelectedItems[0].Cells[0].Data ;
			
			this.m_tmSelectedColumns.Selections.Clear() ;
			
			this.m_controller.SortDownColumn(SelectedRow) ;

			// After moving down, order N becomes N+1, whose 0-based row index is N.
			this.m_tmSelectedColumns.Selections.SelectRow(SelectedRow) ;

			this.m_lvSelectedColumns.Focus() ;
		}

		private void m_cmdCancel_Click(object sender, System.EventArgs e) {
			
			// The controller discards its changes before the form closes.
			this.m_controller.Cancel() ;
			
			this.Close() ;
		}
		
		private void m_cmdAccept_Click(object sender, System.EventArgs e) {
			
			// Changes are applied to the controller's model before the form closes.
			this.m_controller.Apply() ;
			
			this.Close() ;
		}
		#endregion

		#region Implementacion IOrderView
		
		public override void AddController(IOrderController controller) {
			
			// Replaces any controller set earlier.
			this.m_controller = controller ;
		}
		
		public override void ClearColumns() {
			
			// Clears the rows only; the Add button keeps its state.
			this.m_tmSelectedColumns.Rows.Clear() ;
		}
		
		public override void EnableColumns() {
			
			this.m_lvSelectedColumns.Enabled = true ;
		}
		
		public override void DisableColumns() {
			
			this.m_lvSelectedColumns.Enabled = false ;
		}

		public override int FindColumn(ReportColumn column) {

			throw new NotImplementedException();
		}
		
		public override void DeleteColumns(System.Collections.Generic.List<ReportColumn> columns) {

			throw new NotImplementedException();
		}
		
		public override void AddColumn(object sender, UpdateReportColumnEventArgs args) {
			
			XPTable.Models.Row NewRow ;
			
			NewRow = this.CreateRow(args.Column) ;
			
			// The row is appended at the end of the table, and the eight-row limit is checked
			// again.
			this.InsertColumn(NewRow) ;
		}
		
		public override void EditColumn(object sender, UpdateReportColumnEventArgs args) {
			
			XPTable.Models.Row NewRow ;
			
			NewRow = this.CreateRow(args.Column) ;
			
			// The existing row is found by the column's Order; an order with no matching row
			// changes nothing.
			this.ReplaceColumn(NewRow, args.Column.Order) ;
		}
		
		public override void UpdateTable(object sender, UpdateReportColumnListEventArgs args) {
			
			// A null or empty list leaves the table empty. Rows are re-added in list order through
			// InsertColumn, so the eight-row Add limit is recomputed.
			this.m_tmSelectedColumns.Rows.Clear() ;
			
			if(args.Columns != null && args.Columns.Count != 0) {

				foreach(ReportColumn column in args.Columns) {
					
					XPTable.Models.Row NewRow = this.CreateRow(column) ;

					this.InsertColumn(NewRow) ;
				}
			}
		}
		
		#endregion

		#region Código generado por el Diseñador de Windows Forms
		
		/// <summary>
		/// Disposed in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DrasaNix.LiteTable m_lvSelectedColumns;
		protected DrasaNix.LiteButton m_cmdSortUp;
		protected DrasaNix.LiteButton m_cmdSortDown;
		protected DrasaNix.LiteButton m_cmdDelete;
		private DrasaNix.LiteButton m_cmdCancel;
		private DrasaNix.LiteButton m_cmdAccept;
		private XPTable.Models.TableModel m_tmSelectedColumns;
		private XPTable.Models.TextColumn m_tcOrder;
		private XPTable.Models.TextColumn m_tcName;
		private XPTable.Models.TextColumn m_tcType;
		private XPTable.Models.TextColumn m_tcValue;
		private XPTable.Models.ColumnModel m_cmSelectedColumns;
		private XPTable.Models.TextColumn m_tcColumn;
		protected DrasaNix.LiteButton m_cmdAdd;
		protected DrasaNix.LiteButton m_cmdEdit;
		
		/// <summary>
		/// Releases the components container only on explicit disposal, then disposes the base
		/// form.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Sizes and positions come from the resource file. The table shows m_tmSelectedColumns
		/// through m_cmSelectedColumns, whose four columns are read-only. Accept and Cancel are the
		/// form's AcceptButton and CancelButton, so Enter and Escape reach their handlers.
		/// </summary>
		protected void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZallaTec.Formularios.Reports.frmColumnOrder));
			this.m_lvSelectedColumns = new DrasaNix.LiteTable();
			this.m_cmSelectedColumns = new XPTable.Models.ColumnModel();
			this.m_tcOrder = new XPTable.Models.TextColumn();
			this.m_tcName = new XPTable.Models.TextColumn();
			this.m_tcType = new XPTable.Models.TextColumn();
			this.m_tcValue = new XPTable.Models.TextColumn();
			this.m_tmSelectedColumns = new XPTable.Models.TableModel();
			this.m_cmdSortUp = new DrasaNix.LiteButton();
			this.m_cmdSortDown = new DrasaNix.LiteButton();
			this.m_cmdDelete = new DrasaNix.LiteButton();
			this.m_tcColumn = new XPTable.Models.TextColumn();
			this.m_cmdCancel = new DrasaNix.LiteButton();
			this.m_cmdAccept = new DrasaNix.LiteButton();
			this.m_cmdAdd = new DrasaNix.LiteButton();
			this.m_cmdEdit = new DrasaNix.LiteButton();
			((System.ComponentModel.ISupportInitialize)(this.m_lvSelectedColumns)).BeginInit();
			this.SuspendLayout();
			// 
			// m_lvSelectedColumns
			// 
			this.m_lvSelectedColumns.AlternatingRowColor = System.Drawing.Color.LightGray;
			this.m_lvSelectedColumns.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_lvSelectedColumns.ColumnModel = this.m_cmSelectedColumns;
			this.m_lvSelectedColumns.FullRowSelect = true;
			this.m_lvSelectedColumns.HScroll = false;
			resources.ApplyResources(this.m_lvSelectedColumns, "m_lvSelectedColumns");
			this.m_lvSelectedColumns.Name = "m_lvSelectedColumns";
			this.m_lvSelectedColumns.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvSelectedColumns.TableModel = this.m_tmSelectedColumns;
			this.m_lvSelectedColumns.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvSelectedColumns.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.m_lvSelectedColumns.VScroll = true;
			this.m_lvSelectedColumns.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_lvSelectedColumns_SelectionChanged);
			this.m_lvSelectedColumns.DoubleClick += new System.EventHandler(this.m_lvSelectedColumns_DoubleClick);
			// 
			// m_cmSelectedColumns
			// 
			this.m_cmSelectedColumns.Columns.AddRange(new XPTable.Models.Column[] {
									this.m_tcOrder,
									this.m_tcName,
									this.m_tcType,
									this.m_tcValue});
			this.m_cmSelectedColumns.HeaderHeight = 28;
			// 
			// m_tcOrder
			// 
			this.m_tcOrder.CanChangeVisibility = false;
			this.m_tcOrder.DataType = XPTable.Editors.Input.Text;
			this.m_tcOrder.Editable = false;
			this.m_tcOrder.IsNullable = false;
			this.m_tcOrder.MaximumWidth = 1024;
			this.m_tcOrder.MaxLength = 255;
			this.m_tcOrder.MinimumWidth = 30;
			this.m_tcOrder.Separator = XPTable.Editors.Character.Comma;
			resources.ApplyResources(this.m_tcOrder, "m_tcOrder");
			// 
			// m_tcName
			// 
			this.m_tcName.CanChangeVisibility = false;
			this.m_tcName.DataType = XPTable.Editors.Input.Text;
			this.m_tcName.Editable = false;
			this.m_tcName.IsNullable = false;
			this.m_tcName.MaximumWidth = 1024;
			this.m_tcName.MaxLength = 255;
			this.m_tcName.MinimumWidth = 16;
			this.m_tcName.Separator = XPTable.Editors.Character.Comma;
			resources.ApplyResources(this.m_tcName, "m_tcName");
			// 
			// m_tcType
			// 
			this.m_tcType.CanChangeVisibility = false;
			this.m_tcType.DataType = XPTable.Editors.Input.Text;
			this.m_tcType.Editable = false;
			this.m_tcType.IsNullable = false;
			this.m_tcType.MaximumWidth = 1024;
			this.m_tcType.MaxLength = 255;
			this.m_tcType.MinimumWidth = 16;
			this.m_tcType.Separator = XPTable.Editors.Character.Comma;
			resources.ApplyResources(this.m_tcType, "m_tcType");
			// 
			// m_tcValue
			// 
			this.m_tcValue.CanChangeVisibility = false;
			this.m_tcValue.DataType = XPTable.Editors.Input.Text;
			this.m_tcValue.Editable = false;
			this.m_tcValue.IsNullable = false;
			this.m_tcValue.MaximumWidth = 1024;
			this.m_tcValue.MaxLength = 255;
			this.m_tcValue.MinimumWidth = 16;
			this.m_tcValue.Separator = XPTable.Editors.Character.Comma;
			resources.ApplyResources(this.m_tcValue, "m_tcValue");
			// 
			// m_tmSelectedColumns
			// 
			this.m_tmSelectedColumns.RowHeight = 25;
			// 
			// m_cmdSortUp
			// 
			this.m_cmdSortUp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdSortUp.BackgroundTexture")));
			this.m_cmdSortUp.Corners.BottomLeft = ((byte)(3));
			this.m_cmdSortUp.Corners.BottomRight = ((byte)(3));
			this.m_cmdSortUp.Corners.TopLeft = ((byte)(3));
			this.m_cmdSortUp.Corners.TopRight = ((byte)(3));
			this.m_cmdSortUp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdSortUp.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdSortUp.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdSortUp.DropDownVisible = false;
			resources.ApplyResources(this.m_cmdSortUp, "m_cmdSortUp");
			this.m_cmdSortUp.Icon = global::ZallaTec.Properties.Resources.Up16;
			this.m_cmdSortUp.InvalidateStyles = false;
			this.m_cmdSortUp.Name = "m_cmdSortUp";
			this.m_cmdSortUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdSortUp.Click += new System.EventHandler(this.m_cmdSortUp_Click);
			// 
			// m_cmdSortDown
			// 
			this.m_cmdSortDown.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdSortDown.BackgroundTexture")));
			this.m_cmdSortDown.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdSortDown.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdSortDown.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdSortDown.DropDownVisible = false;
			resources.ApplyResources(this.m_cmdSortDown, "m_cmdSortDown");
			this.m_cmdSortDown.Icon = global::ZallaTec.Properties.Resources.Down16;
			this.m_cmdSortDown.InvalidateStyles = false;
			this.m_cmdSortDown.Name = "m_cmdSortDown";
			this.m_cmdSortDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdSortDown.Click += new System.EventHandler(this.m_cmdSortDown_Click);
			// 
			// m_cmdDelete
			// 
			this.m_cmdDelete.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdDelete.BackgroundTexture")));
			this.m_cmdDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdDelete.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdDelete.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdDelete.DropDownVisible = false;
			resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
			this.m_cmdDelete.Icon = global::ZallaTec.Properties.Resources.Minus16;
			this.m_cmdDelete.InvalidateStyles = false;
			this.m_cmdDelete.Name = "m_cmdDelete";
			this.m_cmdDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdDelete.Click += new System.EventHandler(this.m_cmdDelete_Click);
			// 
			// m_tcColumn
			// 
			this.m_tcColumn.CanChangeVisibility = false;
			this.m_tcColumn.DataType = XPTable.Editors.Input.Text;
			this.m_tcColumn.IsNullable = false;
			this.m_tcColumn.MaximumWidth = 1024;
			this.m_tcColumn.MaxLength = 255;
			this.m_tcColumn.MinimumWidth = 16;
			this.m_tcColumn.Separator = XPTable.Editors.Character.Comma;
			resources.ApplyResources(this.m_tcColumn, "m_tcColumn");
			// 
			// m_cmdCancel
			// 
			this.m_cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCancel.BackgroundTexture")));
			this.m_cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdCancel.DropDownVisible = false;
			this.m_cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
			resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
			this.m_cmdCancel.InvalidateStyles = false;
			this.m_cmdCancel.Name = "m_cmdCancel";
			this.m_cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdCancel.Click += new System.EventHandler(this.m_cmdCancel_Click);
			// 
			// m_cmdAccept
			// 
			this.m_cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAccept.BackgroundTexture")));
			this.m_cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdAccept.DropDownVisible = false;
			this.m_cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
			resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
			this.m_cmdAccept.InvalidateStyles = false;
			this.m_cmdAccept.Name = "m_cmdAccept";
			this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdAccept.Click += new System.EventHandler(this.m_cmdAccept_Click);
			// 
			// m_cmdAdd
			// 
			this.m_cmdAdd.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAdd.BackgroundTexture")));
			this.m_cmdAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdAdd.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdAdd.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdAdd.DropDownVisible = false;
			this.m_cmdAdd.Icon = global::ZallaTec.Properties.Resources.add16;
			resources.ApplyResources(this.m_cmdAdd, "m_cmdAdd");
			this.m_cmdAdd.InvalidateStyles = false;
			this.m_cmdAdd.Name = "m_cmdAdd";
			this.m_cmdAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdAdd.Click += new System.EventHandler(this.m_cmdAdd_Click);
			// 
			// m_cmdEdit
			// 
			this.m_cmdEdit.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdEdit.BackgroundTexture")));
			this.m_cmdEdit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdEdit.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdEdit.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdEdit.DropDownVisible = false;
			resources.ApplyResources(this.m_cmdEdit, "m_cmdEdit");
			this.m_cmdEdit.Icon = global::ZallaTec.Properties.Resources.Edit16;
			this.m_cmdEdit.InvalidateStyles = false;
			this.m_cmdEdit.Name = "m_cmdEdit";
			this.m_cmdEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdEdit.Click += new System.EventHandler(this.m_cmdEdit_Click);
			// 
			// frmColumnOrder
			// 
			this.AcceptButton = this.m_cmdAccept;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_cmdCancel;
			this.Controls.Add(this.m_cmdEdit);
			this.Controls.Add(this.m_cmdAdd);
			this.Controls.Add(this.m_cmdAccept);
			this.Controls.Add(this.m_cmdCancel);
			this.Controls.Add(this.m_cmdDelete);
			this.Controls.Add(this.m_cmdSortDown);
			this.Controls.Add(this.m_cmdSortUp);
			this.Controls.Add(this.m_lvSelectedColumns);
			this.MaximizeBox = false;
			this.Name = "frmColumnOrder";
			((System.ComponentModel.ISupportInitialize)(this.m_lvSelectedColumns)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
