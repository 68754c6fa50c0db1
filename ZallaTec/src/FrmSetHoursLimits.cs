/*
 * Shows cost concepts from the database, each with an editable hour limit, and writes the edited
 * limits back into a dictionary the caller supplies. The caller sets TimePeriod, then calls
 * Open(ref limits), which shows the form modally. Load reads the concepts and gives each row a
 * default that grows row by row according to the period. Accept turns every row into an entry of
 * m_limits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using BD;
using XPTable.Models;
using Utils;

namespace ZallaTec
{
    /// <summary>
    /// Single-instance dialog listing each cost concept with an hour limit; on accept the limits
    /// are stored in minutes keyed by concept code.
    /// </summary>
    public class FrmSetHoursLimits : TelneBex.EnterpriseTemplate
    {
        /// <summary>
        /// Limits in minutes, keyed by two-character concept code. Open(ref) replaces this with the
        /// caller's dictionary, and accept writes into it.
        /// </summary>
        Dictionary<string, decimal> m_limits = new Dictionary<string, decimal>();
        /// <summary>
        /// The one shared form. GetInstance builds it lazily, and ClearInstance drops it so the
        /// next call builds a fresh one.
        /// </summary>
        static FrmSetHoursLimits m_instance;
        /// <summary>
        /// Read only by the Load handler to choose the default limits, so it must be set before the
        /// form first loads.
        /// </summary>
        Period m_period;

        private System.ComponentModel.IContainer components;
        private DrasaNix.LiteTable m_table;
        private DrasaNix.LiteButton m_cmdClose;
        private DrasaNix.LiteButton m_cmdAccept;
        private XPTable.Models.TableModel tmItems;
        private XPTable.Models.TextColumn chItem;
        private XPTable.Models.NumberColumn chTotalHours;
        private XPTable.Models.ColumnModel cmItems;

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSetHoursLimits));
            this.m_table = new DrasaNix.LiteTable();
            this.cmItems = new XPTable.Models.ColumnModel();
            this.chItem = new XPTable.Models.TextColumn();
            this.chTotalHours = new XPTable.Models.NumberColumn();
            this.tmItems = new XPTable.Models.TableModel();
            this.m_cmdClose = new DrasaNix.LiteButton();
            this.m_cmdAccept = new DrasaNix.LiteButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).BeginInit();
            this.SuspendLayout();
            // 
            // m_table
            // 
            this.m_table.AlternatingRowColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.m_table, "m_table");
            this.m_table.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_table.ColumnModel = this.cmItems;
            this.m_table.FullRowSelect = true;
            this.m_table.GridLines = XPTable.Models.GridLines.None;
            this.m_table.HScroll = false;
            this.m_table.Name = "m_table";
            this.m_table.SelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.m_table.TableModel = this.tmItems;
            this.m_table.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.m_table.VScroll = true;
            // 
            // cmItems
            // 
            this.cmItems.Columns.AddRange(new XPTable.Models.Column[] {
            this.chItem,
            this.chTotalHours});
            this.cmItems.HeaderHeight = 28;
            // 
            // chItem
            // 
            this.chItem.CanChangeVisibility = false;
            this.chItem.DataType = XPTable.Editors.Input.Text;
            this.chItem.IsNullable = false;
            this.chItem.MaximumWidth = 191;
            this.chItem.MaxLength = 255;
            this.chItem.MinimumWidth = 90;
            this.chItem.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.chItem, "chItem");
            this.chItem.Width = 191;
            // 
            // chTotalHours
            // 
            this.chTotalHours.CanChangeVisibility = false;
            this.chTotalHours.MaximumWidth = 130;
            this.chTotalHours.MinimumWidth = 100;
            this.chTotalHours.ShowUpDownButtons = true;
            resources.ApplyResources(this.chTotalHours, "chTotalHours");
            this.chTotalHours.Width = 120;
            // 
            // tmItems
            // 
            this.tmItems.RowHeight = 25;
            // 
            // m_cmdClose
            // 
            resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
            this.m_cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.BackgroundTexture")));
            this.m_cmdClose.Corners.BottomLeft = 3;
            this.m_cmdClose.Corners.BottomRight = 3;
            this.m_cmdClose.Corners.TopLeft = 3;
            this.m_cmdClose.Corners.TopRight = 3;
            this.m_cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdClose.DropDownVisible = false;
            this.m_cmdClose.Icon = ZallaTec.Properties.Resources.cancel16;
            this.m_cmdClose.InvalidateStyles = false;
            this.m_cmdClose.Name = "m_cmdClose";
            this.m_cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdClose.Click += new System.EventHandler(this.m_cmdClose_Click);
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            this.m_cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAccept.BackgroundTexture")));
            this.m_cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAccept.DropDownVisible = false;
            this.m_cmdAccept.Icon = ZallaTec.Properties.Resources.acept16;
            this.m_cmdAccept.InvalidateStyles = false;
            this.m_cmdAccept.Name = "m_cmdAccept";
            this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAccept.Click += new System.EventHandler(this.m_cmdAccept_Click);
            // 
            // FrmSetHoursLimits
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_cmdClose);
            this.Controls.Add(this.m_cmdAccept);
            this.Controls.Add(this.m_table);
            this.MaximizeBox = false;
            this.Name = "FrmSetHoursLimits";
            this.Load += new System.EventHandler(this.FrmSetHoursLimits_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).EndInit();
            this.ResumeLayout(false);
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

        FrmSetHoursLimits()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both accessors go through GetInstance, so reading or setting the period creates the form
        /// if none exists yet.
        /// </summary>
        public static Period TimePeriod
        {
            get { return GetInstance().m_period; }
            set { GetInstance().m_period = value; }
        }

        public static FrmSetHoursLimits GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new FrmSetHoursLimits();
            }
            return m_instance;
        }

        public static void Open()
        {
            GetInstance().ShowDialog();
        }

        /// <summary>
        /// Shows the form modeless as an MDI child. Restoring it to Normal first and then
        /// activating it brings forward an instance that is already open.
        /// </summary>
        public static void Open(System.Windows.Forms.Form parent)
        {
            GetInstance().WindowState = System.Windows.Forms.FormWindowState.Normal;
            GetInstance().MdiParent = parent;
            GetInstance().Show();
            GetInstance().Activate();
        }

        /// <summary>
        /// The caller's dictionary is replaced only when the dialog returns OK; accept only calls
        /// Close, so the result depends on what the base form sets.
        /// </summary>
        public static void Open(ref Dictionary<string, decimal> limits)
        {
            // This assignment shares the caller's dictionary object rather than copying it, so
            // accept's writes reach that dictionary directly.
            GetInstance().m_limits = limits;
            if (GetInstance().ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                limits = GetInstance().m_limits;
            }
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        /// <summary>
        /// Default limit for the row after the first, growing by step i: daily 40 + 10*i (i=2 gives
        /// 60), monthly and yearly 840 + 20*i (i=2 gives 880). Any other period yields 0.
        /// </summary>
        decimal GetNextLimit(Period per, int i)
        {
            decimal hours = 0;
            switch (per)
            {
                case Period.Day:
                    hours = 40 + 10 * i;
                    break;

                case Period.Month:
                    hours = 840 + 20 * i;
                    break;

                case Period.Year:
                    hours = 840 + 20 * i;
                    break;
            }
            return hours;
        }

        private void m_cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmSetHoursLimits_Load(object sender, EventArgs e)
        {
            const string SQL = "SELECT Codigo, Descripcion FROM COSTES_CONCEPTOS[c] ORDER BY Codigo";

            // The reader stays open while rows are added and is closed after the loop.
            IDB BDConceptos = IDB.Create();
            BDConceptos.Query(SQL);

            decimal dLimit = 0;
            // The first row gets the base value that GetNextLimit continues from; a period outside
            // the three cases leaves every row at 0.
            switch (m_period)
            {
                case Period.Day:
                    dLimit = 40;
                    break;
                case Period.Month:
                case Period.Year:
                    dLimit = 840;
                    break;
            }

            // i is the step passed to GetNextLimit for the following row. For Day, the rows get
            // 40, 50, 60; for Month or Year, they get 840, 860, 880.
            int i = 1;
            while (BDConceptos.Read())
            {
                // The row text is "code-description"; accept reads the key back as its first two
                // characters, so codes are assumed to be exactly two characters long.
                Row rRow = new XPTable.Models.Row(new Cell[] { new Cell(BDConceptos.GetString("Codigo") + "-" + 
                                                                        BDConceptos.GetString("Descripcion")),
                                                               new Cell((object)dLimit) });
                tmItems.Rows.Add(rRow);

                //siguiente límite
                dLimit = GetNextLimit(m_period, i++);
            }

            BDConceptos.CloseReader();
        }

        private void m_cmdAccept_Click(object sender, EventArgs e)
        {
            // Load stored each limit as a boxed decimal, and edits in the NumberColumn keep the
            // Data value that the cast below expects.
            foreach (Row rRow in m_table.TableModel.Rows)
            {
                // Hours are stored as minutes, e.g. 40 becomes 2400. A duplicate two-character
                // prefix overwrites the earlier entry.
                m_limits[rRow.Cells[0].Text.Substring(0,2)] = (decimal)rRow.Cells[1].Data * 60;
            }

            // Close runs only after every row has been written into m_limits.
            this.Close();
        }
    }
}
