/*
 * Dialog for building or editing an arithmetic formula column of a report out of other report
 * columns. One static instance is created lazily and shown modally. An ISelColController attached
 * through AddController drives it: it pushes the available columns through UpdateColumns and an
 * existing column through SelectColumn. The user moves columns into the selected table, gives them
 * aliases and types the expression; keystrokes are filtered and the controller re-parses the text
 * after every change. On accept the input is validated, m_column is filled in and handed back
 * through AddColumn.
 */
using XPTable.Events;
using XPTable.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DrasaNix;
using TelneBex.Idioma;
using TelneBex.Reports;

namespace ZallaTec.Formularios.Reports
{
    public class frmFormulaChoice : GeneralFormulaView, ISelectionColumnView, IGeneralColumnView
    {
        /// <summary>
        /// Column being built or edited. A new form starts with a blank one whose Order is -1;
        /// SelectColumn replaces it with the column under edit.
        /// </summary>
        private ReportColumn m_column;
        /// <summary>
        /// Must be set through AddController before any text change, type change or accept, since
        /// those handlers dereference it.
        /// </summary>
        private ISelColController m_controller;

        /// <summary>
        /// Almacena la instancia estatica unica de la ventana.
        /// </summary>
        protected static ISelectionColumnView m_instance;
        private System.ComponentModel.IContainer components;
        #region Métodos protegidos

        public static void Open()
        {
            // Creating first means Open on a cleared instance reopens a fresh form instead of
            // failing on null.
            CreateInstance();
            m_instance.ShowDialog();
        }  

        



