using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using XPTable;
using XPTable.Models;
using ZBComm = DrasaNix;
using XPTableEvents = XPTable.Events;
using VelsaFenReportes = TelneBex.Reports;
using System.Drawing;
using System.ComponentModel;

namespace ZallaTec.Formularios.Reports
{
    /// <summary>
    /// Summary description for GeneralFormulaView.
    /// </summary>
    public partial class GeneralFormulaView : TelneBex.EnterpriseTemplate
    {
        #region Data Members

        protected List<VelsaFenReportes.ReportColumn> m_columns;

        private IContainer components;
        protected ZBComm.LiteButton m_cmdAccept;
        protected TableModel m_tmColumns;
        protected DrasaNix.LiteTextBox m_tbFormula;
        protected Label m_lblType;
        protected Label m_lblFormula;
        protected DrasaNix.LiteTable m_lvSelectedColumns;
        protected TextColumn m_ColumnName;
        protected TextColumn m_ColumnAlias;
        protected TableModel m_tmSelectedColumns;
        protected DrasaNix.LiteButton m_cmdAdd;
        protected DrasaNix.LiteGroup liteGroup1;
        protected DrasaNix.LiteTable m_lvColumns;
        protected TextColumn m_Column;
        protected DrasaNix.LiteComboBox m_cmbType;
        protected DrasaNix.LiteButton m_cmdDel;
        protected DrasaNix.LiteButton m_cmdCancel;
        protected Label m_lblOperations;
        protected ColumnModel m_cmSelectedColumns;
        protected ColumnModel m_cmColumns;
        #endregion


        protected GeneralFormulaView()
        {
            //
            // Required for Windows Form Designer support
            //			
            InitializeComponent();

            m_columns = new List<VelsaFenReportes.ReportColumn>();

        }
        protected string GetValidChars()
        {
            StringBuilder strBuilder = new StringBuilder();
            if (m_tmSelectedColumns.Rows.Count > 0)
            {
                for (int i = 0; i < m_tmSelectedColumns.Rows.Count; ++i)
                {
                    strBuilder.Append(m_tmSelectedColumns[i,1].Text);
                }
            }
            return strBuilder.ToString();
        }
        protected string GetFormula()
        {
            return m_tbFormula.Text;
        }
        protected char GetAlias()
        {	
            char alias;
            List<char> Aux = new List<char>();
            alias = 'a';
            if (m_tmSelectedColumns.Rows != null)
            {
                for (int i = 0; i < 26; ++i)
                {
                   Aux.Add((char)(Convert.ToInt16(alias) + i));//the alias needed for the row to add
                }
                for (int i = 0; i < m_tmSelectedColumns.Rows.Count; ++i)
                {	//removing selected columns
                    Aux.Remove(m_tmSelectedColumns[i,1].Text[0]);
                }
            }
            if(Aux.Count == 0) throw new System.FieldAccessException();
            return Aux[0];
        }

        protected void AddColumnToFormula(VelsaFenReportes.ReportColumn selectedColumn, string alias)
        {
            VelsaFenReportes.ReportFormulaColumn aux = new VelsaFenReportes.ReportFormulaColumn();
            aux.Alias = alias;
            aux.Name = selectedColumn.Name;
            aux.type = selectedColumn.Info.Type;
            aux.value = selectedColumn.Info.Value;
            AddColumnToFormula(aux, alias);
        }

        private void AddSelectedColumn()
        {
            if( m_lvColumns.SelectedItems.Length > 0 )
            {
                VelsaFenReportes.ReportFormulaColumn selectedColumn = (VelsaFenReportes.ReportFormulaColumn)m_lvColumns.SelectedItems[0].Cells[0].Data;
                if( FindColumnInFormula(selectedColumn) == false )
                {
                    try
                    {
                        AddColumnToFormula(selectedColumn, GetAlias().ToString());
                    }
                    catch (System.FieldAccessException)
                    {
                        return;
                    }
                    m_tmColumns.Rows.RemoveAt(m_lvColumns.SelectedIndicies[0]);
                }
            }
        }

