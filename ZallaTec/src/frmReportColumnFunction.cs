/*
 * Provides a single shared dialog for editing a report column formula in which operands are shown
 * as the letters a, b, c and so on. Open stores the operand choices, the column index and the
 * formula in static fields before showing the form, and Load reads them back. Load builds the
 * operand combo, replaces each operand token in the formula with a letter and adds one table row
 * per letter. The user edits the lettered formula and adds or removes rows. Accept checks that
 * every row has an operand, validates the text, puts the selected keys back in place of the
 * letters and raises OnFormulaParsed with the stored index.
 */
namespace ZallaTec
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using XPTable.Editors;
    using XPTable.Events;
    using XPTable.Models;
    using DrasaNix;
    using ZallaTec.Properties;
    using TelneBex;

    public class frmReportColumnFunction : EnterpriseTemplate
    {

        private IContainer components;
        /// <summary>
        /// Raised by Accept with the rebuilt formula and m_nIndex, just before the form closes.
        /// </summary>
        public event ParsedFormulaEventHandler OnFormulaParsed;
        private static frmReportColumnFunction m_instance = null;
        /// <summary>
        /// Composite format template for ShowWarning; its six placeholders are filled with
        /// localized words and the first and last row letters.
        /// </summary>
        private string m_szValidChars;
        private const string m_szAcumTxt = "ACUM.";
        private const string m_szConcTxt = "CONC.";
        private const string m_szAttTxt = "TATTENDANCETOTAL";
        private const string m_szStdHourDef = "STDHOURS";
        private LiteTable m_tableOperands;
        private TableModel m_tm;
        /// <summary>
        /// Static operand choices shared with Load; FindItem maps a formula token, stored as an
        /// entry's value, back to that entry's key.
        /// </summary>
        private static Dictionary<string, string> m_szCmbItems = null;
        private static int m_nIndex = 0;
        /// <summary>
        /// Holds the incoming formula until Load rewrites it in place into its lettered form.
        /// </summary>
        private static string m_szFormula = string.Empty;
        private LiteTextBox m_txtFormula;
        private LiteButton m_cmdAccept;
        private LiteButton m_cmdCancel;
        private Label m_lblFormula;
        private TextColumn textColumn1;
        private ComboBoxColumn comboBoxColumn1;
        private ButtonColumn buttonColumn1;
        private ColumnModel m_colModel;

        /// <summary>
        /// The statics must be set before GetInstance, because Load reads them when the form is
        /// first shown. ShowDialog keeps the call modal until the form closes.
        /// </summary>
        public static void Open(Dictionary<string, string> szCmbItems, int nIdx, string szFormula)
        {
            m_szCmbItems = szCmbItems;
            m_nIndex = nIdx;
            m_szFormula = szFormula;
            GetInstance().ShowDialog();
        }

        private void LoadEventPayrollCombos()
        {
            // A single editor built from m_szCmbItems serves every cell in column 1.
            ComboBoxCellEditor cellEditor = new ComboBoxCellEditor();
            cellEditor.Items.Clear();
            foreach (KeyValuePair<string, string> pair in m_szCmbItems)
            {
                cellEditor.AddItem(pair.Value, pair.Key);
            }
            cellEditor.SelectedIndex = 0;
            this.m_tableOperands.ColumnModel.Columns[1].Editor = cellEditor;
        }

        /// <summary>
        /// Shows the shared instance as a non-modal MDI child without touching the statics, so Load
        /// uses whatever the last modal Open stored.
        /// </summary>
        public static void Open(Form parent)
        {
            GetInstance().WindowState = FormWindowState.Normal;
            GetInstance().MdiParent = parent;
            GetInstance().Show();
            GetInstance().Activate();
        }

        /// <summary>
        /// Creates the form on first use and returns the same instance afterwards, until
        /// ClearInstance resets it to null.
        /// </summary>
        public static frmReportColumnFunction GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmReportColumnFunction();
            }
            return m_instance;
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        private frmReportColumnFunction()
        {
            this.InitializeComponent();
            this.m_szValidChars = "\n\r'(', ')', '*', '/', '+', '-', ' ', '{0}', {1}, {2} '{3}' {4} '{5}'";
        }

        /// <summary>
        /// Relabels column 0 after a deletion so that letters stay contiguous from a; 97 is the
        /// code of 'a', so rows a, c become a, b. SwitchLetters and ValidateFormula depend on this
        /// ordering.
        /// </summary>
        private void UpdateRowsIndices()
        {
            for (int i = 0; i < this.m_tableOperands.RowCount; i++)
            {
                this.m_tableOperands.TableModel[i, 0].Data = ((char)(97 + i)).ToString();
                this.m_tableOperands.TableModel[i, 0].Text = ((char)(97 + i)).ToString();
            }
        }

        /// <summary>
        /// Finds every TATTENDANCETOTAL, BALA., ACUM. and CONC. token, sorts the positions, and
        /// gives each new operand the next letter in order of first appearance. Example:
        /// "CONC.01+ACUM.02*CONC.01" yields a=CONC.01 and b=ACUM.02, and the second CONC.01 is
        /// skipped without using up a letter.
        /// </summary>
        private SortedList<string, string> ResolveFormula(string szFormula)
        {
            int tokenPosition = 0;
            List<int> tokenPositions = new List<int>();
            for (int i = szFormula.IndexOf("TATTENDANCETOTAL"); i != -1; i = szFormula.IndexOf("TATTENDANCETOTAL", i + "TATTENDANCETOTAL".Length))
            {
                tokenPositions.Add(i);
            }
            tokenPosition = 0;
            for (tokenPosition = szFormula.IndexOf("BALA."); tokenPosition != -1; tokenPosition = szFormula.IndexOf("BALA.", tokenPosition + "BALA.".Length))
            {
                tokenPositions.Add(tokenPosition);
            }
            // ACUM. and CONC. operands span the prefix plus two more characters, so the search
            // resumes seven characters on.
            for (tokenPosition = szFormula.IndexOf("ACUM."); tokenPosition != -1; tokenPosition = szFormula.IndexOf("ACUM.", tokenPosition + (("ACUM.".Length + 2))))
            {
                tokenPositions.Add(tokenPosition);
            }
            for (tokenPosition = szFormula.IndexOf("CONC."); tokenPosition != -1; tokenPosition = szFormula.IndexOf("CONC.", tokenPosition + (("CONC.".Length + 2))))
            {
                tokenPositions.Add(tokenPosition);
            }
            tokenPositions.Sort();
            char ch = 'a';
            SortedList<string, string> operandsByLetter = new SortedList<string, string>();
            int letterOffset = 0;
            for (int j = 0; j < tokenPositions.Count; j++)
            {
                // The duplicate check compares the seven characters at this position against the
                // values already stored.
                if (operandsByLetter.IndexOfValue(szFormula.Substring(tokenPositions[j], "CONC.".Length + 2)) == -1)
                {
                    switch (szFormula.Substring(tokenPositions[j], "CONC.".Length))
                    {
                        case "CONC.":
                        case "ACUM.":
                            operandsByLetter.Add(new string(new char[] { (char)(ch + letterOffset) }), szFormula.Substring(tokenPositions[j], "CONC.".Length + 2));
                            break;

                        // BALA. operands take the prefix plus four characters, nine in all.
                        case "BALA.":
                            operandsByLetter.Add(new string(new char[] { (char)(ch + letterOffset) }), szFormula.Substring(tokenPositions[j], "BALA.".Length + 4));
                            break;

                        case "STDHO":
                            break;

                        // Only TATTENDANCETOTAL positions reach this branch, and the whole
                        // 16-character token is stored.
                        default:
                            operandsByLetter.Add(new string(new char[] { (char)(ch + letterOffset) }), szFormula.Substring(tokenPositions[j], "TATTENDANCETOTAL".Length));
                            break;
                    }
                    letterOffset++;
                }
            }
            return operandsByLetter;
        }

        private void ShowWarning()
        {
            // Reads the first and last row labels, so the table must hold at least one row here.
            string[] letterRange = new string[] { this.m_tableOperands.TableModel[0, 0].Text, this.m_tableOperands.TableModel[this.m_tableOperands.RowCount - 1, 0].Text };
            string szMsg = string.Format(this.m_szValidChars, new object[] { TelneBex.Idioma.Reporte.Comma, TelneBex.Idioma.Reporte.Digits.ToLower(), TelneBex.Idioma.Reporte.LettersFrom.ToLower(), letterRange[0], TelneBex.Idioma.Reporte.To.ToLower(), letterRange[1] });
            MessageBox.Show(string.Format(TelneBex.Idioma.Reporte.FormulaNotValid, szMsg), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private string ParseFormula()
        {
            return this.SwitchLetters();
        }

        /// <summary>
        /// Walks the letter codes from 'a' up to the last row's label and replaces every occurrence
        /// of each letter with that row's selected key. Example: with rows a and b, "a+b" becomes
        /// the key of row a, a plus sign, then the key of row b. This assumes row i carries letter
        /// a+i, which UpdateRowsIndices maintains.
        /// </summary>
        private string SwitchLetters()
        {
            string text = this.m_txtFormula.Text;
            int letterCode = 97;
            int row = 0;
            while (letterCode <= this.m_tableOperands.TableModel[this.m_tableOperands.RowCount - 1, 0].Text[0])
            {
                text = text.Replace(Encoding.ASCII.GetString(new byte[] { (byte)letterCode }), this.m_tableOperands.TableModel[row, 1].SelectedKey);
                row++;
                letterCode++;
            }
            return text;
        }

        /// <summary>
        /// Returns false as soon as any row's operand cell shows empty text; with zero rows it
        /// returns true.
        /// </summary>
        private bool InputIsValid()
        {
            bool allSelected = true;
            for (int i = 0; i < this.m_tableOperands.RowCount; i++)
            {
                if (this.m_tableOperands.TableModel[i, 1].Text.Equals(string.Empty))
                {
                    allSelected = false;
                    break;
                }
            }
            return allSelected;
        }

        /// <summary>
        /// Passes only if the text avoids characters outside the row letter range, digits, * / + -
        /// . ( ) and space, FormulaParser accepts it, and no two characters from a-z or '.' sit
        /// side by side. With rows a to c, "a+b*2" passes, while "d+1" and "ab+1" fail. Both checks
        /// use the single &amp; operator, so they always run.
        /// </summary>
        private bool ValidateFormula()
        {
            string input = this.m_txtFormula.Text;
            string[] letterRange = new string[] { this.m_tableOperands.TableModel[0, 0].Text, this.m_tableOperands.TableModel[this.m_tableOperands.RowCount - 1, 0].Text };
            Regex regex = new Regex(string.Format("[^{0}-{1}0-9\\*/\\+\\-.\\(\\) ]", letterRange[0], letterRange[1]));
            bool charactersValid = !regex.IsMatch(input) && FormulaParser.ValidateExpression(input);
            regex = new Regex("([a-z.]){2,}?");
            return (charactersValid & !regex.IsMatch(input));
        }

        /// <summary>
        /// Performs a linear scan for the first entry whose value equals szKey and returns that
        /// entry's key, or an empty string when nothing matches.
        /// </summary>
        private string FindItem(string szKey)
        {
            string str = string.Empty;
            foreach (KeyValuePair<string, string> pair in m_szCmbItems)
            {
                if (pair.Value.Equals(szKey))
                {
                    str = pair.Key;
                    break;
                }
            }
            return str;
        }

        /// <summary>
        /// Builds the rows from the parsed operands. Each one's formula text is replaced by its
        /// letter in key order, leaving the lettered formula in m_szFormula and the text box.
        /// </summary>
        private void frmReportColumnFunction_Load(object sender, EventArgs e)
        {
            this.LoadEventPayrollCombos();
            SortedList<string, string> operandsByLetter = this.ResolveFormula(m_szFormula);
            for (int i = 0; i < operandsByLetter.Count; i++)
            {
                Cell cell = new Cell(this.FindItem(operandsByLetter.Values[i]), operandsByLetter.Values[i]);
                Row item = new Row(new Cell[] { new Cell(operandsByLetter.Keys[i]), cell, new Cell(string.Empty, Resources.add_button) });
                // New rows start with the add button disabled; only the last row's button can be
                // turned on.
                item.Cells[2].Enabled = false;
                this.m_tableOperands.TableModel.Rows.Add(item);
                m_szFormula = m_szFormula.Replace(operandsByLetter.Values[i], operandsByLetter.Keys[i]);
            }
            // When no operand is found, one blank row labeled a is added so that the table is
            // never empty.
            if (operandsByLetter.Count == 0)
            {
                Cell emptyCell = new Cell();
                Row blankRow = new Row(new Cell[] { new Cell("a"), emptyCell, new Cell(string.Empty, Resources.add_button) });
                blankRow.Cells[2].Enabled = false;
                this.m_tableOperands.TableModel.Rows.Add(blankRow);
            }
            else
            {
                int index = this.m_tableOperands.TableModel.Rows.Count - 1;
                this.m_tableOperands.TableModel[index, 2].Enabled = this.m_tableOperands.TableModel[index, 0].SelectedKey != string.Empty;
            }
            this.m_txtFormula.Text = m_szFormula;
        }

        /// <summary>
        /// Disables the current last row's button and appends a row labeled with the next letter;
        /// with 2 rows the new one is 'c'. Its button stays disabled until EditingStopped sees a
        /// selection.
        /// </summary>
        private void m_tableOperands_CellButtonClicked(object sender, CellButtonEventArgs e)
        {
            this.m_tableOperands.TableModel[this.m_tableOperands.RowCount - 1, 2].Enabled = false;
            char ch = (char)(0x61 + ((ushort)this.m_tableOperands.RowCount));
            Cell cell = new Cell();
            Row item = new Row(new Cell[] { new Cell(ch.ToString()), cell, new Cell(string.Empty, Resources.add_button) });
            item.Cells[2].Enabled = false;
            this.m_tableOperands.TableModel.Rows.Add(item);
        }

        /// <summary>
        /// Empties the formula box only; the form stays open.
        /// </summary>
        private void m_cmdCancel_Click(object sender, EventArgs e)
        {
            this.m_txtFormula.Text = string.Empty;
        }

        /// <summary>
        /// Checks run in order: every row has an operand, then the formula is valid. Only then are
        /// the letters substituted, the event raised and the form closed.
        /// </summary>
        private void m_cmdAccept_Click(object sender, EventArgs e)
        {
            if (this.InputIsValid())
            {
                if (this.ValidateFormula())
                {
                    string szFormula = this.ParseFormula();
                    if (this.OnFormulaParsed != null)
                    {
                        this.OnFormulaParsed(szFormula, m_nIndex);
                    }
                    base.Close();
                }
                else
                {
                    this.ShowWarning();
                }
            }
            else
            {
                MessageBox.Show(Idioma.MessageBoxText.SelectColumnsToUse, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// m_tm is the same model as m_tableOperands.TableModel. Delete removes the first selected
        /// row. If the removed row was the last, the new last row's button is enabled when that row
        /// has a selection. If the table becomes empty, a blank row a is added. The remaining rows
        /// are then relabeled.
        /// </summary>
        private void m_tableOperands_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete) && (this.m_tableOperands.SelectedIndicies.Length != 0))
            {
                int index = this.m_tableOperands.SelectedIndicies[0];
                this.m_tm.Rows.RemoveAt(index);
                if (index > 0)
                {
                    if (index == this.m_tableOperands.RowCount)
                    {
                        this.m_tableOperands.TableModel[index - 1, 2].Enabled = !string.IsNullOrEmpty(this.m_tableOperands.TableModel[index - 1, 1].SelectedKey);
                    }
                }
                else if (this.m_tm.Rows.Count == 0)
                {
                    Cell cell = new Cell();
                    Row item = new Row(new Cell[] { new Cell("a"), cell, new Cell(string.Empty, Resources.add_button) });
                    item.Cells[2].Enabled = false;
                    this.m_tm.Rows.Add(item);
                }
                this.UpdateRowsIndices();
            }
        }

        /// <summary>
        /// Appends the clicked row's letter to the end of the formula text.
        /// </summary>
        private void m_tableOperands_CellDoubleClick(object sender, CellMouseEventArgs e)
        {
            this.m_txtFormula.Text = this.m_txtFormula.Text + this.m_tm[e.Row, 0].Text;
        }

        /// <summary>
        /// Only the last row matters: its add button is enabled once its combo has a non-empty key,
        /// so a new row can only follow a chosen operand.
        /// </summary>
        private void m_tableOperands_EditingStopped(object sender, CellEditEventArgs e)
        {
            if (e.Row == (this.m_tableOperands.TableModel.Rows.Count - 1))
            {
                this.m_tableOperands.TableModel[e.Row, 2].Enabled = ((ComboBoxCellEditor)e.Editor).SelectedKey != string.Empty;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the table to m_colModel and m_tm with three columns: the letter, the operand combo
        /// and the add button. It also hooks up the table, button and Load event handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmReportColumnFunction));
            this.m_tableOperands = new DrasaNix.LiteTable();
            this.m_colModel = new XPTable.Models.ColumnModel();
            this.textColumn1 = new XPTable.Models.TextColumn();
            this.comboBoxColumn1 = new XPTable.Models.ComboBoxColumn();
            this.buttonColumn1 = new XPTable.Models.ButtonColumn();
            this.m_tm = new XPTable.Models.TableModel();
            this.m_txtFormula = new DrasaNix.LiteTextBox();
            this.m_cmdAccept = new DrasaNix.LiteButton();
            this.m_cmdCancel = new DrasaNix.LiteButton();
            this.m_lblFormula = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_tableOperands)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableOperands
            // 
            resources.ApplyResources(this.m_tableOperands, "m_tableOperands");
            this.m_tableOperands.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_tableOperands.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_tableOperands.ColumnModel = this.m_colModel;
            this.m_tableOperands.FullRowSelect = true;
            this.m_tableOperands.HScroll = false;
            this.m_tableOperands.Name = "m_tableOperands";
            this.m_tableOperands.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_tableOperands.TableModel = this.m_tm;
            this.m_tableOperands.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_tableOperands.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tableOperands.VScroll = true;
            this.m_tableOperands.CellDoubleClick += new XPTable.Events.CellMouseEventHandler(this.m_tableOperands_CellDoubleClick);
            this.m_tableOperands.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_tableOperands_CellButtonClicked);
            this.m_tableOperands.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_tableOperands_EditingStopped);
            this.m_tableOperands.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_tableOperands_KeyDown);
            // 
            // m_colModel
            // 
            this.m_colModel.Columns.AddRange(new XPTable.Models.Column[] {
            this.textColumn1,
            this.comboBoxColumn1,
            this.buttonColumn1});
            this.m_colModel.HeaderHeight = 28;
            // 
            // textColumn1
            // 
            this.textColumn1.CanChangeVisibility = false;
            this.textColumn1.DataType = XPTable.Editors.Input.Numeric;
            this.textColumn1.Editable = false;
            this.textColumn1.IsNullable = false;
            this.textColumn1.MaximumWidth = 32;
            this.textColumn1.MaxLength = 255;
            this.textColumn1.MinimumWidth = 16;
            this.textColumn1.Separator = XPTable.Editors.Character.Point;
            this.textColumn1.Sortable = false;
            resources.ApplyResources(this.textColumn1, "textColumn1");
            this.textColumn1.Width = 20;
            // 
            // comboBoxColumn1
            // 
            this.comboBoxColumn1.ApplyEnterpriseStyle = true;
            this.comboBoxColumn1.CanChangeVisibility = false;
            this.comboBoxColumn1.MaximumWidth = 223;
            this.comboBoxColumn1.MinimumWidth = 223;
            this.comboBoxColumn1.Sortable = false;
            resources.ApplyResources(this.comboBoxColumn1, "comboBoxColumn1");
            this.comboBoxColumn1.Width = 223;
            // 
            // buttonColumn1
            // 
            this.buttonColumn1.CanChangeVisibility = false;
            this.buttonColumn1.MaximumWidth = 25;
            this.buttonColumn1.MinimumWidth = 16;
            this.buttonColumn1.Sortable = false;
            resources.ApplyResources(this.buttonColumn1, "buttonColumn1");
            this.buttonColumn1.Width = 25;
            // 
            // m_tm
            // 
            this.m_tm.RowHeight = 25;
            // 
            // m_txtFormula
            // 
            this.m_txtFormula.AcceptsReturn = false;
            this.m_txtFormula.AcceptsTab = false;
            resources.ApplyResources(this.m_txtFormula, "m_txtFormula");
            this.m_txtFormula.Corners.BottomLeft = 3;
            this.m_txtFormula.Corners.BottomRight = 3;
            this.m_txtFormula.Corners.TopLeft = 3;
            this.m_txtFormula.Corners.TopRight = 3;
            this.m_txtFormula.DataType = DrasaNix.TypeAllowed.Numeric;
            this.m_txtFormula.DbField = null;
            this.m_txtFormula.HideWhenDisabled = false;
            this.m_txtFormula.InvalidateStyles = false;
            this.m_txtFormula.IsDbNullable = false;
            this.m_txtFormula.MaxLength = 32767;
            this.m_txtFormula.MultiLine = false;
            this.m_txtFormula.Name = "m_txtFormula";
            this.m_txtFormula.PasswordChar = '\0';
            this.m_txtFormula.ReadOnly = false;
            this.m_txtFormula.ScapeChar = '\'';
            this.m_txtFormula.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtFormula.Separator = DrasaNix.DecimalCharacter.Point;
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
            this.m_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCancel.DropDownVisible = false;
            this.m_cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel_button16;
            this.m_cmdCancel.InvalidateStyles = false;
            this.m_cmdCancel.Name = "m_cmdCancel";
            this.m_cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdCancel.Click += new System.EventHandler(this.m_cmdCancel_Click);
            // 
            // m_lblFormula
            // 
            resources.ApplyResources(this.m_lblFormula, "m_lblFormula");
            this.m_lblFormula.BackColor = System.Drawing.Color.Transparent;
            this.m_lblFormula.Name = "m_lblFormula";
            // 
            // frmReportColumnFunction
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lblFormula);
            this.Controls.Add(this.m_cmdCancel);
            this.Controls.Add(this.m_cmdAccept);
            this.Controls.Add(this.m_txtFormula);
            this.Controls.Add(this.m_tableOperands);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmReportColumnFunction";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmReportColumnFunction_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_tableOperands)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

}
