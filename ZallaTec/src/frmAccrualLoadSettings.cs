/*
 * Edits the list of accrual and period pairs stored in the company's terminal accruals table,
 * through a three-column grid held in one shared form instance. When loading completes, LoadData
 * fills the table model from the stored rows; the combo editors are refilled each time editing
 * begins, and EditingStopped rejects any accrual and period pair already held by another row. Only
 * the last row's add button can be enabled, and only once that row has an accrual; adding, editing
 * and deleting rows all keep to this. AcceptMethod runs Save, which deletes the stored rows and
 * inserts every grid row in one transaction.
 */
using System;
using BD;
using Utils;
using DrasaNix;
using NorreTra.Idioma;
using System.Windows.Forms;
using XPTable.Editors;
using ZallaTec.Idioma;
using XPTable.Events;

namespace ZallaTec
{
    public class frmAccrualLoadSettings : LiteControls.Forms.NakedInputForm
    {
        #region Constants

        /// <summary>
        /// These indexes are also used as positions in Save's fieldValues array, so AccrualIdColumn
        /// and PeriodColumn must stay 0 and 1 to match the order of fieldNames.
        /// </summary>
        public const int AccrualIdColumn = 0;
        public const int PeriodColumn = 1;
        public const int AddButtonColumn = 2;

        #endregion

        #region Fields

        /// <summary>
        /// Shared instance, created on first use by GetInstance and reset by ClearInstance, so the
        /// next call builds a new form.
        /// </summary>
        private static frmAccrualLoadSettings m_instance = null;

        private System.ComponentModel.IContainer components;
        private LiteTable m_lvAccrualSelection;
        private XPTable.Models.ColumnModel m_cmAccrualSelection;
        private XPTable.Models.TableModel m_tmAccrualSelection;
        private XPTable.Models.ComboBoxColumn chAccrualId;
        private XPTable.Models.ComboBoxColumn chPeriod;
        private XPTable.Models.ButtonColumn chAccrualAdd;

        #endregion

        #region Constructor

        public frmAccrualLoadSettings()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        public static frmAccrualLoadSettings GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmAccrualLoadSettings();
            }

