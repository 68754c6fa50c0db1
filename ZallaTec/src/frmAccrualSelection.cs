/*
 * Shows the accumulator records from the database as a single checkbox column and records which
 * ones the user ticks in a caller-supplied bool array. The array is indexed by a number derived
 * from each record's code, and the same mapping is used when rows are loaded and when they are
 * saved. Open(ref) hands the array to the one shared form, fills the table and shows it modally.
 * The Accept handler clears the array and rewrites it from the ticked rows. A "check all" box and
 * the table's check events keep the rows and that box in step.
 */
using System;
using System.Data;
using System.Drawing;

using System.Windows.Forms;

using System.Xml.XPath;

using BD;
using CommonData;
using CommonData.CodeLenghts;
using TelneBex;
using Utils;
using XPTable.Models;
using XPTable.Editors;
using XPTable.Renderers;
using DrasaNix;

namespace ZallaTec
{
    public class frmAccrualSelection : EnterpriseTemplate
    {
        /// <summary>
        /// This is the number of leading entries the Accept handler clears in the visibility array.
        /// </summary>
        private static int AccrualsMax
        {
            get { return 100; }
        }

        /// <summary>
        /// Shared by every Open overload through GetInstance and reset to null by ClearInstance.
        /// </summary>
        private static frmAccrualSelection m_instance;

        private System.ComponentModel.IContainer components;
        private LiteButton m_cmdAccept;
        private LiteButton m_cmdClose;
        private CheckBox m_checkBoxAll;
        private LiteTable m_table;
        private ColumnModel cmAccruals;
        private CheckBoxColumn chAccruals;
        private TableModel m_tmAccruals;
        private ColumnModel columnModel1;

        private frmAccrualSelection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Single shared form; ClearInstance drops it so the next call builds a new one.
        /// </summary>
        public static frmAccrualSelection GetInstance()
        {
            if (m_instance == null)
                m_instance = new frmAccrualSelection();
            return m_instance;
        }

        /// <summary>
        /// This overload shows the dialog without calling LoadAccruals, so no rows are added here.
        /// </summary>
        public static void Open()
        {
            GetInstance().ShowDialog();
        }

        /// <summary>
        /// Opens the form as a non-modal MDI child, so control returns at once and no selection is
        /// read back here.
        /// </summary>
        public static void Open(Form parent)
        {
            GetInstance().WindowState = FormWindowState.Normal;
            GetInstance().MdiParent = parent;
            GetInstance().Show();
            GetInstance().Activate();
        }