        public static void CreateInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmFormulaChoice();
            }
        }

        public static ISelectionColumnView GetInstance()
        {
            CreateInstance();
            return m_instance;
        }

        protected override void ClearInstance()
        {
            // Dropping the static reference lets the next CreateInstance build a new form rather
            // than reuse a disposed one.
            m_instance = null;
        }
        #endregion

        public frmFormulaChoice() : base()
        {
            m_column = new ReportColumn();
            m_column.Order = -1;
            InitializeComponent();

        }

        public void UpdateColumns(object sender, UpdateReportColumnListEventArgs args)
        {
            // Locks on the form, as SelectColumn does, so a column list refresh and an edit load
            // do not interleave. It waits one second; on timeout nothing is loaded and only a
            // message box is shown.
            if (System.Threading.Monitor.TryEnter(this, 1000))
            {
                try
                {
                    ClearColumns();
                    foreach (ReportColumn column in args.Columns)
                    {
                        ReportColumn col = column;
                        ReportFormulaColumn newColumn = new ReportFormulaColumn();
                        newColumn.Name = col.Name;
                        newColumn.type = col.Info.Type;
                        newColumn.value = col.Info.Value;
                        // Columns already in the formula, and the column being edited itself, are
                        // left out so they cannot be offered twice or reference themselves.
                        if (!this.FindColumnInFormula(newColumn) && !col.Equals(m_column))
                        {
                            this.AddColumnToTable(newColumn.Name, newColumn);
                        }


                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            else
            {
                MessageBox.Show("By some reason columns couldn´t be loaded");
            }
        }



        /// <summary>
        /// Builds a regex character class of forbidden characters: anything not a valid letter,
        /// digit, operator, parenthesis or space. With no valid letters the fallback class is used.
        /// </summary>
        protected string GetPattern()
        {
            string cadena = this.GetValidChars();
            string reg ;
            if (cadena.Length > 0)
            {
                reg = "[^" + cadena + "0-9*/+-.()^ ]";
            }
            else
            {
                reg = "[^0-9*/+-.() ]";
            }
            return reg;
        }

        protected ReportColumn CreateColumnFromFormula()
        {
            // Fills the existing m_column in place rather than a new object, so an edited column
            // keeps its identity.
            m_column.Info.Type = ReportColumnType.Formula;
            m_column.Icon = ZallaTec.Properties.Resources.formula;
            m_column.Name = m_tbFormulaName.Text;
            m_column.Formula.Name = m_tbFormulaName.Text;
            // A fresh list each time, so formula columns from an earlier accept or from the loaded
            // column are replaced by exactly the current selected rows.
            m_column.Formula.FormulaColumns = new List<ReportFormulaColumn>();
            m_column.Formula.Value = m_tbFormula.Text;
            m_column.Formula.FormulaType = ReportFormulaType.Arithmetic;
            m_column.Formula.UserId = ZallaTec.UserInfo.Id;
            foreach (Row row in m_tmSelectedColumns.Rows)
            {
                m_column.Formula.FormulaColumns.Add(CreateFormulaColumn(row));
            }
            return m_column;
        }

        protected ReportFormulaColumn CreateFormulaColumn(Row row)
        {
            // Cell 0 carries the ReportFormulaColumn object itself and cell 1 the alias text; the
            // alias is written onto that same object.
            ReportFormulaColumn rfc = (ReportFormulaColumn)row.Cells[0].Data;
            rfc.Alias = row.Cells[1].Text;
            return rfc;
        }
        #region Manejo Eventos Controles
        private void m_cmdAccept_Click(object sender, EventArgs e)
        {
            // Every check overwrites errors, so only the last failing one is shown. For example,
            // an empty name together with no selected columns reports EmptyColumnName. A name
            // still equal to the new-formula placeholder is rejected.
            string errors = string.Empty;
            if (this.m_tmSelectedColumns.Rows.Count == 0)
            {
                errors = Texts.ColumnsNotAdded;
            }
            if (!m_controller.ParseFormula(this.GetFormula(), this.GetPattern()))
            {
                errors = Texts.FormulaNotParsed;
            }
            if (this.GetFormula().Length <= 0)
            {
                errors = Texts.FormulaNotAdded;
            }
            if (this.m_tbFormulaName.Text == String.Empty)
            {
                errors = Texts.EmptyColumnName;
            }
            if (this.m_tbFormulaName.Text == ColumnTypeTexts.NewFormula)
            {
                errors = Texts.BadFormulaName;
            }
            if (errors == string.Empty)
            {
                ReportColumn column = CreateColumnFromFormula();
                m_controller.AddColumn(column);
            }
            else
            {
                MessageBox.Show(errors, Texts.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void m_cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void m_cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection from the old list must not survive the reload; index -1 means nothing is
            // chosen, so no load is asked for.
            m_tmColumns.Selections.Clear();
            if (m_cmbType.SelectedIndex != -1)
            {
                m_controller.LoadColumnsFromType(m_cmbType.SelectedKey);
            }
        }

        private void m_tbFormula_TextChanged(object sender, EventArgs e)
        {
            m_controller.ParseFormula(GetFormula(), GetPattern());
        }

        private void m_tbFormula_KeyPress(object sender, KeyPressEventArgs e)
        {
            int k;
            char c;
            c = e.KeyChar;
            k = c;
            char[] letrasSignificativas = GetValidChars().ToCharArray();
            // Works on character codes. It rejects control characters other than backspace (8) and
            // space (32) below '(' (40), the comma (44), anything between '9' (57) and 'a' (97)
            // except '^' (94), and anything above 'z' (122). For example '+' (43) passes, while
            // 'A' (65) is blocked.
            if (((k != 8) && (k != 32) && (k < 40)) || k == 44 || (k > 57 && k != 94 && k < 97) || k > 122)
            {
                e.Handled = true;
                return;
            }

            // Lowercase letters pass only when GetValidChars lists them, so only the letters bound
            // to selected columns can be typed.
            if (k >= 97 && k <= 122)
            {
                if (!(letrasSignificativas.Contains(c)))
                {
                    e.Handled = true;
                }
            }

        }

        protected override void OnClosing( CancelEventArgs e )
        {
            base.OnClosing( e );
        }

        public event NewFormula onNewFormula;
        public event EditFormula onEditFormula;
        public void SelectColumn(ReportColumn column)
        {
            // Waits up to five seconds for the same lock as UpdateColumns; if the lock is not
            // obtained the column is silently not loaded.
            if (System.Threading.Monitor.TryEnter(this, 5000))
            {
                try
                {
                    m_column = column;
                    string formula = column.Formula.Value;
                    if (column.Formula.FormulaColumns != null)
                    {
                        foreach (ReportFormulaColumn col in column.Formula.FormulaColumns)
                        {
                            if (!this.FindColumnInFormula(col))
                            {
                                // Each formula column moves into the selected table under its
                                // alias and is removed from the available table, so it cannot be
                                // added a second time.
                                this.AddColumnToFormula( col, col.Alias.ToString() );
                                int index = FindColumnInCombo(col);
                                if (index != -1)
                                {
                                    m_tmColumns.Rows.RemoveAt(index);
                                }

                            }
                        }
                    }

                    // The placeholder name becomes an empty box, so the user must type a real name
                    // before accept allows it.
                    if (column.Formula.Name != ColumnTypeTexts.NewFormula)
                    {
                        m_tbFormulaName.Text = column.Formula.Name;
                    }
                    else {
                        m_tbFormulaName.Text = String.Empty;
                    }
                    // Set last: the TextChanged handler then re-parses the loaded expression, with
                    // its columns already in the selected table.
                    m_tbFormula.Text = formula;
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        public void DisableColumnTypes(bool disable)
        {
            this.m_cmbType.Enabled = !disable;
        }

        public void AddController(ISelColController controller)
        {
            m_controller = controller;
        }
        #endregion



        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZallaTec.Formularios.Reports.frmFormulaChoice));
            m_tbFormulaName = new DrasaNix.LiteTextBox();
            m_lblFormulaName = new System.Windows.Forms.Label();
            m_lvSelectedColumns.BeginInit();
            liteGroup1.SuspendLayout();
            m_lvColumns.BeginInit();
            SuspendLayout();
            resources.ApplyResources(m_cmdAccept, "m_cmdAccept");
            m_cmdAccept.Corners.BottomLeft = 3;
            m_cmdAccept.Corners.BottomRight = 3;
            m_cmdAccept.Corners.TopLeft = 3;
            m_cmdAccept.Corners.TopRight = 3;
            this.m_cmdAccept.Click += new System.EventHandler(this.m_cmdAccept_Click);
            resources.ApplyResources(m_tbFormula, "m_tbFormula");
            this.m_tbFormula.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_tbFormula.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbFormula.StyleDisabled.BorderWidth = 2;
            this.m_tbFormula.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbFormula.StyleDisabled.GradientStyle = (DrasaNix.GradientStyle)(6);
            this.m_tbFormula.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbFormula.StyleError.BackColor = System.Drawing.Color.White;
            this.m_tbFormula.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_tbFormula.StyleError.BorderWidth = 2;
            this.m_tbFormula.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbFormula.StyleError.GradientStyle = (DrasaNix.GradientStyle)(6);
            this.m_tbFormula.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_tbFormula.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_tbFormula.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_tbFormula.StyleFocused.BorderWidth = 2;
            this.m_tbFormula.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbFormula.StyleFocused.GradientStyle = (DrasaNix.GradientStyle)(6);
            this.m_tbFormula.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_tbFormula.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_tbFormula.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_tbFormula.StyleNormal.BorderWidth = 2;
            this.m_tbFormula.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbFormula.StyleNormal.GradientStyle = (DrasaNix.GradientStyle)(6);
            this.m_tbFormula.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_tbFormula.TextChanged += new System.EventHandler(this.m_tbFormula_TextChanged);
            this.m_tbFormula.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tbFormula_KeyPress);
            resources.ApplyResources(m_lblType, "m_lblType");
            resources.ApplyResources(m_lblFormula, "m_lblFormula");
            resources.ApplyResources(m_lvSelectedColumns, "m_lvSelectedColumns");
            this.m_lvSelectedColumns.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            resources.ApplyResources(m_ColumnName, "m_ColumnName");
            resources.ApplyResources(m_ColumnAlias, "m_ColumnAlias");
            resources.ApplyResources(m_cmdAdd, "m_cmdAdd");
            resources.ApplyResources(liteGroup1, "liteGroup1");
            this.liteGroup1.StyleDisabled.Body.Angle = 90;
            this.liteGroup1.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.liteGroup1.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleDisabled.Body.Style = (DrasaNix.GradientStyle)(6);
            this.liteGroup1.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.liteGroup1.StyleDisabled.BorderWidth = 0;
            this.liteGroup1.StyleDisabled.Header.Angle = 90;
            this.liteGroup1.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.liteGroup1.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleDisabled.Header.Style = (DrasaNix.GradientStyle)(6);
            this.liteGroup1.StyleDisabled.ShowSeparator = false;
            this.liteGroup1.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.liteGroup1.StyleNormal.Body.Angle = 90;
            this.liteGroup1.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.liteGroup1.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleNormal.Body.Style = (DrasaNix.GradientStyle)(6);
            this.liteGroup1.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.liteGroup1.StyleNormal.BorderWidth = 0;
            this.liteGroup1.StyleNormal.Header.Angle = 90;
            this.liteGroup1.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.liteGroup1.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleNormal.Header.Style = (DrasaNix.GradientStyle)(6);
            this.liteGroup1.StyleNormal.ShowSeparator = false;
            this.liteGroup1.StyleNormal.TextColor = System.Drawing.Color.White;
            resources.ApplyResources(m_lvColumns, "m_lvColumns");
            this.m_lvColumns.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            resources.ApplyResources(m_Column, "m_Column");
            resources.ApplyResources(m_cmbType, "m_cmbType");
            this.m_cmbType.SelectedIndexChanged += new System.EventHandler(this.m_cmbType_SelectedIndexChanged);
            resources.ApplyResources(m_cmdDel, "m_cmdDel");
            resources.ApplyResources(m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.Click += new System.EventHandler(this.m_cmdCancel_Click);
            resources.ApplyResources(m_lblOperations, "m_lblOperations");
            //
            // m_tbFormulaName
            //
            this.m_tbFormulaName.AcceptsReturn = false;
            this.m_tbFormulaName.AcceptsTab = false;
            resources.ApplyResources(this.m_tbFormulaName, "m_tbFormulaName");
            this.m_tbFormulaName.DataType = DrasaNix.TypeAllowed.String;
            this.m_tbFormulaName.DbField = null;
            this.m_tbFormulaName.HideWhenDisabled = false;
            this.m_tbFormulaName.InvalidateStyles = false;
            this.m_tbFormulaName.IsDbNullable = false;
            this.m_tbFormulaName.MaxLength = 89;
            this.m_tbFormulaName.MultiLine = false;
            this.m_tbFormulaName.Name = "m_tbFormulaName";
            this.m_tbFormulaName.PasswordChar = '\0';
            this.m_tbFormulaName.ReadOnly = false;
            this.m_tbFormulaName.ScapeChar = '\'';
            this.m_tbFormulaName.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbFormulaName.Separator = DrasaNix.DecimalCharacter.DECIMAL_SEPARATOR_COMMA;
            //
            // m_lblFormulaName
            //
            resources.ApplyResources(this.m_lblFormulaName, "m_lblFormulaName");
            this.m_lblFormulaName.BackColor = System.Drawing.Color.Transparent;
            this.m_lblFormulaName.Name = "m_lblFormulaName";
            //
            // frmFormulaChoice
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_tbFormulaName);
            this.Controls.Add(this.m_lblFormulaName);
            this.MaximizeBox = false;
            this.Name = "frmFormulaChoice";
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.Controls.SetChildIndex(this.m_cmdDel, 0);
            this.Controls.SetChildIndex(this.liteGroup1, 0);
            this.Controls.SetChildIndex(this.m_cmdAdd, 0);
            this.Controls.SetChildIndex(this.m_lvSelectedColumns, 0);
            this.Controls.SetChildIndex(this.m_lblFormula, 0);
            this.Controls.SetChildIndex(this.m_tbFormula, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_lblOperations, 0);
            this.Controls.SetChildIndex(this.m_lblFormulaName, 0);
            this.Controls.SetChildIndex(this.m_tbFormulaName, 0);
            m_lvSelectedColumns.EndInit();
            liteGroup1.ResumeLayout(false);
            liteGroup1.PerformLayout();
            m_lvColumns.EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        /// <summary>
        /// Declared here, not in the base form; InitializeComponent creates both controls and adds
        /// them to the form.
        /// </summary>
        protected DrasaNix.LiteTextBox m_tbFormulaName;
        protected System.Windows.Forms.Label m_lblFormulaName;

        #endregion

        #region IGeneralColumnView Members

        /// <summary>
        /// The explicit interface members forward to the Form methods, so the controller can close,
        /// hide or show the dialog through IGeneralColumnView.
        /// </summary>
        void IGeneralColumnView.Close()
        {
            this.Close();
        }

        void IGeneralColumnView.Hide()
        {
            this.Hide();
        }

        DialogResult IGeneralColumnView.ShowDialog()
        {
            return this.ShowDialog();
        }

        #endregion


}
}
