/*
 * A single shared dialog for choosing a report column: a combo box of column types, a table of the
 * columns of the chosen type, and a name box. A controller attached with AddController fills the
 * types through UpdateType. Changing the type asks the controller to LoadColumnsFromType, and
 * UpdateColumns refills the table. SelectColumn preselects an existing column and stores it in
 * m_columnToEdit, whose Order and formula id are copied onto the result. Accept and double-click
 * act on the operation kept in the selected row's tag: Selection goes to the controller, while New
 * and Edit raise the formula events.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrasaNix;
using TelneBex;
using TelneBex.Idioma;
using TelneBex.Reports;

#endregion

namespace ZallaTec.Formularios.Reports
{
    public class frmColumnChoice : EnterpriseTemplate, ISelectionColumnView, IGeneralColumnView
    {
        /// <summary>
        /// Receives the chosen column through AddColumn and is asked to load the columns of a type.
        /// It is set only through AddController.
        /// </summary>
        protected ISelColController m_controller;
        /// <summary>
        /// The shared dialog. CreateInstance fills it and ClearInstance resets it, so the next
        /// GetInstance or Open builds a new form.
        /// </summary>
        protected static ISelectionColumnView m_instance;
        /// <summary>
        /// The column being edited. It starts as an empty ReportColumn so that reading its Order
        /// works before SelectColumn replaces it. Its Order, and its formula id for new formulas,
        /// are copied onto the column the user picks.
        /// </summary>
        protected ReportColumn m_columnToEdit;
        /// <summary>
        /// When true, selecting a row copies that row's plain name into the name box. SelectColumn
        /// turns it off, and m_tbColumnName_TextChanged recomputes it after every text change.
        /// </summary>
        protected bool m_editName;
        private string MessageBoxText;
        private IContainer components;
        private Label m_lblColumnType;
        private LiteTable m_lvColumnsToSelect;
        private LiteComboBox m_cmbColumnType;
        private XPTable.Models.TextColumn m_tcName;
        private XPTable.Models.TableModel m_tmColumn;
        private LiteButton m_cmdAccept;
        private LiteButton m_cmdCancel;
        private XPTable.Models.ColumnModel m_cmColumn;
        private Label m_lblName;
        protected LiteTextBox m_tbColumnName;

        /// <summary>
        /// Reads and writes the text box directly. Setting it raises TextChanged, which recomputes
        /// m_editName.
        /// </summary>
        public string ColumnName
        {
            get
            {
                return m_tbColumnName.Text;
            }
            set
            {
                m_tbColumnName.Text = value;
            }
        }

        /// <summary>
        /// The key of the selected item. UpdateType adds each key as the ReportColumnType enum
        /// name, so this is that name, or empty when nothing is selected.
        /// </summary>
        public string ColumnType => m_cmbColumnType.SelectedKey;

        /// <summary>
        /// Builds the dialog if needed and shows it modally, blocking until it closes.
        /// </summary>
        public static void Open()
        {
            CreateInstance();
            GetInstance().ShowDialog();
        }

        /// <summary>
        /// Repeated calls reuse the existing form until ClearInstance resets the field.
        /// </summary>
        public static void CreateInstance()
        {
            if (m_instance == null)
                m_instance = new frmColumnChoice();
        }

        public static ISelectionColumnView GetInstance()
        {
            CreateInstance();
            return m_instance;
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        /// <summary>
        /// Automatic naming starts on, so the first row the user selects fills the name box.
        /// </summary>
        protected frmColumnChoice()
        {
            m_editName = true;
            m_columnToEdit = new ReportColumn();
            InitializeComponent();
        }
        
        /// <summary>
        /// Enables the combo box where the types of the columns to select are shown.
        /// </summary>
        public void EnableColType()
        {
            m_cmbColumnType.Enabled = true;
        }

        /// <summary>
        /// Disables the combo box where the types of the columns to select are shown.
        /// </summary>
        public void DisableColType()
        {
            m_cmbColumnType.Enabled = false;
        }

        /// <summary>
        /// Enables the text box where the name of the column to add is shown.
        /// </summary>
        public void EnableName()
        {
            m_tbColumnName.Enabled = true;
        }

        /// <summary>
        /// Diables the text box where the name of the column to add is shown.
        /// </summary>
        public void DisableName()
        {
            m_tbColumnName.Enabled = false;
        }

        /// <summary>
        /// Clears all the column types shown in the combo box.
        /// </summary>
        public void ClearColumnType()
        {
            m_cmbColumnType.Clear();
        }

        /// <summary>
        /// Enables the table where all the columns are shown.
        /// </summary>
        public void EnableColumns()
        {
            m_lvColumnsToSelect.Enabled = true;
        }

        /// <summary>
        /// Clears the name of the column.
        /// </summary>
        public void ClearName()
        {
            ColumnName = string.Empty;
        }

        /// <summary>
        /// Disables the table where all the columns are shown.
        /// </summary>
        public void DisableColumns()
        {
            m_lvColumnsToSelect.Enabled = false;
        }

        /// <summary>
        /// Cleras all the columns shown in the table.
        /// </summary>
        public void ClearColumns()
        {
            m_tmColumn.Rows.Clear();
        }

        /// <summary>
        /// Adds a columnType in the table of column types.
        /// </summary>
        /// <param name="item">The name of the column shown in the combo box.</param>
        /// <param name="key">The column type of the column.</param>
        /// <param name="icon">The icon of the column type.</param>
        public void AddColumnType(string item, string key, Image icon)
        {
            // FindItem throws KeyNotFoundException for an absent key, which is treated like -1. An
            // existing item with the same key is deleted and appended again, so repeated
            // UpdateType calls never duplicate a key, though the item moves to the end.
            int pos;

            try
            {
                pos = m_cmbColumnType.FindItem(key);
            }
            catch (KeyNotFoundException)
            {
                pos = -1;
            }
            if (pos >= 0)
                m_cmbColumnType.DeleteItem(pos);
            m_cmbColumnType.AddItem(item, key, icon);
        }

        /// <summary>
        /// Adds a row in the table of columns.
        /// </summary>
        /// <param name="columnName">The name of the column shown in the table.</param>
        /// <param name="reportColumn">The column to add to the table.</param>
        /// <param name="operation">Indicates the operation made on the column: Edit, New or Select.</param>
        public void AddColumnToTable(string columnName, ReportColumn reportColumn, ColumnOperation operation)
        {
            // Appends at the end. CreateRow decides the displayed text.
            XPTable.Models.Row row = CreateRow(columnName, reportColumn, operation);
            m_tmColumn.Rows.Add(row);
        }

        /// <summary>
        /// The displayed text depends on the column type. For example, Info.Value "EMP" with name
        /// "Salary" shows "EMP - Salary". A formula row in Selection shows the formula's own name;
        /// other rows show the name passed in. Cell data holds the ReportColumn, the cell tag holds
        /// the plain name, and the row tag holds the operation read by Accept and double-click.
        /// </summary>
        private static XPTable.Models.Row CreateRow(string columnName, ReportColumn reportColumn, ColumnOperation operation)
        {
            XPTable.Models.Cell[] cells;
            switch (reportColumn.Info.Type)
            {
                case ReportColumnType.EmployeeFields:
                case ReportColumnType.DepartmentsFields:
                    cells = new[] { new XPTable.Models.Cell(reportColumn.Info.Value + " - " + columnName, reportColumn) };
                    break;
                case ReportColumnType.Formula:
                    if (operation == ColumnOperation.Selection)
                        cells = new[] { new XPTable.Models.Cell(reportColumn.Formula.Name, reportColumn) };
                    else
                        cells = new[] { new XPTable.Models.Cell(columnName, reportColumn) };
                    break;
                default:
                    cells = new[] { new XPTable.Models.Cell(columnName, reportColumn) };
                    break;
            }
            // Keeping the undecorated name here lets automatic naming and TextChanged compare
            // against "Salary" rather than "EMP - Salary".
            cells[0].Tag = columnName;
            return new XPTable.Models.Row(cells)
                   {
                       Tag = operation
                   };
        }

        /// <summary>
        /// Adds a row in the table of columns to a given position.
        /// </summary>
        /// <param name="column">The name of the column shown in the table.</param>
        /// <param name="value">The column to add to the table.</param>
        /// <param name="position">The position of the row in the table.</param>
        public void AddColumnToTable(string column, ReportColumn value, int position, ColumnOperation operation)
        {
            XPTable.Models.Row row = CreateRow(column, value, operation);
            // SelectColumn and UpdateColumns pass position 0 to place the Edit row at the top.
            // Inserting there shifts every later row down by one.
            m_tmColumn.Rows.Insert(position, row);
        }

        /// <summary>
        /// Indicates if the table of columns is empty.
        /// </summary>
        /// <returns></returns>
        public bool TableIsEmpty()
        {
            return m_tmColumn.Rows.Count == 0;
        }

        /// <summary>
        /// Returns the selected row from the table.
        /// </summary>
        /// <returns></returns>
        public ReportColumn GetSelectedColumn()
        {
            // Reads the data of the first selected row's first cell. Callers check that a row is
            // selected, since indexing an empty selection array throws.
            return (ReportColumn)m_lvColumnsToSelect.SelectedItems[0].Cells[0].Data;
        }

        /// <summary>
        /// The checks run in order, and a later failure overwrites an earlier message. With an
        /// empty name and no selected row, the user sees EmptyColumn; an empty type wins over both.
        /// Accept does not close the form itself.
        /// </summary>
        private void m_cmdAccept_Click(object sender, EventArgs e)
        {
            string error = string.Empty;
            if (ColumnName == string.Empty)
                error = Texts.EmptyColumnName;
            if (m_lvColumnsToSelect.SelectedItems.Length == 0)
                error = Texts.EmptyColumn;
            if (m_cmbColumnType.SelectedKey == string.Empty)
                error = Texts.EmptyColumnType;
            if (error == string.Empty)
            {
                switch ((ColumnOperation) m_lvColumnsToSelect.SelectedItems[0].Tag)
                {
                    case ColumnOperation.Edit:
                        // The Edit event is raised only for a root user or the formula's owner;
                        // anyone else gets an information box.
                        if (onEditFormula != null)
                            if (ZallaTec.UserInfo.Root || GetSelectedColumn().Formula.UserId == ZallaTec.UserInfo.Id)
                                onEditFormula(this, new EditFormulaEventArgs(GetSelectedColumn()));
                            else
                                MessageBox.Show(ZallaTec.Idioma.MessageBoxText.EditFormulaOnlyOwner, ZallaTec.Idioma.Miscelanea.Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case ColumnOperation.New:
                        if (onNewFormula != null)
                        {
                            // The typed name is written onto the ReportColumn held by the row
                            // itself before the event is raised. This path sets only the name; the
                            // double-click path also sets Order and FormulaId.
                            ReportColumn newColumn = GetSelectedColumn();
                            newColumn.Name = ColumnName;
                            onNewFormula(this, new NewFormulaEventArgs(newColumn));
                        }
                        break;
                    case ColumnOperation.Selection:
                        // The selected row's ReportColumn takes the typed name and the edited
                        // column's Order before it goes to the controller. If no controller is
                        // attached, nothing happens.
                        ReportColumn selectedColumn = GetSelectedColumn();
                        selectedColumn.Name = ColumnName;
                        selectedColumn.Order = m_columnToEdit.Order;
                        if (m_controller != null)
                            m_controller.AddColumn(selectedColumn);
                        break;
                }
            }
            else
                MessageBox.Show(error, Texts.Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Resetting the index to -1 fires SelectedIndexChanged, whose handler clears the row
        /// selection and skips loading, so a reused instance opens with no type chosen.
        /// </summary>
        private void m_cmdCancel_Click(object sender, EventArgs e)
        {
            m_cmbColumnType.SelectedIndex = -1;
            Close();
        }

        /// <summary>
        /// Clearing the selection first keeps a row from the previous type from staying selected.
        /// The controller receives the enum-name key and is expected to answer with UpdateColumns.
        /// </summary>
        private void m_cmbColumnType_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_tmColumn.Selections.Clear();
            if (m_cmbColumnType.SelectedIndex != -1)
                m_controller.LoadColumnsFromType(m_cmbColumnType.SelectedKey);
        }        

        /// <summary>
        /// Fills the name box from the row's plain-name tag only while automatic naming is on, or
        /// when the box is empty.
        /// </summary>
        protected virtual void m_lvColumnsToSelect_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
        {
            XPTable.Models.Row[] rows = m_lvColumnsToSelect.SelectedItems;
            if (rows.Length != 0)
                if (m_editName || string.IsNullOrEmpty(ColumnName))
                    ColumnName = (string)rows[0].Cells[0].Tag;
        }

        /// <summary>
        /// Mirrors Accept by operation. Selection reuses the Accept handler, so the same validation
        /// and controller call apply.
        /// </summary>
        private void m_lvColumnsToSelect_DoubleClick(object sender, EventArgs e)
        {
            if (m_lvColumnsToSelect.SelectedItems.Length != 0)
            {
                var columnOperation = (ColumnOperation)m_lvColumnsToSelect.SelectedItems[0].Tag;
                switch (columnOperation)
                {
                    case ColumnOperation.Edit:
                        if (onEditFormula != null)
                            if (ZallaTec.UserInfo.Root || GetSelectedColumn().Formula.UserId == ZallaTec.UserInfo.Id)
                                onEditFormula(this, new EditFormulaEventArgs(GetSelectedColumn()));
                            else
                                MessageBox.Show(ZallaTec.Idioma.MessageBoxText.EditFormulaOnlyOwner, ZallaTec.Idioma.Miscelanea.Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case ColumnOperation.New:
                        if (onNewFormula != null)
                        {
                            ReportColumn newColumn = GetSelectedColumn();
                            newColumn.Name = ColumnName;
                            // The new-formula placeholder built in UpdateColumns has Order -1, so
                            // it takes the edited column's position. The formula id always comes
                            // from m_columnToEdit, which needs a Formula set.
                            if (newColumn.Order == -1)
                                newColumn.Order = m_columnToEdit.Order;
                            newColumn.Formula.FormulaId = m_columnToEdit.Formula.FormulaId;
                            onNewFormula(this, new NewFormulaEventArgs(newColumn));
                        }
                        break;
                    case ColumnOperation.Selection:
                        m_cmdAccept_Click(sender, e);
                        break;
                }
            }
        }

        /// <summary>
        /// Also runs when code assigns ColumnName. For example, SelectColumn sets m_editName to
        /// false and then writes the column's name; if that equals the selected row's tag, this
        /// handler turns automatic naming back on.
        /// </summary>
        private void m_tbColumnName_TextChanged(object sender, EventArgs e)
        {
            XPTable.Models.Row[] rows = m_lvColumnsToSelect.SelectedItems;
            // Automatic naming stays on only while the name box still matches the selected row's
            // plain name held in its cell tag; once the user types something else, selection
            // changes stop overwriting it.
            if (rows.Length != 0 && ColumnName != (string)rows[0].Cells[0].Tag)
                m_editName = false;
            else
                m_editName = true;
        }

        /// <summary>
        /// Raised only by Accept or double-click on the top New row, carrying the column with the
        /// typed name.
        /// </summary>
        public event NewFormula onNewFormula;

        /// <summary>
        /// Raised only by Accept or double-click on an Edit row, after the owner-or-root check.
        /// </summary>
        public event EditFormula onEditFormula;

        #region ISelectionColumnView Members
        /// <summary>
        /// Adds a controller
        /// </summary>
        /// <param name="controller"></param>
        public void AddController(ISelColController controller)
        {
            // Replaces any controller set before. The type-change handler calls it without a null
            // check.
            m_controller = controller;
        }

        /// <summary>
        /// Marks a column of the list like a selected one and shows it in the Name text box.
        /// </summary>
        /// <param name="column"></param>
        public void SelectColumn(ReportColumn column)
        {
            // Turning naming off first keeps row selections made here from overwriting the name.
            // The name is set explicitly at the end.
            m_editName = false;
            bool selected = false;
            m_columnToEdit = column;
            int pos;

            try
            {
                pos = m_cmbColumnType.FindItem(column.Info.Type.ToString());
            }
            catch (KeyNotFoundException)
            {
                pos = -1;
            }
            // Selecting the type can raise SelectedIndexChanged, which asks the controller for
            // that type's columns. The loop below then scans whatever rows the table holds.
            if (pos >= 0)
            {
                m_cmbColumnType.SelectedIndex = pos;
            }

            if (m_tmColumn.Rows != null && m_tmColumn.Rows.Count != 0)
            {
                for (int i = 0; i < m_tmColumn.Rows.Count && !selected; i++)
                {
                    var reportColumn = (ReportColumn)m_tmColumn.Rows[i].Cells[0].Data;
                    // Rows match on Info.Type and Info.Value, and only the first match is
                    // selected. For a formula, an Edit row labeled with the formula's name is then
                    // inserted at the top, which moves the selected row down by one.
                    if (reportColumn.Info.Type == column.Info.Type && reportColumn.Info.Value == column.Info.Value)
                    {
                        selected = true;
                        m_tmColumn.Selections.SelectRow(i);
                        if (column.Info.Type == ReportColumnType.Formula)
                        {
                            AddColumnToTable(string.Format(Texts.EditColumn, column.Formula.Name), column, 0, ColumnOperation.Edit);
                        }
                    }
                }
            }

            ColumnName = column.Name;
        }

        /// <summary>
        /// Enables/Disables the part of the GUI that allows to select the column type.
        /// </summary>
        /// <param name="disable"></param>
        public void DisableColumnTypes(bool disable)
        {
            // The flag is inverted: true disables the combo box.
            m_cmbColumnType.Enabled = !disable;
        }

        /// <summary>
        /// Updates the list of columns.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void UpdateColumns(object sender, UpdateReportColumnListEventArgs args)
        {
            // Every incoming column is shown as a Selection row. For the Formula type, a "new
            // formula" placeholder with Order -1 goes first, so double-click can tell it has no
            // position yet.
            ColumnOperation columnOperation = ColumnOperation.Selection;
            ClearColumns();
            if (m_cmbColumnType.SelectedKey == ReportColumnType.Formula.ToString())
            {
                var newFormula = new ReportColumn { Name = ColumnTypeTexts.NewFormula, Info = { Type = ReportColumnType.Formula }, Icon = ZallaTec.Properties.Resources.formula, Order = -1 };
                AddColumnToTable(newFormula.Name, newFormula, ColumnOperation.New);
            }
            foreach (ReportColumn column in args.Columns)
                AddColumnToTable(column.Name, column, columnOperation);
            bool found = false;
            for (int i = 0; i < m_tmColumn.Rows.Count && !found; i++)
            {
                var reportColumn = (ReportColumn)m_tmColumn.Rows[i].Cells[0].Data;
                // Looks for the edited column by Equals. A formula match is removed and replaced
                // by an Edit row at the top, labeled with the column's Name. For example, rows
                // [New, A, B] with B matching become [Edit B, New, A], and row 0 is selected. Any
                // other match is simply selected where it is.
                if (reportColumn.Equals(m_columnToEdit))
                {
                    found = true;
                    if (m_columnToEdit.Info.Type == ReportColumnType.Formula)
                    {
                        m_tmColumn.Rows.RemoveAt(i);
                        AddColumnToTable(string.Format(Texts.EditColumn, m_columnToEdit.Name), m_columnToEdit, 0, ColumnOperation.Edit);
                        m_tmColumn.Selections.SelectRow(0);
                    }
                    else
                        m_tmColumn.Selections.SelectRow(i);
                }
            }
        }

        /// <summary>
        /// Updates the types of columns.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void UpdateType(object sender, UpdateColumnTypeListEventArgs args)
        {
            // Each type is added or moved to the end through AddColumnType. The first type in the
            // arguments is then selected, so an empty list makes that final indexing throw.
            foreach (ViewColumnType viewColumnType in args.Types)
            {
                string type = viewColumnType.Name;
                ReportColumnType key = viewColumnType.Type;
                AddColumnType(type, key.ToString(), viewColumnType.Icon);
            }
            m_cmbColumnType.SelectItem(args.Types[0].Type.ToString());
        }

        /// <summary>
        /// The body is empty, so a parse result has no effect on this view.
        /// </summary>
        public void UpdateFormula(object sender, bool parsed)
        {
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose, then lets the base
            // form release its own resources.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        // <summary>
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        // </summary>
        protected void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmColumnChoice));
            this.m_lblColumnType = new System.Windows.Forms.Label();
            this.m_lvColumnsToSelect = new DrasaNix.LiteTable();
            this.m_cmColumn = new XPTable.Models.ColumnModel();
            this.m_tcName = new XPTable.Models.TextColumn();
            this.m_tmColumn = new XPTable.Models.TableModel();
            this.m_cmbColumnType = new DrasaNix.LiteComboBox();
            this.m_cmdAccept = new DrasaNix.LiteButton();
            this.m_cmdCancel = new DrasaNix.LiteButton();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_tbColumnName = new DrasaNix.LiteTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvColumnsToSelect)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblColumnType
            // 
            resources.ApplyResources(this.m_lblColumnType, "m_lblColumnType");
            this.m_lblColumnType.BackColor = System.Drawing.Color.Transparent;
            this.m_lblColumnType.Name = "m_lblColumnType";
            // 
            // m_lvColumnsToSelect
            // 
            resources.ApplyResources(this.m_lvColumnsToSelect, "m_lvColumnsToSelect");
            this.m_lvColumnsToSelect.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_lvColumnsToSelect.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvColumnsToSelect.ColumnModel = this.m_cmColumn;
            this.m_lvColumnsToSelect.FullRowSelect = true;
            this.m_lvColumnsToSelect.HScroll = false;
            this.m_lvColumnsToSelect.Name = "m_lvColumnsToSelect";
            this.m_lvColumnsToSelect.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvColumnsToSelect.TableModel = this.m_tmColumn;
            this.m_lvColumnsToSelect.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvColumnsToSelect.VScroll = true;
            this.m_lvColumnsToSelect.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_lvColumnsToSelect_SelectionChanged);
            this.m_lvColumnsToSelect.DoubleClick += new System.EventHandler(this.m_lvColumnsToSelect_DoubleClick);
            // 
            // m_cmColumn
            // 
            this.m_cmColumn.Columns.AddRange(new XPTable.Models.Column[] {
                this.m_tcName});
            this.m_cmColumn.HeaderHeight = 28;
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
            // m_tmColumn
            // 
            this.m_tmColumn.RowHeight = 25;
            // 
            // m_cmbColumnType
            // 
            resources.ApplyResources(this.m_cmbColumnType, "m_cmbColumnType");
            this.m_cmbColumnType.Corners.BottomLeft = 3;
            this.m_cmbColumnType.Corners.BottomRight = 3;
            this.m_cmbColumnType.Corners.TopLeft = 3;
            this.m_cmbColumnType.Corners.TopRight = 3;
            this.m_cmbColumnType.DbField = null;
            this.m_cmbColumnType.DroppedDown = false;
            this.m_cmbColumnType.InvalidateStyles = false;
            this.m_cmbColumnType.IsDbNullable = false;
            this.m_cmbColumnType.MaxDropDownItems = 8;
            this.m_cmbColumnType.Name = "m_cmbColumnType";
            this.m_cmbColumnType.SelectedIndex = -1;
            this.m_cmbColumnType.SelectedItem = null;
            this.m_cmbColumnType.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbColumnType.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbColumnType.StyleDisabled.BorderWidth = 2;
            this.m_cmbColumnType.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbColumnType.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Plus45DegreeForward;
            this.m_cmbColumnType.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbColumnType.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbColumnType.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbColumnType.StyleError.BorderWidth = 1;
            this.m_cmbColumnType.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbColumnType.StyleError.GradientStyle = DrasaNix.GradientStyle.DiagonalBackward;
            this.m_cmbColumnType.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbColumnType.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbColumnType.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_cmbColumnType.StyleFocused.BorderWidth = 2;
            this.m_cmbColumnType.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbColumnType.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Plus45DegreeForward;
            this.m_cmbColumnType.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_cmbColumnType.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbColumnType.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbColumnType.StyleNormal.BorderWidth = 2;
            this.m_cmbColumnType.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbColumnType.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Plus45DegreeForward;
            this.m_cmbColumnType.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbColumnType.SelectedIndexChanged += new System.EventHandler(this.m_cmbColumnType_SelectedIndexChanged);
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
            this.m_cmdAccept.InvalidateStyles = false;
            this.m_cmdAccept.Name = "m_cmdAccept";
            this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAccept.Click += new System.EventHandler(this.m_cmdAccept_Click);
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
            // m_lblName
            // 
            resources.ApplyResources(this.m_lblName, "m_lblName");
            this.m_lblName.BackColor = System.Drawing.Color.Transparent;
            this.m_lblName.Name = "m_lblName";
            // 
            // m_tbColumnName
            // 
            this.m_tbColumnName.AcceptsReturn = false;
            this.m_tbColumnName.AcceptsTab = false;
            resources.ApplyResources(this.m_tbColumnName, "m_tbColumnName");
            this.m_tbColumnName.DataType = DrasaNix.TypeAllowed.Text;
            this.m_tbColumnName.DbField = null;
            this.m_tbColumnName.HideWhenDisabled = false;
            this.m_tbColumnName.InvalidateStyles = false;
            this.m_tbColumnName.IsDbNullable = false;
            this.m_tbColumnName.MaxLength = 89;
            this.m_tbColumnName.MultiLine = false;
            this.m_tbColumnName.Name = "m_tbColumnName";
            this.m_tbColumnName.PasswordChar = '\0';
            this.m_tbColumnName.ReadOnly = false;
            this.m_tbColumnName.ScapeChar = '\'';
            this.m_tbColumnName.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbColumnName.Separator = DrasaNix.DecimalCharacter.Comma;
            this.m_tbColumnName.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_tbColumnName.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.m_tbColumnName.StyleDisabled.BorderWidth = 2;
            this.m_tbColumnName.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbColumnName.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Plus45DegreeForward;
            this.m_tbColumnName.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_tbColumnName.StyleError.BackColor = System.Drawing.Color.White;
            this.m_tbColumnName.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbColumnName.StyleError.BorderWidth = 2;
            this.m_tbColumnName.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbColumnName.StyleError.GradientStyle = DrasaNix.GradientStyle.Plus45DegreeForward;
            this.m_tbColumnName.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbColumnName.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_tbColumnName.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_tbColumnName.StyleFocused.BorderWidth = 2;
            this.m_tbColumnName.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbColumnName.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Plus45DegreeForward;
            this.m_tbColumnName.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_tbColumnName.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_tbColumnName.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_tbColumnName.StyleNormal.BorderWidth = 2;
            this.m_tbColumnName.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbColumnName.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Plus45DegreeForward;
            this.m_tbColumnName.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_tbColumnName.TextChanged += new System.EventHandler(this.m_tbColumnName_TextChanged);
            // 
            // frmColumnChoice
            // 
            this.AcceptButton = this.m_cmdAccept;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cmdCancel;
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.m_tbColumnName);
            this.Controls.Add(this.m_cmdCancel);
            this.Controls.Add(this.m_cmdAccept);
            this.Controls.Add(this.m_lblColumnType);
            this.Controls.Add(this.m_lvColumnsToSelect);
            this.Controls.Add(this.m_cmbColumnType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "frmColumnChoice";
            ((System.ComponentModel.ISupportInitialize)(this.m_lvColumnsToSelect)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region IGeneralColumnView Members
        /// <summary>
        /// These explicit members let code holding the interface close, hide or show the form
        /// without depending on Form.
        /// </summary>
        void IGeneralColumnView.Close()
        {
            Close();
        }

        void IGeneralColumnView.Hide()
        {
            Hide();
        }

        DialogResult IGeneralColumnView.ShowDialog()
        {
            // Cancel is bound to DialogResult.Cancel and Accept to None, so only Cancel, or an
            // explicit Close, ends the modal loop with a result.
            return ShowDialog();
        }
        #endregion
    }
}