            return m_instance;
        }

        /// <summary>
        /// GetInstance must run first because it sets m_instance; an existing window is reused, set
        /// back to normal size and brought to the front.
        /// </summary>
        public static void Open(Form parent)
        {
            GetInstance().MdiParent = parent;
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.Show();
            m_instance.Activate();
        }

        /// <summary>
        /// The delete runs before the inserts, so a successful commit leaves the table holding
        /// exactly the grid rows; once any step returns false, the remaining inserts are skipped
        /// and RollbackTransaction is called.
        /// </summary>
        public void Save()
        {
            bool process = true;
            // This one array is reused for every row, and the column constants index it in the
            // same order as fieldNames.
            string[] fieldValues = new string[2];
            string[] fieldNames = { "IdAcumulador", "Periodo" };

            IDB connection = IDB.Create();

            process = connection.TransactionDelete("ACUMULADORES_TERMINAL" + Template.companyId);

            for(int row = 0; process && row < m_tmAccrualSelection.Rows.Count; row++ )
            {
                // The stored values are the cells' keys, the accrual code and the period number as
                // a string, not the displayed text.
                fieldValues[AccrualIdColumn] = m_tmAccrualSelection[row, AccrualIdColumn].SelectedKey;
                fieldValues[PeriodColumn] = m_tmAccrualSelection[row, PeriodColumn].SelectedKey;

                process = connection.TransactionSave("ACUMULADORES_TERMINAL" + Template.companyId, fieldNames, fieldValues, false);
            }
            
            if(process)
            {
                process = connection.CommitTransaction();
            }
            
            if(!process)
            {
                connection.RollbackTransaction();
            }

            if(process)
            {
                MessageBox.Show(LiteControls.Idioma.GeneralTexts.ConfigurationSaved, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the grid from the stored rows joined to the accrual catalog; with an inner join, a
        /// stored code that is missing from the catalog is not shown.
        /// </summary>
        public void LoadData()
        {
            bool process = true;
            XPTable.Models.Row row;
            string sqlSentence = string.Format(@"SELECT t.IdAcumulador, a.Descripcion, t.Periodo FROM ACUMULADORES_TERMINAL{0} t INNER JOIN ACUMULADORES{0} a ON a.Codigo = t.IdAcumulador", Template.companyId);

            IDB connection = IDB.Create();
            connection.Query(sqlSentence);

            // The error flag is read right after the query, but rows are still read, and the
            // message is shown only after the reader is closed.
            process = !connection.HasErrors;

            // With no stored rows, one placeholder row is added so there is still a row to edit
            // and an add button.
            if (!connection.HasRows)
            {
                m_tmAccrualSelection.Rows.Add(CreateEmptyRow());
            }

            while(connection.Read())
            {
                // Disabling the add button on the row that is currently last leaves it enabled
                // only on the newest last row.
                if (m_tmAccrualSelection.Rows.Count > 0)
                {
                    m_tmAccrualSelection[m_tmAccrualSelection.Rows.Count - 1, AddButtonColumn].Enabled = false;
                }

                row = new XPTable.Models.Row();
                row.Cells.Add(new XPTable.Models.Cell(connection.GetString("IdAcumulador") + " - " + connection.GetString("Descripcion"), connection.GetString("IdAcumulador")));
                // The period cell shows the localized name and keeps the number as its key; a
                // number outside the four known periods shows an empty name.
                row.Cells.Add(new XPTable.Models.Cell(GetPeriodName((Period)connection.GetInt("Periodo")), connection.GetInt("Periodo").ToString()));
                row.Cells.Add(new XPTable.Models.Cell(string.Empty, NorreTra.Properties.Resources.add_button));
                m_tmAccrualSelection.Rows.Add(row);
            }
            connection.CloseReader();

            if(!process)
            {
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }        

        /// <summary>
        /// Maps the four known periods to their localized names; any other value returns an empty
        /// string.
        /// </summary>
        private string GetPeriodName(Period period)
        {
            string periodName = string.Empty;

            switch(period)
            {
                case Period.DAILY:
                    periodName = Miscelanea.Daily;
                    break;

                case Period.WEEKLY:
                    periodName = Miscelanea.Weekly;
                    break;

                case Period.MONTHLY:
                    periodName = Miscelanea.Monthly;
                    break;

                case Period.ANNUAL:
                    periodName = Miscelanea.Annual;
                    break;
            }

            return periodName;
        }

        /// <summary>
        /// Checks every row except the given one and stops at the first match. For example, if row
        /// 0 holds accrual key "5" with DAILY, checking row 1 against "5" and DAILY returns true,
        /// while "5" and WEEKLY returns false.
        /// </summary>
        public bool IsDuplicatedRow(int row, string accrualId, Period period)
        {           
            bool duplicated = false;

            for (int i = 0; !duplicated && i < m_tmAccrualSelection.Rows.Count; i++)
            {
                if (i != row && m_tmAccrualSelection[i, AccrualIdColumn].SelectedKey == accrualId)
                {
                    // The period is compared as its integer text because that is how period keys
                    // are stored in the cells.
                    duplicated = m_tmAccrualSelection[i, PeriodColumn].SelectedKey == ((int)period).ToString();
                }
            }

            return duplicated;
        }

        public bool CanAddNewRow(string accrualId)
        {
            return CanAddNewRow(m_tmAccrualSelection.Rows.Count - 1, accrualId);
        }

        /// <summary>
        /// True only for the last row with a chosen accrual. With three rows, row 2 holding a code
        /// gives true; row 1 gives false, and so does the placeholder's empty key.
        /// </summary>
        public bool CanAddNewRow(int row, string accrualId)
        {
            return row == m_tmAccrualSelection.Rows.Count - 1 && accrualId != string.Empty;
        }

        #endregion

        #region Overrides

        public override void AcceptMethod()
        {
            Save();
        }

        public override void CancelMethod()
        {
            this.Close();
        }

        #endregion

        /// <summary>
        /// Placeholder row: "none" text with an empty accrual key, DAILY period, and a disabled add
        /// button until EditingStopped sees an accrual chosen.
        /// </summary>
        public XPTable.Models.Row CreateEmptyRow()
        {
            XPTable.Models.Row row = new XPTable.Models.Row(new string[] { Miscelanea.NoneF, Miscelanea.Daily, string.Empty });
            row.Cells[AccrualIdColumn].SelectedKey = string.Empty;
            row.Cells[PeriodColumn].SelectedKey = ((int)Period.DAILY).ToString();
            row.Cells[AddButtonColumn].Image = NorreTra.Properties.Resources.add_button;
            row.Cells[AddButtonColumn].Enabled = false;

            return row;
        }

        private void frmAccrualLoadSettings_LoadComplete(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Items are cleared on every edit and rebuilt: accrual codes come from the catalog ordered
        /// by code, each keyed by its code, and periods are four fixed items keyed by their
        /// numbers; other columns get no items.
        /// </summary>
        private void m_lvAccrualSelection_BeginEditing(object sender, CellEditEventArgs e)
        {
            ComboBoxCellEditor comboBoxEditor = e.Editor as ComboBoxCellEditor;
            bool process = true;
            string sqlSentence;
            
            comboBoxEditor.ClearItems();
            
            switch(e.Column)
            {
                case AccrualIdColumn:
                    IDB connection = IDB.Create();
                    sqlSentence = "SELECT Codigo, Descripcion FROM ACUMULADORES" + Template.companyId + " ORDER BY Codigo";
                    connection.Query(sqlSentence);
                    while(connection.Read())
                    {
                        comboBoxEditor.AddItem(connection.GetString("Codigo"), connection.GetString("Codigo") + " - " + connection.GetString("Descripcion"));
                    }
                    connection.CloseReader();
                    process = !connection.HasErrors;
                    break;

                case PeriodColumn:
                    comboBoxEditor.AddItem(((int)Period.DAILY).ToString(), Miscelanea.Daily);
                    comboBoxEditor.AddItem(((int)Period.WEEKLY).ToString(), Miscelanea.Weekly);
                    comboBoxEditor.AddItem(((int)Period.MONTHLY).ToString(), Miscelanea.Monthly);
                    comboBoxEditor.AddItem(((int)Period.ANNUAL).ToString(), Miscelanea.Annual);
                    break;
            }

            if(!process)
            {
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }

        /// <summary>
        /// Combines the edited value with the other column's current key to form the pair to check;
        /// a duplicate sets e.Cancel, which rejects the edit.
        /// </summary>
        private void m_lvAccrualSelection_EditingStopped(object sender, CellEditEventArgs e)
        {
            ComboBoxCellEditor comboBoxEditor = e.Editor as ComboBoxCellEditor;
            string accrualId = string.Empty;
            Period period = Period.DAILY;

            switch(e.Column)
            {
                case AccrualIdColumn:
                    accrualId = comboBoxEditor.SelectedKey;
                    period = (Period)Conversor.StringToInt(m_tmAccrualSelection[e.Row, PeriodColumn].SelectedKey);
                    break;

                case PeriodColumn:
                    accrualId = m_tmAccrualSelection[e.Row, AccrualIdColumn].SelectedKey;
                    period = (Period)Conversor.StringToInt(comboBoxEditor.SelectedKey);
                    break;
            }

            e.Cancel = IsDuplicatedRow(e.Row, accrualId, period); 

            if(!e.Cancel)
            {
                // Enabled only when this is the last row and its accrual key is not empty.
                m_tmAccrualSelection[e.Row, AddButtonColumn].Enabled = CanAddNewRow(e.Row, accrualId);
            }

        }

        /// <summary>
        /// Disables the current last row's button before appending a new placeholder, so the button
        /// stays only on the new last row.
        /// </summary>
        private void m_lvAccrualSelection_CellButtonClicked(object sender, XPTable.Events.CellButtonEventArgs e)
        {
            XPTable.Models.Row row = CreateEmptyRow();
            m_tmAccrualSelection[m_tmAccrualSelection.Rows.Count - 1, AddButtonColumn].Enabled = false;
            m_tmAccrualSelection.Rows.Add(row);
        }

        private void m_lvAccrualSelection_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Delete key with at least one selected row removes rows.
            if(m_lvAccrualSelection.SelectedItems.Length == 0 || e.KeyCode != Keys.Delete)
            {
                return;
            }
            
            m_tmAccrualSelection.Rows.RemoveRange(m_lvAccrualSelection.SelectedItems);
            
            // After removal the new last row's button is rechecked; if every row was removed, this
            // step is skipped.
            if(m_tmAccrualSelection.Rows.Count > 0)
            {
                string accrualId = m_tmAccrualSelection[m_tmAccrualSelection.Rows.Count - 1,AccrualIdColumn].SelectedKey;
                m_tmAccrualSelection[m_tmAccrualSelection.Rows.Count - 1, AddButtonColumn].Enabled = CanAddNewRow(accrualId);
            }
        }        

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column order here must match the column constants 0, 1 and 2; this also attaches the
        /// four grid event handlers and the LoadComplete handler that triggers LoadData.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccrualLoadSettings));
            this.m_lvAccrualSelection = new LiteTable();
            this.m_cmAccrualSelection = new XPTable.Models.ColumnModel();
            this.chAccrualId = new XPTable.Models.ComboBoxColumn();
            this.chPeriod = new XPTable.Models.ComboBoxColumn();
            this.chAccrualAdd = new XPTable.Models.ButtonColumn();
            this.m_tmAccrualSelection = new XPTable.Models.TableModel();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvAccrualSelection)).BeginInit();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // m_lvAccrualSelection
            // 
            this.m_lvAccrualSelection.AlternatingRowColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.m_lvAccrualSelection, "m_lvAccrualSelection");
            this.m_lvAccrualSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvAccrualSelection.ColumnModel = this.m_cmAccrualSelection;
            this.m_lvAccrualSelection.FullRowSelect = true;
            this.m_lvAccrualSelection.GridLines = XPTable.Models.GridLines.None;
            this.m_lvAccrualSelection.HScroll = false;
            this.m_lvAccrualSelection.Name = "m_lvAccrualSelection";
            this.m_lvAccrualSelection.SelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.m_lvAccrualSelection.TableModel = this.m_tmAccrualSelection;
            this.m_lvAccrualSelection.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.m_lvAccrualSelection.VScroll = true;
            this.m_lvAccrualSelection.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvAccrualSelection_CellButtonClicked);
            this.m_lvAccrualSelection.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvAccrualSelection_BeginEditing);
            this.m_lvAccrualSelection.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvAccrualSelection_EditingStopped);
            this.m_lvAccrualSelection.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvAccrualSelection_KeyDown);
            // 
            // m_cmAccrualSelection
            // 
            this.m_cmAccrualSelection.Columns.AddRange(new XPTable.Models.Column[] {
            this.chAccrualId,
            this.chPeriod,
            this.chAccrualAdd});
            this.m_cmAccrualSelection.HeaderHeight = 28;
            // 
            // chAccrualId
            // 
            this.chAccrualId.ApplyEnterpriseStyle = true;
            this.chAccrualId.CanChangeVisibility = false;
            this.chAccrualId.MaximumWidth = 400;
            this.chAccrualId.MinimumWidth = 200;
            this.chAccrualId.Sortable = false;
            resources.ApplyResources(this.chAccrualId, "chAccrualId");
            this.chAccrualId.Width = 311;
            // 
            // chPeriod
            // 
            this.chPeriod.ApplyEnterpriseStyle = true;
            this.chPeriod.CanChangeVisibility = false;
            this.chPeriod.MaximumWidth = 400;
            this.chPeriod.MinimumWidth = 200;
            this.chPeriod.Sortable = false;
            resources.ApplyResources(this.chPeriod, "chPeriod");
            this.chPeriod.Width = 310;
            // 
            // chAccrualAdd
            // 
            this.chAccrualAdd.CanChangeVisibility = false;
            this.chAccrualAdd.MaximumWidth = 25;
            this.chAccrualAdd.MinimumWidth = 25;
            this.chAccrualAdd.Sortable = false;
            resources.ApplyResources(this.chAccrualAdd, "chAccrualAdd");
            this.chAccrualAdd.Width = 25;
            // 
            // m_tmAccrualSelection
            // 
            this.m_tmAccrualSelection.RowHeight = 25;
            // 
            // frmAccrualLoadSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lvAccrualSelection);
            this.Name = "frmAccrualLoadSettings";
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmAccrualLoadSettings_LoadComplete);
            this.Controls.SetChildIndex(this.m_lvAccrualSelection, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvAccrualSelection)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