        protected void AddColumnToFormula(VelsaFenReportes.ReportFormulaColumn selectedColumn, string alias)
        {
            Cell[] cell;

            switch (selectedColumn.type)
            {
                case VelsaFenReportes.ReportColumnType.Constant:
                case VelsaFenReportes.ReportColumnType.DynamicParameter:
                    cell = new Cell[] { new Cell(((VelsaFenReportes.ReportFormulaColumn)selectedColumn).value + " - "
                                                     + ((VelsaFenReportes.ReportFormulaColumn)selectedColumn).Name,
                                                     (VelsaFenReportes.ReportFormulaColumn)selectedColumn),
                                               new Cell(alias)};
                    break;
                default:
                    cell = new Cell[] { new Cell(((VelsaFenReportes.ReportFormulaColumn)selectedColumn).Name, 
                                                     (VelsaFenReportes.ReportFormulaColumn)selectedColumn),
                                               new Cell(alias)};
                    break;
            }

            Row row = new Row(cell);
            m_tmSelectedColumns.Rows.Add(row);
        }

        public bool TableIsEmpty()
        {
            return (m_tmColumns.Rows.Count == 0);
        }
        public void ClearColumns()
        {
         	m_tmColumns.Rows.Clear();
        }

        public void AddColumnType(string item, string key, Image icon)
        {
            int itemFinded;
            try
            {
                itemFinded = m_cmbType.FindItem(key);
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                itemFinded = -1;
            }

            if (itemFinded >= 0)
            {
                m_cmbType.DeleteItem(itemFinded);
            }

            m_cmbType.AddItem(item, key, icon);
            
        }

        public void AddColumnToTable(string column, object value)
        {
            Cell[] cell;
            VelsaFenReportes.ReportFormulaColumn formulaColumn = (VelsaFenReportes.ReportFormulaColumn)value;

            switch (formulaColumn.type)
            {
                case VelsaFenReportes.ReportColumnType.Constant:
                case VelsaFenReportes.ReportColumnType.DynamicParameter:
                    cell = new Cell[] { new Cell(formulaColumn.value + " - " + column, value) };
                    break;
                default:
                    cell = new Cell[] { new Cell(column, value) };
                    break;
            }

            m_tmColumns.Rows.Add(new Row(cell));
        }

        #region OnEvent
        private void m_lvColumns_DoubleClick(object sender, EventArgs e)
        {
            AddSelectedColumn();
        }

        protected void m_lvColumns_SelectionChanged(object sender, XPTableEvents.SelectionEventArgs e)
        {
            m_cmdAdd.Enabled = (m_lvColumns.SelectedItems.Length > 0);
        }

        protected void m_lvSelectedColumns_SelectionChanged(object sender, XPTableEvents.SelectionEventArgs e)
        {
            m_cmdDel.Enabled = (m_lvSelectedColumns.SelectedItems.Length > 0);
        }

        protected void m_cmdAdd_Click(object sender, EventArgs e)
        {
            AddSelectedColumn();
        }

        protected void m_cmdDel_Click(object sender, EventArgs e)
        {
            if (m_lvSelectedColumns.SelectedItems.Length > 0)
            {
                VelsaFenReportes.ReportFormulaColumn selectedColumn = (VelsaFenReportes.ReportFormulaColumn)m_lvSelectedColumns.SelectedItems[0].Cells[0].Data;
                try
                {
                    if (selectedColumn.type == (VelsaFenReportes.ReportColumnType)Enum.Parse(typeof(VelsaFenReportes.ReportColumnType), m_cmbType.SelectedKey)
                        && FindColumnInCombo(selectedColumn) == -1)
                    {
                        AddColumnToTable(selectedColumn.Name, selectedColumn);
                    }
                }
                catch (ArgumentException)
                {
                    // All fine, but type not found in selector attached to grid
                }
                m_tbFormula.Text = m_tbFormula.Text.Replace(m_tmSelectedColumns[m_lvSelectedColumns.SelectedIndicies[0], 1].Text, string.Empty);
                m_tmSelectedColumns.Rows.RemoveAt(m_lvSelectedColumns.SelectedIndicies[0]);
            }
        }
        #endregion

