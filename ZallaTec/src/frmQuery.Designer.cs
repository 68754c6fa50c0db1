using System;
using System.ComponentModel;

using System.Windows.Forms;
using System.Drawing;

namespace ZallaTec
{
    public class frmQuery : TelneBex.EnterpriseTemplate
    {
        private static frmQuery m_instance;

        private IContainer components;
        internal ListView lvResult;

        public static void Open(frmMain formPrincipal)
        {
            CreateInstance();
            m_instance.MdiParent = formPrincipal;
            m_instance.Show();
            m_instance.Activate();
        }

        public static void Open()
        {
            CreateInstance();
            m_instance.ShowDialog();
        }

        static void CreateInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmQuery();
            }
            m_instance.WindowState = FormWindowState.Normal;
        }

        public static frmQuery GetInstance()
        {
            CreateInstance();
            return m_instance;
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        System.Collections.Generic.List<ListViewItem> myCache = new System.Collections.Generic.List<ListViewItem>();

        public frmQuery()
        {
            InitializeComponent();
        }

        public bool LaunchQuery(string query)
        {
            BD.IDB oIDB = BD.IDB.Create();
            oIDB.Query(query);
            cmdAccept.Enabled = false;
            if (!oIDB.HasErrors)
            {
                lvResult.VirtualListSize = 0;
                this.myCache.Clear();
                lvResult.Columns.Clear();

                for (int i = 0; i < oIDB.FieldCount; i++)
                {
                    Application.DoEvents();
                    lvResult.Columns.Add(oIDB.GetFieldName(i));
                }
            }

            while (oIDB.Read())
            {
                Application.DoEvents();
                ListViewItem item = new ListViewItem();
                for (int i = 0; i < oIDB.FieldCount; i++)
                {
                    if (i == 0)
                    {
                        item.Text = oIDB.m_dr[i].ToString().Trim();
                    }
                    else
                    {
                        item.SubItems.Add(oIDB.m_dr[i].ToString().Trim());
                    }
                }
                this.myCache.Add(item);
            }
            oIDB.CloseReader();
            lvResult.VirtualListSize = myCache.Count;
            cmdAccept.Enabled = true;
            return !oIDB.HasErrors;
        }

        private void cmdAccept_Click(System.Object sender, System.EventArgs e)
        {
            bool result;
            if (!txtQuery.Text.ToUpper().Contains("INSERT") && (txtQuery.Text.ToUpper().Contains("SELECT") || txtQuery.Text.ToUpper().Contains("SHOW")))
            {
                result = LaunchQuery(txtQuery.Text);
            }
            else
            {
                result = BD.IDB.NonQuery(txtQuery.Text);
                if (result)
                {
                    MessageBox.Show("Query successfully executed");
                }
            }
            if (!result)
            {
                MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void cmdClose_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void lvResult_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            e.Item = myCache[e.ItemIndex];
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private DrasaNix.LiteGroup group1;
        private DrasaNix.LiteButton cmdClose;
        private DrasaNix.LiteButton cmdAccept;
        private DrasaNix.LiteTextBox txtQuery;
        internal Label Label1;
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQuery));
            this.lvResult = new System.Windows.Forms.ListView();
            this.group1 = new DrasaNix.LiteGroup();
            this.Label1 = new System.Windows.Forms.Label();
            this.txtQuery = new DrasaNix.LiteTextBox();
            this.cmdClose = new DrasaNix.LiteButton();
            this.cmdAccept = new DrasaNix.LiteButton();
            this.group1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvResult
            // 
            resources.ApplyResources(this.lvResult, "lvResult");
            this.lvResult.FullRowSelect = true;
            this.lvResult.GridLines = true;
            this.lvResult.MultiSelect = false;
            this.lvResult.Name = "lvResult";
            this.lvResult.UseCompatibleStateImageBehavior = false;
            this.lvResult.View = System.Windows.Forms.View.Details;
            this.lvResult.VirtualMode = true;
            this.lvResult.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.lvResult_RetrieveVirtualItem);
            // 
            // group1
            // 
            resources.ApplyResources(this.group1, "group1");
            this.group1.BackColor = System.Drawing.Color.Transparent;
            this.group1.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("group1.BackgroundTexture")));
            this.group1.Controls.Add(this.Label1);
            this.group1.Controls.Add(this.txtQuery);
            this.group1.Controls.Add(this.cmdClose);
            this.group1.Controls.Add(this.cmdAccept);
            this.group1.HeaderPosition = DrasaNix.Enums.HeaderPosition.TopCenter;
            this.group1.HeaderSize = 20;
            this.group1.Icon = null;
            this.group1.Name = "group1";
            this.group1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Label1
            // 
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.Name = "Label1";
            // 
            // txtQuery
            // 
            this.txtQuery.AcceptsReturn = true;
            this.txtQuery.AcceptsTab = false;
            resources.ApplyResources(this.txtQuery, "txtQuery");
            this.txtQuery.Corners.BottomLeft = 3;
            this.txtQuery.Corners.BottomRight = 3;
            this.txtQuery.Corners.TopLeft = 3;
            this.txtQuery.Corners.TopRight = 3;
            this.txtQuery.DataType = DrasaNix.TypeAllowed.Any;
            this.txtQuery.DbField = null;
            this.txtQuery.HideWhenDisabled = false;
            this.txtQuery.IsDbNullable = false;
            this.txtQuery.MaxLength = 32767;
            this.txtQuery.MultiLine = true;
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.PasswordChar = '\0';
            this.txtQuery.ReadOnly = false;
            this.txtQuery.ScapeChar = '\'';
            this.txtQuery.ScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            this.txtQuery.Separator = DrasaNix.DecimalCharacter.Dot;
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdClose.BackgroundTexture")));
            this.cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdClose.DropDownVisible = false;
            this.cmdClose.Icon = global::ZallaTec.Properties.Resources.cancel16;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdAccept
            // 
            resources.ApplyResources(this.cmdAccept, "cmdAccept");
            this.cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdAccept.BackgroundTexture")));
            this.cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdAccept.DropDownVisible = false;
            this.cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
            this.cmdAccept.Name = "cmdAccept";
            this.cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
            // 
            // frmQuery
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lvResult);
            this.Controls.Add(this.group1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmQuery";
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
