/*
 * Shows the formulas of a report's columns, each as a name and a value, in a two-column table
 * inside one shared window that opens as an MDI child. A controller given through AddController
 * drives the table through AddColumn, EditColumn, UpdateTable, ClearColumns and DeleteColumns. The
 * Add, Edit and Delete buttons pass the user's choice back to that controller. Each row keeps its
 * formula id as the data of its first cell, and FindColumn, ReplaceColumn and the Delete handler
 * all match rows by that id. Methods that change rows use Invoke to run on the window's own thread
 * when called from another thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using XPTable.Editors;
using XPTable.Events;
using XPTable.Renderers;
using TelneBex.Reports;
using System.Drawing;

namespace ZallaTec.Formularios.Reports
{
    /// <summary>
    /// User Interface for formula selection
    /// </summary>
    public class frmFormulaEdit : OrderColView
    {
        #region Window Fields and variables
        /// <summary>
        /// Delegate types for Invoke, so a call made off the UI thread can re-enter the same method
        /// on the window's thread.
        /// </summary>
        internal delegate void InsertColumnInView(XPTable.Models.Row row);
        internal delegate void ReplaceColumnInView(XPTable.Models.Row row, int position);
        internal delegate void UpdateViewWithoutParameters();
        /// <summary>
        /// Set by AddController, and used without a null check by OnClosing, ClearInstance,
        /// m_cmdDelete_Click and m_cmdAdd_Click, so it must be set before those run.
        /// </summary>
        private IOrderController m_controller;

        /// <summary>
        /// Singleton instance.
        /// </summary>
        protected static frmFormulaEdit m_instance;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DrasaNix.LiteTable m_ltSelection;
        private DrasaNix.LiteButton m_cmdEdit;
        private DrasaNix.LiteButton m_cmdCancel;
        private DrasaNix.LiteButton m_cmdDelete;
        private XPTable.Models.TableModel m_tmSelection;
        private XPTable.Models.TextColumn m_cFormulaName;
        private XPTable.Models.TextColumn m_cformulaValue;
        private DrasaNix.LiteButton m_cmdAdd;
        private XPTable.Models.ColumnModel m_cmSelection;

        #endregion Window Fields and variables
        #region Constructors
        public frmFormulaEdit()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        
        /// <summary>
        /// Opens the singleton instance and sets its parent to the input window.
        /// </summary>
        /// <param name="parent">The window that will be the parent of the singleton instance.
        /// </param>
        public static void Open(Form parent)
        {
            // GetInstance builds the window on first use; setting Normal restores it if it was
            // minimized before it is shown again.
            GetInstance().WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        /// <returns>The singleton instance.
        /// </returns>
        public static OrderColView GetInstance()
        {
            // Creating on demand lets callers skip CreateInstance; an instance only goes away when
            // ClearInstance sets m_instance to null.
            CreateInstance();
            return m_instance;
        }

        /// <summary>
        /// Creates the singleton instance.
        /// </summary>
        public static void CreateInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmFormulaEdit();
            }
        }

        /// <summary>
        /// Event triggered when the window is closed. Removes the view from its controller
        /// before closing.
        /// </summary>
        /// <param name="e">Data related to closing event</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The controller is told to drop this view
            m_controller.DeleteView(m_instance);
            // proceed with normal work flow
            base.OnClosing(e);
        }

        #endregion Constructors
        #region Private Methods
        // CreateRow
        // "Converts" a report column's formula into a Row so it's easier to manage
        // when dealing with the TableModel.
        private XPTable.Models.Row CreateRow(ReportColumn column)
        {
            // The formula id becomes the cell's data, so rows can later be matched by id even when
            // names repeat.
            XPTable.Models.Cell cell1 = new XPTable.Models.Cell(
                column.Formula.Name, column.Formula.FormulaId);
            XPTable.Models.Cell cell2 = new XPTable.Models.Cell(column.Formula.Value);
            return new XPTable.Models.Row(new XPTable.Models.Cell[] { cell1, cell2 });
        }
        private void InsertColumn(XPTable.Models.Row row)
        {
            // When the caller is on another thread, the same method is invoked on the UI thread
            // and then takes the else branch there.
            if (m_ltSelection.InvokeRequired)
            {
                InsertColumnInView uw = new InsertColumnInView(InsertColumn);
                Invoke(uw, new object[] { row });
            }
            else
            {
                m_tmSelection.Rows.Add(row);
            }
        }
        private void ReplaceColumn(XPTable.Models.Row row, int columnPosition)
        {
            if (m_ltSelection.InvokeRequired)
            {
                ReplaceColumnInView rw = new ReplaceColumnInView(ReplaceColumn);
                Invoke(rw, new object[] { row, columnPosition });
            }
            else
            {
                bool encontrado = false;
                int i = 0;
                if (m_tmSelection.Rows != null && m_tmSelection.Rows.Count > 0)
                {
                    // The loop's i++ still runs after the match is found, so i ends one past the
                    // matching row.
                    for (i = 0; i < m_tmSelection.Rows.Count && !encontrado; i++)
                    {
                        if ((long)m_tmSelection[i, 0].Data == (long)row.Cells[0].Data)
                        {
                            encontrado = true;
                        }
                    }
                    if (encontrado)
                    {
                        // Steps back to the match; for example, a match at row 2 leaves i at 3,
                        // and this makes it 2 again.
                        i--;
                        // Only the texts change; the cell data, the formula id, stays as it is.
                        m_tmSelection[i, 0].Text = row.Cells[0].Text;
                        m_tmSelection[i, 1].Text = row.Cells[1].Text;
                        // Selects the edited row so the change is visible to the user.
                        m_tmSelection.Selections.SelectRow(i);
                    }
                }
            }
        }
        #endregion Private Methods
        #region Implemented Methods
        protected override void ClearInstance()
        {
            // Unregisters this view and clears the shared instance, so the next GetInstance builds
            // a new window.
            m_controller.DeleteView(this);
            m_instance = null;
        }

        public override void AddController(IOrderController controller)
        {
            m_controller = controller;
        }
        public override void ClearColumns()
        {
            // Same thread handling as InsertColumn, with no argument to pass.
            if (m_ltSelection.InvokeRequired)
            {
                UpdateViewWithoutParameters uw = new UpdateViewWithoutParameters(ClearColumns);
                Invoke(uw);
            }
            else
            {
                m_tmSelection.Rows.Clear();
            }
        }
        public override void EnableColumns()
        {
            // Turns user input on the table on or off; the rows themselves are not changed.
            m_ltSelection.Enabled = true;
        }
        public override void DisableColumns()
        {
            m_ltSelection.Enabled = false;
        }

        /// <summary>
        /// The row of the column's formula, found by the formula id each row keeps; -1 when absent.
        /// </summary>
        public override int FindColumn(ReportColumn column)
        {
            for (int i = 0; i < m_tmSelection.Rows.Count; i++)
            {
                if (Equals(m_tmSelection.Rows[i].Cells[0].Data, column.Formula.FormulaId))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Each column is looked up again before removal, so the shifting of rows after a RemoveAt
        /// does not matter; ids not in the table are skipped.
        /// </summary>
        public override void DeleteColumns(List<ReportColumn> columns)
        {
            foreach (ReportColumn column in columns)
            {
                int row = FindColumn(column);
                if (row >= 0)
                {
                    m_tmSelection.Rows.RemoveAt(row);
                }
            }
        }

        /// <summary>
        /// Appends the row at the end; the table order follows the order of calls.
        /// </summary>
        public override void AddColumn(object sender, UpdateReportColumnEventArgs args)
        {
            // create a new row with the provided values
            XPTable.Models.Row row = CreateRow(args.Column);

            // add the new row to the list of selected items.
            InsertColumn(row);
        }

        /// <summary>
        /// Matches the existing row by formula id; if no row has that id, the table stays as it
        /// was.
        /// </summary>
        public override void EditColumn(object sender, UpdateReportColumnEventArgs args)
        {
            // create a new row with the provided values
            XPTable.Models.Row row = CreateRow(args.Column);

            // replace the matching row in the list of selected items.
            ReplaceColumn(row, args.Column.Order);
        }

        /// <summary>
        /// Clears the table first, so a null or empty list leaves it empty rather than unchanged.
        /// </summary>
        public override void UpdateTable(object sender, UpdateReportColumnListEventArgs args)
        {
            // clean table.
            ClearColumns();

            //re-populate the table.
            if (args.Columns != null)
            {
                if (args.Columns.Count > 0)
                {
                    foreach (ReportColumn column in args.Columns)
                    {
                        XPTable.Models.Row row = CreateRow(column);
                        InsertColumn(row);
                    }
                }
            }
        }
        #endregion Implemented Methods
        #region Event Handlers
        private void m_cmdDelete_Click(object sender, System.EventArgs e)
        {
            // Does nothing without a selection; when several rows are selected, only the first is
            // used.
            if (m_ltSelection.SelectedItems != null && (m_ltSelection.SelectedItems.Length > 0))
            {
                // Creates a column structure of the type needed to call the controller.
                ReportColumn column;
                // Only the formula id is set on this column, since the controller is asked to
                // delete by that id.
                column = new ReportColumn();
                
                // Set's the column object's ID field
                column.Formula.FormulaId = (long)m_ltSelection.SelectedItems[0].Cells[0].Data;
                
                // Clears the selection
                m_tmSelection.Selections.Clear();

                // Finally signals the controller
                m_controller.DeleteColumn(column);
            }
        }
        /// <summary>
        /// The controller decides what to add; the row arrives later through AddColumn.
        /// </summary>
        private void m_cmdAdd_Click(object sender, System.EventArgs e)
        {
            m_controller.AddColumn();
        }
        /// <summary>
        /// Escape reaches here too, because this button is the form's CancelButton; closing then
        /// runs OnClosing, which removes the view from its controller.
        /// </summary>
        private void m_cmdCancel_Click(object sender, System.EventArgs e)
        {
            // Simple close without -> (warnings)
            Close();
        }
        private void m_ltSelection_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-click acts like the Edit button, using the first selected row.
            if(m_ltSelection.SelectedIndicies.Length > 0)
            {
                // index para editar y preseleccionar.
                int index =  m_ltSelection.SelectedIndicies[0] + 1;
                // The edited row comes back through EditColumn, which replaces its texts.
                if (m_controller != null)
                {
                    m_controller.EditColumn(index);
                }
            }
        }
        /// <summary>
        /// Same as the double-click handler: sends the first selected row's index plus one to the
        /// controller.
        /// </summary>
        private void m_cmdEdit_Click(object sender, System.EventArgs e)
        {
            if (m_ltSelection.SelectedIndicies.Length > 0)
            {
                // index para editar y preseleccionar.
                int index = m_ltSelection.SelectedIndicies[0] + 1;
                if (m_controller != null)
                {
                    m_controller.EditColumn(index);
                }
            }
        }
        #endregion Event Handlers
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Container components are released only on an explicit Dispose, not when the
            // finalizer runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFormulaEdit));
            this.m_ltSelection = new DrasaNix.LiteTable();
            this.m_cmSelection = new XPTable.Models.ColumnModel();
            this.m_cFormulaName = new XPTable.Models.TextColumn();
            this.m_cformulaValue = new XPTable.Models.TextColumn();
            this.m_tmSelection = new XPTable.Models.TableModel();
            this.m_cmdEdit = new DrasaNix.LiteButton();
            this.m_cmdCancel = new DrasaNix.LiteButton();
            this.m_cmdDelete = new DrasaNix.LiteButton();
            this.m_cmdAdd = new DrasaNix.LiteButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_ltSelection)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ltSelection
            // 
            resources.ApplyResources(this.m_ltSelection, "m_ltSelection");
            this.m_ltSelection.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_ltSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ltSelection.ColumnModel = this.m_cmSelection;
            this.m_ltSelection.FullRowSelect = true;
            this.m_ltSelection.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ltSelection.HScroll = false;
            this.m_ltSelection.Name = "m_ltSelection";
            this.m_ltSelection.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_ltSelection.TableModel = this.m_tmSelection;
            this.m_ltSelection.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_ltSelection.VScroll = true;
            this.m_ltSelection.DoubleClick += new System.EventHandler(this.m_ltSelection_DoubleClick);
            // 
            // m_cmSelection
            // 
            this.m_cmSelection.Columns.AddRange(new XPTable.Models.Column[] {
            this.m_cFormulaName,
            this.m_cformulaValue});
            this.m_cmSelection.HeaderHeight = 28;
            // 
            // m_cFormulaName
            // 
            this.m_cFormulaName.CanChangeVisibility = false;
            this.m_cFormulaName.DataType = XPTable.Editors.Input.String;
            this.m_cFormulaName.Editable = false;
            this.m_cFormulaName.IsNullable = false;
            this.m_cFormulaName.MaximumWidth = 1024;
            this.m_cFormulaName.MaxLength = 255;
            this.m_cFormulaName.MinimumWidth = 16;
            this.m_cFormulaName.Separator = XPTable.Editors.Character.Comma;
            resources.ApplyResources(this.m_cFormulaName, "m_cFormulaName");
            // 
            // m_cformulaValue
            // 
            this.m_cformulaValue.CanChangeVisibility = false;
            this.m_cformulaValue.DataType = XPTable.Editors.Input.String;
            this.m_cformulaValue.Editable = false;
            this.m_cformulaValue.IsNullable = false;
            this.m_cformulaValue.MaximumWidth = 1024;
            this.m_cformulaValue.MaxLength = 255;
            this.m_cformulaValue.MinimumWidth = 16;
            this.m_cformulaValue.Separator = XPTable.Editors.Character.Comma;
            resources.ApplyResources(this.m_cformulaValue, "m_cformulaValue");
            // 
            // m_tmSelection
            // 
            this.m_tmSelection.RowHeight = 25;
            // 
            // m_cmdEdit
            // 
            resources.ApplyResources(this.m_cmdEdit, "m_cmdEdit");
            this.m_cmdEdit.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdEdit.BackgroundTexture")));
            this.m_cmdEdit.Corners.BottomLeft = 3;
            this.m_cmdEdit.Corners.BottomRight = 3;
            this.m_cmdEdit.Corners.TopLeft = 3;
            this.m_cmdEdit.Corners.TopRight = 3;
            this.m_cmdEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdEdit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdEdit.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdEdit.DropDownVisible = false;
            this.m_cmdEdit.Icon = global::ZallaTec.Properties.Resources.Edit16;
            this.m_cmdEdit.InvalidateStyles = false;
            this.m_cmdEdit.Name = "m_cmdEdit";
            this.m_cmdEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdEdit.Click += new System.EventHandler(this.m_cmdEdit_Click);
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCancel.BackgroundTexture")));
            this.m_cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCancel.DropDownVisible = false;
            this.m_cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
            this.m_cmdCancel.InvalidateStyles = false;
            this.m_cmdCancel.Name = "m_cmdCancel";
            this.m_cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdCancel.Click += new System.EventHandler(this.m_cmdCancel_Click);
            // 
            // m_cmdDelete
            // 
            resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
            this.m_cmdDelete.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdDelete.BackgroundTexture")));
            this.m_cmdDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdDelete.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDelete.DropDownVisible = false;
            this.m_cmdDelete.Icon = global::ZallaTec.Properties.Resources.Minus16;
            this.m_cmdDelete.InvalidateStyles = false;
            this.m_cmdDelete.Name = "m_cmdDelete";
            this.m_cmdDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdDelete.Click += new System.EventHandler(this.m_cmdDelete_Click);
            // 
            // m_cmdAdd
            // 
            resources.ApplyResources(this.m_cmdAdd, "m_cmdAdd");
            this.m_cmdAdd.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAdd.BackgroundTexture")));
            this.m_cmdAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAdd.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAdd.DropDownVisible = false;
            this.m_cmdAdd.Icon = global::ZallaTec.Properties.Resources.add16;
            this.m_cmdAdd.InvalidateStyles = false;
            this.m_cmdAdd.Name = "m_cmdAdd";
            this.m_cmdAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAdd.Click += new System.EventHandler(this.m_cmdAdd_Click);
            // 
            // frmFormulaEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_cmdCancel;
            this.Controls.Add(this.m_cmdAdd);
            this.Controls.Add(this.m_cmdDelete);
            this.Controls.Add(this.m_cmdCancel);
            this.Controls.Add(this.m_cmdEdit);
            this.Controls.Add(this.m_ltSelection);
            this.MaximizeBox = false;
            this.Name = "frmFormulaEdit";
            ((System.ComponentModel.ISupportInitialize)(this.m_ltSelection)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
