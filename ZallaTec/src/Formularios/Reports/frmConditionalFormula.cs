/*
 * Edits one report condition in a modal dialog. The controller fills the available-column table
 * through UpdateColumns and loads an existing condition through UpdateFormula and SelectCondition.
 * The user types a logic formula, filtered key by key, and picks an apply range. Accept validates
 * the input, writes it back into the selected condition object and passes that object to
 * AddCondition. One form is kept in a static field and reused until ClearInstance nulls it.
 * AddController must run before closing, accepting, typing or changing type, because those
 * handlers call m_controller directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DrasaNix;
using ZallaTec.Properties;
using TelneBex.Idioma;
using TelneBex.Reports;

namespace ZallaTec.Formularios.Reports
{
    public class frmConditionalFormula : GeneralFormulaView, IConditionalFormulaView, IGeneralColumnView
    {
        /// <summary>
        /// The condition being edited, assigned only in SelectCondition; CreateColumnFromFormula
        /// writes into it, so Accept needs a condition to have been selected first.
        /// </summary>
        private ReportCondition m_condition;
        /// <summary>
        /// Receives the parse, column-load, add-condition and view-removal calls; set by
        /// AddController.
        /// </summary>
        private IConditionalFormulaController m_controller;

        #region Singleton

        /// <summary>
        /// Held as the interface type and set back to null by ClearInstance, so the next
        /// CreateInstance builds a new form instead of reusing a closed one.
        /// </summary>
        private static IConditionalFormulaView m_instance;

        /// <summary>
        /// Builds the form only when no instance exists, so repeated calls keep returning the same
        /// form.
        /// </summary>
        public static void CreateInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmConditionalFormula();
            }
        }

        public static IConditionalFormulaView GetInstance()
        {
            CreateInstance();

            return m_instance;
        }

        /// <summary>
        /// ShowDialog blocks the caller until the shared form is closed by Accept, Cancel or the
        /// window itself.
        /// </summary>
        public static void Open()
        {
            CreateInstance();
            m_instance.ShowDialog();
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        public frmConditionalFormula()
        {
            InitializeComponent();
        }
        #endregion

        #region IConditionalFormulaView Members

        /// <summary>
        /// Turns each report column from the event into a ReportFormulaColumn carrying its name,
        /// type and value, and shows it as an available column.
        /// </summary>
        public void UpdateColumns(
            object sender,
            UpdateReportColumnListEventArgs args)
        {
            // Waits at most one second for the lock held by SelectCondition; if it is still held
            // the columns are not reloaded and the user is told.
            if (System.Threading.Monitor.TryEnter(this, 1000) == true)
            {
                try
                {
                    ClearColumns();
                    foreach (ReportColumn col in args.Columns)
                    {
                        ReportFormulaColumn formulaCol = new ReportFormulaColumn();
                        formulaCol.Name = col.Name;
                        formulaCol.type = col.Info.Type;
                        formulaCol.value = col.Info.Value;

                        // Columns already used in the formula are left out of the available list
                        // so the same column cannot be added twice.
                        if (FindColumnInFormula(formulaCol) == false)
                        {
                            this.AddColumnToTable(formulaCol.Name, formulaCol);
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

        protected override void OnClosing(CancelEventArgs e)
        {
            // Unregisters this view from the controller before the base closing logic runs.
            m_controller.DeleteView(m_instance);
            base.OnClosing(e);
        }

        /// <summary>
        /// The same pattern feeds ParseFormula from both TextChanged and Accept, so the two checks
        /// always use the same character set.
        /// </summary>
        protected string GetPattern()
        {
            string validChars = this.GetValidChars();

            // Builds a negated character class: any character not in the valid letters, digits, or
            // the operators ! ( ) & | < > = ^ and space matches. With valid chars "abc" the
            // pattern is "[^abc0-9!()\&\|<>=^ ]".
            return string.Format("[^{0}0-9!()\\&\\|<>=^ ]", validChars);
        }

        /// <summary>
        /// Returns the selected condition itself, refilled from the form: formula text, Logic type,
        /// the range from the radio buttons, an empty name, and one formula column per selected
        /// row.
        /// </summary>
        protected ReportCondition CreateColumnFromFormula()
        {
            // Replaces the column list instead of appending, so reopening and accepting an
            // existing condition does not duplicate its columns.
            m_condition.Formula.FormulaColumns = new List<ReportFormulaColumn>();
            m_condition.Formula.Value = this.m_tbFormula.Text;
            m_condition.Formula.FormulaType = ReportFormulaType.Logic;
            m_condition.Range = this.GetRange();
            m_condition.Formula.Name = "";

            // Alias is read from the second cell at accept time, so edits made in the table are
            // kept.
            foreach (XPTable.Models.Row rw in this.m_tmSelectedColumns.Rows)
            {
                // The cast expects the first cell of every selected row to carry a
                // ReportFormulaColumn as its data.
                ReportFormulaColumn col =
                (ReportFormulaColumn)rw.Cells[0].Data;

                col.Alias = rw.Cells[1].Text;

                m_condition.Formula.FormulaColumns.Add(col);
            }
            return m_condition;
        }

        /// <summary>
        /// Both checks run, so if both buttons read as checked the later one, AtLeastOneRecord,
        /// decides the result.
        /// </summary>
        private ReportConditionApplyRange GetRange()
        {
            // TotalRecords is the fallback when neither other radio button is checked, matching
            // the designer default.
            ReportConditionApplyRange range = ReportConditionApplyRange.Total;


            if (m_rbAllRecord.Checked == true)
            {
                range = ReportConditionApplyRange.EveryRecord;
            }

            if (m_rbOneRecord.Checked == true)
            {
                range = ReportConditionApplyRange.AtLeastOneRecord;
            }

            return range;
        }
        #endregion
        #region IConditionalFormulaView Members

        /// <summary>
        /// Must be called before the form is shown, since the closing, typing, type-change and
        /// accept handlers all use m_controller.
        /// </summary>
        public void AddController(IConditionalFormulaController controller)
        {
            m_controller = controller;
        }

        #endregion

        #region IConditionalFormulaView Members

        /// <summary>
        /// Loads an existing condition into the form: its columns go to the selected table and its
        /// text and range go to the inputs.
        /// </summary>
        public void SelectCondition(ReportCondition condition)
        {
            // A condition with no formula text is ignored, leaving the current selection and range
            // unchanged.
            if (condition.Formula.Value != null)
            {
                // Guards against UpdateColumns rebuilding the lists while the selected condition's
                // columns are being moved across.
                if (System.Threading.Monitor.TryEnter(this, 5000) == true)
                {
                    // Monitor locks are reentrant, so a call on the thread already holding the
                    // lock enters at once; if another thread holds it past five seconds the
                    // condition is dropped without a message.
                    try
                    {
                        // The dialog keeps the caller's condition object and
                        // CreateColumnFromFormula later writes into it, so accepting edits that
                        // same instance.
                        m_condition = condition;

                        List<ReportFormulaColumn> columns = condition.Formula.FormulaColumns;
                        string value = condition.Formula.Value;

                        // Columns already shown in the formula table are skipped, so selecting the
                        // same condition twice adds no duplicate rows.
                        foreach (ReportFormulaColumn column in columns)
                        {
                            if (FindColumnInFormula(column) == false)
                            {
                                AddColumnToFormula(column, column.Alias);

                                // A column moved into the formula is removed from the available
                                // list; -1 means it was not listed for the current type.
                                int pos = FindColumnInCombo(column);
                                if (pos != -1)
                                {
                                    this.m_tmColumns.Rows.RemoveAt(pos);
                                }
                            }
                        }

                        // Setting the text raises TextChanged, which sends the loaded formula to
                        // the controller for parsing.
                        this.m_tbFormula.Text = value;
                        this.SetRange(condition.Range);
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors GetRange, so a condition saved with a range shows the same radio button when it
        /// is reopened.
        /// </summary>
        private void SetRange(ReportConditionApplyRange range)
        {
            // Values outside the three known ranges leave the radio buttons as they were.
            switch (range)
            {
                case ReportConditionApplyRange.AtLeastOneRecord:
                    {
                        m_rbOneRecord.Checked = true;
                        break;
                    }
                case ReportConditionApplyRange.EveryRecord:
                    {
                        m_rbAllRecord.Checked = true;
                        break;
                    }
                case ReportConditionApplyRange.Total:
                    {
                        m_rbTotalRecord.Checked = true;
                        break;
                    }
            }
        }



        #endregion

        #region IConditionalFormulaView Members

        /// <summary>
        /// The event's Column property carries the condition to show, which is loaded through the
        /// same locked path as a direct selection.
        /// </summary>
        public void UpdateFormula(object sender, UpdateReportConditionEventArgs args)
        {
            this.SelectCondition(args.Column);
        }

        #endregion

        /// <summary>
        /// Example traces: formula "a&gt;1" with no selected columns ends with ColumnsNotAdded; an
        /// empty formula with two columns ends with FormulaNotAdded; an empty formula with no
        /// columns clears the error and is saved.
        /// </summary>
        private void m_cmdAccept_Click(object sender, EventArgs e)
        {
            String error = string.Empty;

            // The formula is parsed against the same pattern used while typing, so text pasted
            // past the KeyPress filter is still checked here.
            if (!m_controller.ParseFormula(GetFormula(), GetPattern()))
            {
                error = Texts.FormulaNotParsed;
            }

            // Checks run in order and each overwrites error, so a later rule wins: an empty
            // formula clears any parse error when no columns are selected, letting an empty
            // condition be saved.
            if (this.m_tmSelectedColumns.Rows.Count == 0 &&
            this.GetFormula().Length > 0)
            {
                error = Texts.ColumnsNotAdded;
            }

            // Empty formula with no selected columns is accepted; empty formula with columns is
            // rejected.
            if (this.GetFormula().Length <= 0)
            {
                if (this.m_tmSelectedColumns.Rows.Count != 0)
                {
                    error = Texts.FormulaNotAdded;
                }
                else
                {
                    error = string.Empty;
                }
            }

            if (error == string.Empty)
            {
                // The condition goes to the controller only after every check has passed, so
                // rejected input never reaches AddCondition.
                ReportCondition condition = this.CreateColumnFromFormula();
                m_controller.AddCondition(condition);
                // Closing through the shared instance lets ClearInstance reset it so the next Open
                // builds a fresh form.
                m_instance.Close();
            }
            else
            {
                MessageBox.Show(error,
                                    Texts.Warning,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Closes without calling CreateColumnFromFormula, so the condition's formula, range and
        /// columns are not rewritten.
        /// </summary>
        private void m_cmdCancel_Click(object sender, EventArgs e)
        {
            m_instance.Close();
        }

        private void m_cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears selection before reloading so no row index refers to a column of the previous
            // type.
            m_tmColumns.Selections.Clear();
            m_controller.LoadColumnsFromType(this.m_cmbType.SelectedKey);
        }

        /// <summary>
        /// The parse result is discarded here; only Accept acts on it.
        /// </summary>
        private void m_tbFormula_TextChanged(object sender, EventArgs e)
        {
            m_controller.ParseFormula(this.GetFormula(), this.GetPattern());
        }

        /// <summary>
        /// Setting Handled to true drops the key. For example, '5' and '&gt;' pass, 'A' is rejected
        /// by the range test, and 'q' passes the switch but is then rejected unless GetValidChars
        /// contains it.
        /// </summary>
        private void m_tbFormula_KeyPress(object sender, KeyPressEventArgs e)
        {

            int keyValue = e.KeyChar;
            char c = (char)keyValue;

            char[] validChars = this.GetValidChars().ToCharArray();

            switch (c)
            {
                // Backspace and the operator characters are always allowed; every other key is
                // checked below.
                case '\b':
                case ' ':
                case '!':
                case '&':
                case '(':
                case ')':
                case '<':
                case '=':
                case '>':
                case '|':
                    {
                        break;
                    }
                default:
                    {
                        if (!((c >= '0' && c <= '9') || (c >= 'a' && c <= 'z')))
                        {
                            e.Handled = true;
                        }
                    }
                    break;
            }

            // The switch above only rejects characters outside digits, lowercase letters and
            // operators; this second check narrows letters to those GetValidChars returns, so both
            // must agree with the set GetPattern builds.
            if ((c >= 'a') &&
                (c <= 'z') &&
                !validChars.Contains(c))
            {
                e.Handled = true;
            }
        }
        #region Designer
        /// <summary>
        /// Disposes the designer components container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer-created container, disposed together with the form.
        /// </summary>
        private IContainer components;
        private LiteGroup liteGroup2;
        private DrasaNix.LiteRadioButton m_rbAllRecord;
        private DrasaNix.LiteRadioButton m_rbOneRecord;
        /// <summary>
        /// The three range options; GetRange reads them and SetRange sets one of them from a
        /// ReportConditionApplyRange value.
        /// </summary>
        private LiteRadioButton m_rbTotalRecord;

        /// <summary>
        /// Lays out the inherited controls and the range group, applies localized resources, and
        /// wires the accept, cancel, type-change, text-change and key-press handlers. It also
        /// checks m_rbTotalRecord by default, matching GetRange's fallback.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConditionalFormula));
            this.liteGroup2 = new DrasaNix.LiteGroup();
            this.m_rbTotalRecord = new DrasaNix.LiteRadioButton();
            this.m_rbOneRecord = new DrasaNix.LiteRadioButton();
            this.m_rbAllRecord = new DrasaNix.LiteRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvSelectedColumns)).BeginInit();
            this.liteGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvColumns)).BeginInit();
            this.liteGroup2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            this.m_cmdAccept.Corners.BottomLeft = 3;
            this.m_cmdAccept.Corners.BottomRight = 3;
            this.m_cmdAccept.Corners.TopLeft = 3;
            this.m_cmdAccept.Corners.TopRight = 3;
            this.m_cmdAccept.Click += new System.EventHandler(this.m_cmdAccept_Click);
            // 
            // m_tbFormula
            // 
            resources.ApplyResources(this.m_tbFormula, "m_tbFormula");
            this.m_tbFormula.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_tbFormula.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.m_tbFormula.StyleDisabled.BorderWidth = 2;
            this.m_tbFormula.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbFormula.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
            this.m_tbFormula.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_tbFormula.StyleError.BackColor = System.Drawing.Color.White;
            this.m_tbFormula.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbFormula.StyleError.BorderWidth = 2;
            this.m_tbFormula.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbFormula.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
            this.m_tbFormula.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbFormula.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_tbFormula.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_tbFormula.StyleFocused.BorderWidth = 2;
            this.m_tbFormula.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbFormula.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
            this.m_tbFormula.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_tbFormula.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_tbFormula.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_tbFormula.StyleNormal.BorderWidth = 2;
            this.m_tbFormula.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbFormula.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
            this.m_tbFormula.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_tbFormula.TextChanged += new System.EventHandler(this.m_tbFormula_TextChanged);
            this.m_tbFormula.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tbFormula_KeyPress);
            // 
            // m_lblType
            // 
            resources.ApplyResources(this.m_lblType, "m_lblType");
            // 
            // m_lblFormula
            // 
            resources.ApplyResources(this.m_lblFormula, "m_lblFormula");
            // 
            // m_lvSelectedColumns
            // 
            resources.ApplyResources(this.m_lvSelectedColumns, "m_lvSelectedColumns");
            this.m_lvSelectedColumns.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // m_ColumnName
            // 
            resources.ApplyResources(this.m_ColumnName, "m_ColumnName");
            // 
            // m_ColumnAlias
            // 
            resources.ApplyResources(this.m_ColumnAlias, "m_ColumnAlias");
            // 
            // m_cmdAdd
            // 
            resources.ApplyResources(this.m_cmdAdd, "m_cmdAdd");
            // 
            // liteGroup1
            // 
            resources.ApplyResources(this.liteGroup1, "liteGroup1");
            this.liteGroup1.StyleDisabled.Body.Angle = 90;
            this.liteGroup1.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.liteGroup1.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
            this.liteGroup1.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.liteGroup1.StyleDisabled.BorderWidth = 0;
            this.liteGroup1.StyleDisabled.Header.Angle = 90;
            this.liteGroup1.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.liteGroup1.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
            this.liteGroup1.StyleDisabled.ShowSeparator = false;
            this.liteGroup1.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.liteGroup1.StyleNormal.Body.Angle = 90;
            this.liteGroup1.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.liteGroup1.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
            this.liteGroup1.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.liteGroup1.StyleNormal.BorderWidth = 0;
            this.liteGroup1.StyleNormal.Header.Angle = 90;
            this.liteGroup1.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.liteGroup1.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
            this.liteGroup1.StyleNormal.ShowSeparator = false;
            this.liteGroup1.StyleNormal.TextColor = System.Drawing.Color.White;
            // 
            // m_lvColumns
            // 
            resources.ApplyResources(this.m_lvColumns, "m_lvColumns");
            this.m_lvColumns.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // m_Column
            // 
            resources.ApplyResources(this.m_Column, "m_Column");
            // 
            // m_cmbType
            // 
            resources.ApplyResources(this.m_cmbType, "m_cmbType");
            this.m_cmbType.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbType.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbType.StyleDisabled.BorderWidth = 2;
            this.m_cmbType.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbType.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
            this.m_cmbType.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbType.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbType.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbType.StyleError.BorderWidth = 2;
            this.m_cmbType.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbType.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
            this.m_cmbType.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbType.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbType.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_cmbType.StyleFocused.BorderWidth = 2;
            this.m_cmbType.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbType.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
            this.m_cmbType.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_cmbType.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbType.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbType.StyleNormal.BorderWidth = 2;
            this.m_cmbType.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbType.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
            this.m_cmbType.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbType.SelectedIndexChanged += new System.EventHandler(this.m_cmbType_SelectedIndexChanged);
            // 
            // m_cmdDel
            // 
            resources.ApplyResources(this.m_cmdDel, "m_cmdDel");
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.Click += new System.EventHandler(this.m_cmdCancel_Click);
            // 
            // m_lblOperations
            // 
            resources.ApplyResources(this.m_lblOperations, "m_lblOperations");
            // 
            // liteGroup2
            // 
            resources.ApplyResources(this.liteGroup2, "liteGroup2");
            this.liteGroup2.BackColor = System.Drawing.Color.Transparent;
            this.liteGroup2.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.liteGroup2.Controls.Add(this.m_rbTotalRecord);
            this.liteGroup2.Controls.Add(this.m_rbOneRecord);
            this.liteGroup2.Controls.Add(this.m_rbAllRecord);
            this.liteGroup2.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.liteGroup2.HeaderSize = 20;
            this.liteGroup2.Icon = null;
            this.liteGroup2.InvalidateStyles = false;
            this.liteGroup2.Name = "liteGroup2";
            this.liteGroup2.StyleDisabled.Body.Angle = 90;
            this.liteGroup2.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.liteGroup2.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup2.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
            this.liteGroup2.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.liteGroup2.StyleDisabled.BorderWidth = 0;
            this.liteGroup2.StyleDisabled.Header.Angle = 90;
            this.liteGroup2.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.liteGroup2.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup2.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
            this.liteGroup2.StyleDisabled.ShowSeparator = false;
            this.liteGroup2.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.liteGroup2.StyleNormal.Body.Angle = 90;
            this.liteGroup2.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.liteGroup2.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup2.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
            this.liteGroup2.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.liteGroup2.StyleNormal.BorderWidth = 0;
            this.liteGroup2.StyleNormal.Header.Angle = 90;
            this.liteGroup2.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.liteGroup2.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup2.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
            this.liteGroup2.StyleNormal.ShowSeparator = false;
            this.liteGroup2.StyleNormal.TextColor = System.Drawing.Color.White;
            this.liteGroup2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_rbTotalRecord
            // 
            resources.ApplyResources(this.m_rbTotalRecord, "m_rbTotalRecord");
            this.m_rbTotalRecord.Checked = true;
            this.m_rbTotalRecord.Name = "m_rbTotalRecord";
            this.m_rbTotalRecord.TabStop = true;
            this.m_rbTotalRecord.ToolTipText = null;
            this.m_rbTotalRecord.UseVisualStyleBackColor = true;
            // 
            // m_rbOneRecord
            // 
            resources.ApplyResources(this.m_rbOneRecord, "m_rbOneRecord");
            this.m_rbOneRecord.Name = "m_rbOneRecord";
            this.m_rbOneRecord.ToolTipText = null;
            this.m_rbOneRecord.UseVisualStyleBackColor = true;
            // 
            // m_rbAllRecord
            // 
            resources.ApplyResources(this.m_rbAllRecord, "m_rbAllRecord");
            this.m_rbAllRecord.Name = "m_rbAllRecord";
            this.m_rbAllRecord.ToolTipText = null;
            this.m_rbAllRecord.UseVisualStyleBackColor = true;
            // 
            // frmConditionalFormula
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.liteGroup2);
            this.MaximizeBox = false;
            this.Name = "frmConditionalFormula";
            this.Controls.SetChildIndex(this.liteGroup2, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.Controls.SetChildIndex(this.m_cmdDel, 0);
            this.Controls.SetChildIndex(this.liteGroup1, 0);
            this.Controls.SetChildIndex(this.m_cmdAdd, 0);
            this.Controls.SetChildIndex(this.m_lvSelectedColumns, 0);
            this.Controls.SetChildIndex(this.m_lblFormula, 0);
            this.Controls.SetChildIndex(this.m_tbFormula, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_lblOperations, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvSelectedColumns)).EndInit();
            this.liteGroup1.ResumeLayout(false);
            this.liteGroup1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvColumns)).EndInit();
            this.liteGroup2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region IGeneralColumnView Members

        /// <summary>
        /// These explicit implementations forward to the Form's own methods, so code holding only
        /// IGeneralColumnView can close, hide or show the form modally.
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
