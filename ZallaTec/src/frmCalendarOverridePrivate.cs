/*
 * A modal dialog lists employees whose own day settings differ from the shared calendar and
 * reports the employees the user unticks. Open copies the data into static fields, fills the user
 * table and shows the single instance modally. Selecting an employee fills the dates table from
 * that employee's list. Clicking a date's button pairs that entry with the shared entry for the
 * same date and opens frmDayConfComparison with both. Accept raises OnAcceptBtnClick with the
 * unticked codes and then closes, while Details switches the form between a collapsed and an
 * expanded size.
 */
namespace ZallaTec
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using XPTable.Events;
    using XPTable.Models;
    using TelneBex;

    /// <summary>
    /// Lists employees whose own day settings differ from the shared calendar. Accept reports which
    /// employees were unticked.
    /// </summary>
    public class frmCalendarOverridePrivate : EnterpriseTemplate
    {
        #region class members
        /// <summary>
        /// Keyed by employee code, with one DayState per differing date. The date rows index this
        /// list by position, so their order must follow it.
        /// </summary>
        private static Dictionary<string, List<DayState>> m_privConfs = null;
        /// <summary>
        /// Shared calendar entries. IndexOf searches them in order by exact DateTime, and the
        /// comparison form receives the entry it finds.
        /// </summary>
        private static DayState[] m_pubConfs = null;

        /// <summary>
        /// Built on first use by GetInstance and reused until ClearInstance sets it back to null.
        /// </summary>
        private static frmCalendarOverridePrivate m_instance = null;
        /// <summary>
        /// Both sizes are fixed in the constructor and compared by IsSmall.
        /// </summary>
        private Size m_small;
        private Size m_big;
        /// <summary>
        /// Built once per instance and never cleared, so codes unticked in one showing are still
        /// present if the same instance is opened again.
        /// </summary>
        private StringCollection m_szIds;
        /// <summary>
        /// Null until a user row is selected. The date click handler reads the code and the name
        /// from this row's cells 0 and 1.
        /// </summary>
        private Row m_shownUser = null;
        /// <summary>
        /// The message and the field are static so Open can set them before the instance exists.
        /// Both are handed back unchanged through OnAcceptBtnClick.
        /// </summary>
        private static string m_szMsg = String.Empty;
        private static string m_szField = String.Empty;
        #endregion

        public static frmCalendarOverridePrivate GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmCalendarOverridePrivate();
            }

            return m_instance;
        }

        /// <summary>
        /// Shows the form as a non-modal MDI child without loading data, so the tables keep
        /// whatever rows they already hold.
        /// </summary>
        public static void Open(Form parent)
        {
            GetInstance().WindowState = FormWindowState.Normal;
            GetInstance().MdiParent = parent;
            GetInstance().Show();
            GetInstance().Activate();
        }

        /// <summary>
        /// Stores the data in statics and then fills the user table. InitTables appends rows, so a
        /// reused instance shows earlier rows as well.
        /// </summary>
        public static void Open(Dictionary<string, List<DayState>> privConfs, DayState[] pubConfs, string szField, string szMsg)
        {
            m_privConfs = privConfs;
            m_pubConfs = pubConfs;
            m_szMsg = szMsg;
            m_szField = szField;
            // Must come after the assignments above, because InitTables reads m_privConfs.
            GetInstance().InitTables();
            // Blocks until Accept or No closes the form.
            GetInstance().ShowDialog();
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        /// <summary>
        /// Sends the unticked codes together with the field and message given to Open.
        /// </summary>
        internal delegate void OnAcceptBtnClickEventHandler(StringCollection szIds, string szField, string szMsg);
        /// <summary>
        /// Raised from the Accept handler before Close. With no subscribers, Accept only closes the
        /// form.
        /// </summary>
        internal event OnAcceptBtnClickEventHandler OnAcceptBtnClick;

        private frmCalendarOverridePrivate()
        {
            InitializeComponent();
            m_szIds = new StringCollection();
            // The collapsed size is the designed size minus the dates table height. The instance
            // is built expanded and is then shrunk.
            m_small = new Size(Size.Width, Size.Height - m_tableDates.Height);
            m_big = Size;
            MakeSmall();
        }

        /// <summary>
        /// Compares against the stored size, so a manual resize makes this false and the next
        /// Details click collapses the form.
        /// </summary>
        private bool IsSmall
        {
            get
            {
                return Size == m_small;
            }
        }

        /// <summary>
        /// Adds one row per dictionary key, in the dictionary's enumeration order. Cell 0 holds the
        /// code and cell 1 the name looked up for that code.
        /// </summary>
        private void InitTables()
        {
            // If the employee lookup cannot be filled, an error is shown and the user table stays
            // empty.
            if (!frmMain.EmployeeMngr.FillDictionary())
            {
                MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Row row = null;

            foreach (KeyValuePair<string, List<DayState>> usr in m_privConfs)
            {
                // The second argument makes the code cell start checked, which is what lets the
                // collection track unticked codes only.
                row = new Row(new Cell[] { new Cell(usr.Key, true), new Cell(frmMain.EmployeeMngr.GetEmployeeName(usr.Key)) });
                m_tableUsers.TableModel.Rows.Add(row);
            }
        }

        /// <summary>
        /// Clearing first means a new selection replaces the dates instead of appending. Row i is
        /// built from m_privConfs[szEmp][i], and the cell click handler relies on that.
        /// </summary>
        private void InitDaysTable(string szEmp)
        {
            m_tableDates.TableModel.Rows.Clear();
            Row row = null;

            for (int i = 0; i < m_privConfs[szEmp].Count; i++)
            {
                // Column 1 gets empty text and the Find16 image, which makes it the clickable
                // compare button.
                row = new Row(new Cell[] {new Cell(Utils.Conversor.DateToString(m_privConfs[szEmp][i].Date)), 
                    new Cell(String.Empty, Properties.Resources.Find16)
                });

                m_tableDates.TableModel.Rows.Add(row);
            }
        }

        /// <summary>
        /// Returns the first shared entry on exactly the given DateTime, or -1 when there is none.
        /// </summary>
        private int IndexOf(DateTime dateTime)
        {
            int result = -1;

            for (int i = 0; i < m_pubConfs.Length; i++)
            {
                if (m_pubConfs[i].Date == dateTime)
                {
                    result = i;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Both tables are hidden as well as shrunk, so the collapsed form shows only the label and
        /// the buttons.
        /// </summary>
        private void MakeSmall()
        {
            Size = m_small;
            m_tableDates.Visible = false;
            m_tableUsers.Visible = false;
        }

        private void m_cmdDetails_Click(object sender, System.EventArgs e)
        {
            // For example, with a designed size of 400x500 and a 200-pixel dates table, the
            // collapsed size is 400x300 and this branch restores 400x500.
            if (IsSmall)
            {
                Size = m_big;
                m_tableDates.Visible = true;
                m_tableUsers.Visible = true;
            }
            else
            {
                MakeSmall();
            }
        }

        /// <summary>
        /// With multiselect on, only the first newly selected row drives the dates table.
        /// </summary>
        private void m_tableUsers_SelectionChanged(object sender, SelectionEventArgs e)
        {
            if (e.NewSelectedIndicies.Length != 0)
            {
                // Column 0 holds the employee code, which is the key into m_privConfs.
                string userCode = e.TableModel[e.NewSelectedIndicies[0], 0].Text;
                m_shownUser = e.TableModel.Rows[e.NewSelectedIndicies[0]];
                InitDaysTable(userCode);
            }
        }

        /// <summary>
        /// Column 1 holds the compare button. The row index is also the position in the employee's
        /// list.
        /// </summary>
        private void m_tableDates_CellClick(object sender, CellMouseEventArgs e)
        {
            if (e.Column == 1)
            {
                // e.Row is the clicked row's position, and it matches the list position because
                // InitDaysTable adds rows in list order.
                DayState dayState = m_privConfs[m_shownUser.Cells[0].Text][e.Row];
                // When the date is missing from the shared calendar, the index is -1 and the array
                // access throws.
                int index = IndexOf(dayState.Date);
                // The title is set on the shared comparison instance before Open shows it, as
                // "code - name date".
                frmDayConfComparison.GetInstance().Text = String.Format("{0} - {1} {2}", m_shownUser.Cells[0].Text,
                    m_shownUser.Cells[1].Text, Utils.Conversor.DateToString(dayState.Date));

                frmDayConfComparison.Open(dayState, m_pubConfs[index]);
            }
        }

        private void m_cmdAccept_Click(object sender, System.EventArgs e)
        {
            if (OnAcceptBtnClick != null)
            {
                // The live collection is passed, not a copy, together with the values stored by
                // Open.
                OnAcceptBtnClick(m_szIds, m_szField, m_szMsg);
            }

            Close();
        }

        /// <summary>
        /// Closes without raising OnAcceptBtnClick, so the caller gets no codes.
        /// </summary>
        private void m_cmdNo_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rows start checked, so the collection holds the codes that were unchecked. Checking a
        /// row again removes its code, and Remove does nothing if the code is absent.
        /// </summary>
        private void m_tableUsers_CellCheckChanged(object sender, CellCheckBoxEventArgs e)
        {
            // The checkbox cell's text is the employee code set in InitTables.
            if (e.Cell.Checked)
            {
                m_szIds.Remove(e.Cell.Text);
            }
            else
            {
                m_szIds.Add(e.Cell.Text);
            }
        }

        /// <summary>
        /// Column 0 of the user table holds the employee code. The selection and click handlers
        /// read the code from it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DrasaNix.LiteTable m_tableUsers;
        private TableModel m_tmUsers;
        private TextColumn chUserName;
        private DrasaNix.LiteTable m_tableDates;
        private TableModel m_tmDate;
        private TextColumn chValueDate;
        private ButtonColumn buttonColumn1;
        private DrasaNix.LiteButton m_cmdAccept;
        private DrasaNix.LiteButton m_cmdDetails;
        private System.Windows.Forms.Label label1;
        private DrasaNix.LiteButton m_cmdNo;
        private CheckBoxColumn chUserCode;
        private ColumnModel m_colModelUsers;
        private ColumnModel m_colModelDate;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only when called with disposing true, then defers to
            // the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the user table with a checkbox code column and a name column, and the dates table
        /// with a date column and a button column. It also wires the check, selection, cell click
        /// and button handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalendarOverridePrivate));
            this.m_tableUsers = new DrasaNix.LiteTable();
            this.m_colModelUsers = new XPTable.Models.ColumnModel();
            this.chUserCode = new XPTable.Models.CheckBoxColumn();
            this.chUserName = new XPTable.Models.TextColumn();
            this.m_tmUsers = new XPTable.Models.TableModel();
            this.m_tableDates = new DrasaNix.LiteTable();
            this.m_colModelDate = new XPTable.Models.ColumnModel();
            this.chValueDate = new XPTable.Models.TextColumn();
            this.buttonColumn1 = new XPTable.Models.ButtonColumn();
            this.m_tmDate = new XPTable.Models.TableModel();
            this.m_cmdAccept = new DrasaNix.LiteButton();
            this.m_cmdDetails = new DrasaNix.LiteButton();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cmdNo = new DrasaNix.LiteButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_tableUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tableDates)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableUsers
            // 
            resources.ApplyResources(this.m_tableUsers, "m_tableUsers");
            this.m_tableUsers.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_tableUsers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_tableUsers.ColumnModel = this.m_colModelUsers;
            this.m_tableUsers.ColumnResizing = false;
            this.m_tableUsers.FullRowSelect = true;
            this.m_tableUsers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_tableUsers.HScroll = false;
            this.m_tableUsers.MultiSelect = true;
            this.m_tableUsers.Name = "m_tableUsers";
            this.m_tableUsers.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_tableUsers.SelectionStyle = XPTable.Models.SelectionStyle.Grid;
            this.m_tableUsers.TableModel = this.m_tmUsers;
            this.m_tableUsers.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_tableUsers.VScroll = true;
            this.m_tableUsers.CellCheckChanged += new XPTable.Events.CellCheckBoxEventHandler(this.m_tableUsers_CellCheckChanged);
            this.m_tableUsers.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_tableUsers_SelectionChanged);
            // 
            // m_colModelUsers
            // 
            this.m_colModelUsers.Columns.AddRange(new XPTable.Models.Column[] {
            this.chUserCode,
            this.chUserName});
            this.m_colModelUsers.HeaderHeight = 28;
            // 
            // chUserCode
            // 
            this.chUserCode.CanChangeVisibility = false;
            this.chUserCode.MaximumWidth = 86;
            this.chUserCode.MinimumWidth = 16;
            resources.ApplyResources(this.chUserCode, "chUserCode");
            this.chUserCode.Width = 80;
            // 
            // chUserName
            // 
            this.chUserName.CanChangeVisibility = false;
            this.chUserName.DataType = XPTable.Editors.Input.String;
            this.chUserName.Editable = false;
            this.chUserName.IsNullable = false;
            this.chUserName.MaximumWidth = 255;
            this.chUserName.MaxLength = 255;
            this.chUserName.MinimumWidth = 16;
            this.chUserName.Separator = XPTable.Editors.Character.Comma;
            resources.ApplyResources(this.chUserName, "chUserName");
            this.chUserName.Width = 238;
            // 
            // m_tmUsers
            // 
            this.m_tmUsers.RowHeight = 25;
            // 
            // m_tableDates
            // 
            resources.ApplyResources(this.m_tableDates, "m_tableDates");
            this.m_tableDates.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_tableDates.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_tableDates.ColumnModel = this.m_colModelDate;
            this.m_tableDates.ColumnResizing = false;
            this.m_tableDates.FullRowSelect = true;
            this.m_tableDates.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_tableDates.HScroll = false;
            this.m_tableDates.MultiSelect = true;
            this.m_tableDates.Name = "m_tableDates";
            this.m_tableDates.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_tableDates.SelectionStyle = XPTable.Models.SelectionStyle.Grid;
            this.m_tableDates.TableModel = this.m_tmDate;
            this.m_tableDates.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_tableDates.VScroll = true;
            this.m_tableDates.CellClick += new XPTable.Events.CellMouseEventHandler(this.m_tableDates_CellClick);
            // 
            // m_colModelDate
            // 
            this.m_colModelDate.Columns.AddRange(new XPTable.Models.Column[] {
            this.chValueDate,
            this.buttonColumn1});
            this.m_colModelDate.HeaderHeight = 28;
            // 
            // chValueDate
            // 
            this.chValueDate.CanChangeVisibility = false;
            this.chValueDate.DataType = XPTable.Editors.Input.String;
            this.chValueDate.IsNullable = false;
            this.chValueDate.MaximumWidth = 107;
            this.chValueDate.MaxLength = 255;
            this.chValueDate.MinimumWidth = 16;
            this.chValueDate.Separator = XPTable.Editors.Character.Comma;
            resources.ApplyResources(this.chValueDate, "chValueDate");
            this.chValueDate.Width = 107;
            // 
            // buttonColumn1
            // 
            this.buttonColumn1.CanChangeVisibility = false;
            this.buttonColumn1.MaximumWidth = 25;
            this.buttonColumn1.MinimumWidth = 16;
            resources.ApplyResources(this.buttonColumn1, "buttonColumn1");
            this.buttonColumn1.Width = 25;
            // 
            // m_tmDate
            // 
            this.m_tmDate.RowHeight = 25;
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
            // m_cmdDetails
            // 
            resources.ApplyResources(this.m_cmdDetails, "m_cmdDetails");
            this.m_cmdDetails.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdDetails.BackgroundTexture")));
            this.m_cmdDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDetails.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdDetails.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDetails.DropDownVisible = false;
            this.m_cmdDetails.Icon = global::ZallaTec.Properties.Resources.Find16;
            this.m_cmdDetails.InvalidateStyles = false;
            this.m_cmdDetails.Name = "m_cmdDetails";
            this.m_cmdDetails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdDetails.Click += new System.EventHandler(this.m_cmdDetails_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            this.label1.UseCompatibleTextRendering = true;
            // 
            // m_cmdNo
            // 
            resources.ApplyResources(this.m_cmdNo, "m_cmdNo");
            this.m_cmdNo.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdNo.BackgroundTexture")));
            this.m_cmdNo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdNo.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdNo.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdNo.DropDownVisible = false;
            this.m_cmdNo.Icon = global::ZallaTec.Properties.Resources.cancel16;
            this.m_cmdNo.InvalidateStyles = false;
            this.m_cmdNo.Name = "m_cmdNo";
            this.m_cmdNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdNo.Click += new System.EventHandler(this.m_cmdNo_Click);
            // 
            // frmCalendarOverridePrivate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_cmdDetails);
            this.Controls.Add(this.m_cmdNo);
            this.Controls.Add(this.m_cmdAccept);
            this.Controls.Add(this.m_tableDates);
            this.Controls.Add(this.m_tableUsers);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmCalendarOverridePrivate";
            ((System.ComponentModel.ISupportInitialize)(this.m_tableUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tableDates)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