        /// <summary>
        /// The array must be set before LoadAccruals runs, because LoadAccruals reads it to decide
        /// each row's initial check state.
        /// </summary>
        public static void Open(ref bool[] bViewAccruals)
        {
            // This keeps a reference to the caller's array, not a copy. The Accept handler writes
            // into this same array, so the caller sees those writes through the shared reference.
            GetInstance().m_bViewAccruals = bViewAccruals;

            GetInstance().LoadAccruals();

            if (GetInstance().ShowDialog() == DialogResult.OK)
            {
                bViewAccruals = GetInstance().m_bViewAccruals;
            }
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        /// <summary>
        /// Holds the caller's array, indexed by mapped accumulator code. It stays null until
        /// Open(ref) sets it, and LoadAccruals and the Accept handler both index it.
        /// </summary>
        private bool[] m_bViewAccruals;

        /// <summary>
        /// Reads every accumulator in code order and adds one row per record, labelled
        /// "Codigo-Descripcion". Each row is checked from the array entry for its mapped code, and
        /// the method tracks whether every row came out checked.
        /// </summary>
        private void LoadAccruals()
        {
            IDB idb = IDB.Create();
            idb.Query("SELECT Codigo, Descripcion FROM ACUMULADORES[c] ORDER BY Codigo");

            bool bAllChecked = true;
            while (idb.Read())
            {
                // Codes starting with "S" map past the numeric ones: "S5" becomes "105", then 104
                // after the decrement below. A plain code such as "07" stays 7.
                int nCode = Conversor.StringToInt(idb.GetString("Codigo").Replace("S", "10"));
                if (idb.GetString("Codigo").StartsWith("S"))
                    nCode--;

                // The parsed code indexes m_bViewAccruals directly, so the array must be long
                // enough for the highest mapped code.
                Row r = new Row(new Cell[] { new Cell(idb.GetString("Codigo") + "-" + idb.GetString("Descripcion"), m_bViewAccruals[nCode]) });

                if (r.Cells[0].Checked == false)
                    bAllChecked = false;

                m_table.TableModel.Rows.Add(r);
            }
            // The reader is closed before errors are checked, so a failed query still releases it.
            // Any rows read before the error remain in the table.
            idb.CloseReader();

            // With no rows, bAllChecked stays true and the box is checked. A change to true raises
            // CheckedChanged, which re-checks rows that are already checked.
            m_checkBoxAll.Checked = bAllChecked;

            if (idb.HasErrors)
                MessageBox.Show(IDB.Err.Description, this.Text,
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Indica si todas las filas de la tabla están checked
        /// </summary>
        /// <returns></returns>
        private bool AllRowsChecked()
        {
            bool bAllChecked = true;

            // Stops at the first unchecked row. An empty table counts as all checked.
            for (int i = 0; i < m_table.RowCount; i++)
            {
                if (m_table.TableModel.Rows[i].Cells[0].Checked == false)
                {
                    bAllChecked = false;
                    break;
                }
            }

            return bAllChecked;
        }

        #region Eventos

        private void m_cmdAccept_Click(object sender, EventArgs e)
        {

            // Every entry is cleared first, so a code with no row in the table ends up false
            // rather than keeping its old value.
            for (int i = 0; i < AccrualsMax; i++)
                m_bViewAccruals[i] = false;

            for (int i = 0; i < m_table.RowCount; i++)
            {
                // The code is read back from the first CodeLengths.AccrualId characters of the
                // "Codigo-Descripcion" text. It is mapped the same way as in LoadAccruals, and the
                // two must stay in step.
                int nCode = Conversor.StringToInt(m_table.TableModel.Rows[i].Cells[0].Text.Substring(0, CodeLengths.AccrualId).Replace("S", "10"));
                if (m_table.TableModel.Rows[i].Cells[0].Text.Substring(0, CodeLengths.AccrualId).StartsWith("S"))
                    nCode--;
                // Rows whose codes map to the same index overwrite each other, and the last row in
                // table order wins.
                m_bViewAccruals[nCode] = m_table.TableModel.Rows[i].Cells[0].Checked;
            }


            Close();
        }

        private void m_cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Pushes the box's state onto every row, so unticking it clears all rows and ticking it
        /// sets them all.
        /// </summary>
        private void m_checkBoxAll_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < m_table.RowCount; i++)
                m_table.TableModel.Rows[i].Cells[0].Checked = m_checkBoxAll.Checked;
        }

        private void m_table_CellCheckChanged(object sender, XPTable.Events.CellCheckBoxEventArgs e)
        {
            // This only ever sets the box to true. Setting it raises CheckedChanged, which checks
            // every row again; they are already all checked.
            if (AllRowsChecked())
                m_checkBoxAll.Checked = true;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the controls, applies the localized layout from the form's resources, and wires
        /// the Click, CheckedChanged and CellCheckChanged handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccrualSelection));
            this.m_cmdAccept = new DrasaNix.LiteButton();
            this.m_cmdClose = new DrasaNix.LiteButton();
            this.m_checkBoxAll = new System.Windows.Forms.CheckBox();
            this.m_table = new DrasaNix.LiteTable();
            this.cmAccruals = new XPTable.Models.ColumnModel();
            this.chAccruals = new XPTable.Models.CheckBoxColumn();
            this.m_tmAccruals = new XPTable.Models.TableModel();
            this.columnModel1 = new XPTable.Models.ColumnModel();
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).BeginInit();
            this.SuspendLayout();
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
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
            this.m_cmdAccept.InvalidateStyles = false;
            this.m_cmdAccept.Name = "m_cmdAccept";
            this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAccept.Click += new System.EventHandler(this.m_cmdAccept_Click);
            // 
            // m_cmdClose
            // 
            resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
            this.m_cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.BackgroundTexture")));
            this.m_cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdClose.DropDownVisible = false;
            this.m_cmdClose.Icon = global::ZallaTec.Properties.Resources.cancel16;
            this.m_cmdClose.InvalidateStyles = false;
            this.m_cmdClose.Name = "m_cmdClose";
            this.m_cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdClose.Click += new System.EventHandler(this.m_cmdClose_Click);
            // 
            // m_checkBoxAll
            // 
            resources.ApplyResources(this.m_checkBoxAll, "m_checkBoxAll");
            this.m_checkBoxAll.BackColor = System.Drawing.Color.Transparent;
            this.m_checkBoxAll.Name = "m_checkBoxAll";
            this.m_checkBoxAll.UseVisualStyleBackColor = false;
            this.m_checkBoxAll.CheckedChanged += new System.EventHandler(this.m_checkBoxAll_CheckedChanged);
            // 
            // m_table
            // 
            this.m_table.AlternatingRowColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.m_table, "m_table");
            this.m_table.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_table.ColumnModel = this.cmAccruals;
            this.m_table.FullRowSelect = true;
            this.m_table.HScroll = false;
            this.m_table.Name = "m_table";
            this.m_table.SelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.m_table.TableModel = this.m_tmAccruals;
            this.m_table.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.m_table.VScroll = true;
            this.m_table.CellCheckChanged += new XPTable.Events.CellCheckBoxEventHandler(this.m_table_CellCheckChanged);
            // 
            // cmAccruals
            // 
            this.cmAccruals.Columns.AddRange(new XPTable.Models.Column[] {
            this.chAccruals});
            this.cmAccruals.HeaderHeight = 28;
            // 
            // chAccruals
            // 
            this.chAccruals.CanChangeVisibility = false;
            this.chAccruals.MaximumWidth = 319;
            this.chAccruals.MinimumWidth = 190;
            resources.ApplyResources(this.chAccruals, "chAccruals");
            // 
            // m_tmAccruals
            // 
            this.m_tmAccruals.RowHeight = 25;
            // 
            // columnModel1
            // 
            this.columnModel1.Columns.AddRange(new XPTable.Models.Column[] {
            this.chAccruals});
            // 
            // frmAccrualSelection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_table);
            this.Controls.Add(this.m_checkBoxAll);
            this.Controls.Add(this.m_cmdClose);
            this.Controls.Add(this.m_cmdAccept);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAccrualSelection";
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