        #region Events Handler
        public void UpdateType(object sender, TelneBex.Reports.UpdateColumnTypeListEventArgs args)
        {
            if (Monitor.TryEnter(this, 1000) == true)
            {
                try
                {
                    foreach (TelneBex.Reports.ViewColumnType item in args.Types)
                    {
                        AddColumnType(item.Name, item.Type.ToString(), item.Icon);
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            else
            {
                MessageBox.Show("By some reason column types couldn´t be loaded");
            }
        }
        public void UpdateFormula(object sender, bool parsed)
        {
            if (Monitor.TryEnter(this, 300) == true)
            {
                try
                {
                    DrasaNix.StyleTextBoxProperty aux;
                    if (parsed == true)
                    {
                        m_tbFormula.BackColor = System.Drawing.Color.GreenYellow;
                        aux = new DrasaNix.StyleTextBoxProperty(m_tbFormula.StyleFocused);
                        aux.BackColor = System.Drawing.Color.GreenYellow;
                        m_tbFormula.StyleFocused = aux;
                        aux = new DrasaNix.StyleTextBoxProperty(m_tbFormula.StyleNormal);
                        aux.BackColor = System.Drawing.Color.GreenYellow;
                        m_tbFormula.StyleNormal = aux;
                    }
                    else
                    {
                        m_tbFormula.BackColor = System.Drawing.Color.FromArgb(255, 150, 150);
                        DrasaNix.StyleTextBoxProperty aux2 = new DrasaNix.StyleTextBoxProperty(m_tbFormula.StyleFocused);
                        aux2.BackColor = System.Drawing.Color.FromArgb(255, 150, 150);
                        m_tbFormula.StyleFocused = aux2;
                        aux2 = new DrasaNix.StyleTextBoxProperty(m_tbFormula.StyleNormal);
                        aux2.BackColor = System.Drawing.Color.FromArgb(255, 160, 160);
                        m_tbFormula.StyleNormal = aux2;
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        protected void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralFormulaView));
            this.m_cmdAccept = new DrasaNix.LiteButton();
            this.m_tmColumns = new XPTable.Models.TableModel();
            this.m_tbFormula = new DrasaNix.LiteTextBox();
            this.m_lblType = new System.Windows.Forms.Label();
            this.m_lblFormula = new System.Windows.Forms.Label();
            this.m_lvSelectedColumns = new DrasaNix.LiteTable();
            this.m_cmSelectedColumns = new XPTable.Models.ColumnModel();
            this.m_ColumnName = new XPTable.Models.TextColumn();
            this.m_ColumnAlias = new XPTable.Models.TextColumn();
            this.m_tmSelectedColumns = new XPTable.Models.TableModel();
            this.m_cmdAdd = new DrasaNix.LiteButton();
            this.liteGroup1 = new DrasaNix.LiteGroup();
            this.m_lvColumns = new DrasaNix.LiteTable();
            this.m_cmColumns = new XPTable.Models.ColumnModel();
            this.m_Column = new XPTable.Models.TextColumn();
            this.m_cmbType = new DrasaNix.LiteComboBox();
            this.m_cmdDel = new DrasaNix.LiteButton();
            this.m_cmdCancel = new DrasaNix.LiteButton();
            this.m_lblOperations = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvSelectedColumns)).BeginInit();
            this.liteGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvColumns)).BeginInit();
            this.SuspendLayout();
            // 
            // m_cmdAccept
            // 
            this.m_cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAccept.BackgroundTexture")));
            this.m_cmdAccept.Corners.BottomLeft = 3;
            this.m_cmdAccept.Corners.BottomRight = 3;
            this.m_cmdAccept.Corners.TopLeft = 3;
            this.m_cmdAccept.Corners.TopRight = 3;
            this.m_cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAccept.DropDownVisible = false;
            this.m_cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            this.m_cmdAccept.InvalidateStyles = false;
            this.m_cmdAccept.Name = "m_cmdAccept";
            this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tmColumns
            // 
            this.m_tmColumns.RowHeight = 25;
            // 
            // m_tbFormula
            // 
            this.m_tbFormula.AcceptsReturn = false;
            this.m_tbFormula.AcceptsTab = false;
            this.m_tbFormula.DataType = DrasaNix.TypeAllowed.Char;
            this.m_tbFormula.DbField = null;
            this.m_tbFormula.HideWhenDisabled = false;
            this.m_tbFormula.InvalidateStyles = false;
            this.m_tbFormula.IsDbNullable = false;
            resources.ApplyResources(this.m_tbFormula, "m_tbFormula");
            this.m_tbFormula.MaxLength = 49;
            this.m_tbFormula.MultiLine = false;
            this.m_tbFormula.Name = "m_tbFormula";
            this.m_tbFormula.PasswordChar = '\0';
            this.m_tbFormula.ReadOnly = false;
            this.m_tbFormula.ScapeChar = '\'';
            this.m_tbFormula.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbFormula.Separator = DrasaNix.DecimalCharacter.Coma;
            // 
            // m_lblType
            // 
            resources.ApplyResources(this.m_lblType, "m_lblType");
            this.m_lblType.Name = "m_lblType";
            // 
            // m_lblFormula
            // 
            resources.ApplyResources(this.m_lblFormula, "m_lblFormula");
            this.m_lblFormula.BackColor = System.Drawing.Color.Transparent;
            this.m_lblFormula.Name = "m_lblFormula";
            // 
            // m_lvSelectedColumns
            // 
            this.m_lvSelectedColumns.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_lvSelectedColumns.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvSelectedColumns.ColumnModel = this.m_cmSelectedColumns;
            this.m_lvSelectedColumns.FullRowSelect = true;
            this.m_lvSelectedColumns.GridLines = XPTable.Models.GridLines.None;
            this.m_lvSelectedColumns.HScroll = false;
            resources.ApplyResources(this.m_lvSelectedColumns, "m_lvSelectedColumns");
            this.m_lvSelectedColumns.Name = "m_lvSelectedColumns";
            this.m_lvSelectedColumns.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvSelectedColumns.TableModel = this.m_tmSelectedColumns;
            this.m_lvSelectedColumns.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvSelectedColumns.VScroll = true;
            this.m_lvSelectedColumns.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_lvSelectedColumns_SelectionChanged);
            // 
            // m_cmSelectedColumns
            // 
            this.m_cmSelectedColumns.Columns.AddRange(new XPTable.Models.Column[] {
            this.m_ColumnName,
            this.m_ColumnAlias});
            this.m_cmSelectedColumns.HeaderHeight = 28;
            // 
            // m_ColumnName
            // 
            this.m_ColumnName.CanChangeVisibility = false;
            this.m_ColumnName.DataType = XPTable.Editors.Input.Char;
            this.m_ColumnName.Editable = false;
            this.m_ColumnName.IsNullable = false;
            this.m_ColumnName.MaximumWidth = 1024;
            this.m_ColumnName.MaxLength = 255;
            this.m_ColumnName.MinimumWidth = 16;
            this.m_ColumnName.Separator =XPTable.Editors.Character.Coma;
            this.m_ColumnName.Sortable = false;
            resources.ApplyResources(this.m_ColumnName, "m_ColumnName");
            this.m_ColumnName.Width = 170;
            // 
            // m_ColumnAlias
            // 
            this.m_ColumnAlias.Alignment = XPTable.Models.ColumnAlignment.Center;
            this.m_ColumnAlias.CanChangeVisibility = false;
            this.m_ColumnAlias.DataType = XPTable.Editors.Input.Char;
            this.m_ColumnAlias.Editable = false;
            this.m_ColumnAlias.IsNullable = false;
            this.m_ColumnAlias.MaximumWidth = 1024;
            this.m_ColumnAlias.MaxLength = 255;
            this.m_ColumnAlias.MinimumWidth = 16;
            this.m_ColumnAlias.Separator = XPTable.Editors.Character.Coma;
            this.m_ColumnAlias.Sortable = false;
            resources.ApplyResources(this.m_ColumnAlias, "m_ColumnAlias");
            this.m_ColumnAlias.Width = 40;
            // 
            // m_tmSelectedColumns
            // 
            this.m_tmSelectedColumns.RowHeight = 25;
            // 
            // m_cmdAdd
            // 
            this.m_cmdAdd.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAdd.BackgroundTexture")));
            this.m_cmdAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAdd.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAdd.DropDownVisible = false;
            resources.ApplyResources(this.m_cmdAdd, "m_cmdAdd");
            this.m_cmdAdd.Icon = global::ZallaTec.Properties.Resources.Right16;
            this.m_cmdAdd.InvalidateStyles = false;
            this.m_cmdAdd.Name = "m_cmdAdd";
            this.m_cmdAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAdd.Click += new System.EventHandler(this.m_cmdAdd_Click);
            // 
            // liteGroup1
            // 
            this.liteGroup1.BackColor = System.Drawing.Color.Transparent;
            this.liteGroup1.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.liteGroup1.Controls.Add(this.m_lvColumns);
            this.liteGroup1.Controls.Add(this.m_lblType);
            this.liteGroup1.Controls.Add(this.m_cmbType);
            this.liteGroup1.HeaderPosition = DrasaNix.Enums.HeaderPosition.Normal;
            this.liteGroup1.HeaderSize = 20;
            this.liteGroup1.Icon = null;
            resources.ApplyResources(this.liteGroup1, "liteGroup1");
            this.liteGroup1.Name = "liteGroup1";
            this.liteGroup1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lvColumns
            // 
            this.m_lvColumns.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_lvColumns.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvColumns.ColumnModel = this.m_cmColumns;
            this.m_lvColumns.FullRowSelect = true;
            this.m_lvColumns.GridLines = XPTable.Models.GridLines.None;
            this.m_lvColumns.HScroll = false;
            resources.ApplyResources(this.m_lvColumns, "m_lvColumns");
            this.m_lvColumns.Name = "m_lvColumns";
            this.m_lvColumns.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvColumns.TableModel = this.m_tmColumns;
            this.m_lvColumns.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvColumns.VScroll = true;
            this.m_lvColumns.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_lvColumns_SelectionChanged);
            this.m_lvColumns.DoubleClick += new System.EventHandler(this.m_lvColumns_DoubleClick);
            // 
            // m_cmColumns
            // 
            this.m_cmColumns.Columns.AddRange(new XPTable.Models.Column[] {
            this.m_Column});
            this.m_cmColumns.HeaderHeight = 28;
            // 
            // m_Column
            // 
            this.m_Column.CanChangeVisibility = false;
            this.m_Column.DataType = XPTable.Editors.Input.Char;
            this.m_Column.Editable = false;
            this.m_Column.IsNullable = false;
            this.m_Column.MaximumWidth = 1024;
            this.m_Column.MaxLength = 255;
            this.m_Column.MinimumWidth = 16;
            this.m_Column.Separator = XPTable.Editors.Character.Coma;
            this.m_Column.Sortable = false;
            resources.ApplyResources(this.m_Column, "m_Column");
            this.m_Column.Width = 224;
            // 
            // m_cmbType
            // 
            this.m_cmbType.DbField = null;
            this.m_cmbType.DroppedDown = false;
            this.m_cmbType.InvalidateStyles = false;
            this.m_cmbType.IsDbNullable = false;
            resources.ApplyResources(this.m_cmbType, "m_cmbType");
            this.m_cmbType.MaxDropDownItems = 8;
            this.m_cmbType.Name = "m_cmbType";
            this.m_cmbType.SelectedIndex = -1;
            this.m_cmbType.SelectedItem = null;
            this.m_cmbType.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbType.StyleDisabled")));
            this.m_cmbType.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbType.StyleError")));
            this.m_cmbType.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbType.StyleFocused")));
            this.m_cmbType.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbType.StyleNormal")));
            // 
            // m_cmdDel
            // 
            this.m_cmdDel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdDel.BackgroundTexture")));
            this.m_cmdDel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdDel.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDel.DropDownVisible = false;
            resources.ApplyResources(this.m_cmdDel, "m_cmdDel");
            this.m_cmdDel.Icon = global::ZallaTec.Properties.Resources.Minus16;
            this.m_cmdDel.InvalidateStyles = false;
            this.m_cmdDel.Name = "m_cmdDel";
            this.m_cmdDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdDel.Click += new System.EventHandler(this.m_cmdDel_Click);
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
            // 
            // m_lblOperations
            // 
            resources.ApplyResources(this.m_lblOperations, "m_lblOperations");
            this.m_lblOperations.BackColor = System.Drawing.Color.Transparent;
            this.m_lblOperations.Name = "m_lblOperations";
            // 
            // GeneralFormulaView
            // 
            this.AcceptButton = this.m_cmdAccept;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_lblOperations);
            this.Controls.Add(this.m_cmdAccept);
            this.Controls.Add(this.m_tbFormula);
            this.Controls.Add(this.m_lblFormula);
            this.Controls.Add(this.m_lvSelectedColumns);
            this.Controls.Add(this.m_cmdAdd);
            this.Controls.Add(this.liteGroup1);
            this.Controls.Add(this.m_cmdDel);
            this.Controls.Add(this.m_cmdCancel);
            this.Name = "GeneralFormulaView";
            ((System.ComponentModel.ISupportInitialize)(this.m_lvSelectedColumns)).EndInit();
            this.liteGroup1.ResumeLayout(false);
            this.liteGroup1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvColumns)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
