/*
 * Lets a user choose which other users may see each saved report. LoadComplete fills three things
 * in order: the report-type tree, the user combo and checkbox table, and the saved reports placed
 * under their type nodes. Selecting a report node reads its visibility rows and ticks those users
 * in the table. The report's owner is always ticked and locked. Accept replaces all visibility
 * rows for that report inside one transaction. The shared flag m_notClick stops the table, tree
 * and select-all handlers from reacting to each other's programmatic check changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using LiteControls.Forms;
using DrasaNix;
using ZallaTec.Idioma;
using TelneBex.Idioma;
using NorreTra.Idioma;

namespace ZallaTec.Formularios.Reports
{
    /// <summary>
    /// Single-instance form reached through GetInstance/Open. Its tree holds report-type nodes at
    /// level 1 and report nodes below them.
    /// </summary>
    public class frmReportVisibility : NakedInputForm
    {
        #region Private Members

        /// <summary>
        /// Root nodes are always ReportTypeNode, because LoadReportTypes adds only that type.
        /// LoadReports depends on this when it casts each root node in its lookup.
        /// </summary>
        private TreeModel m_model;

        /// <summary>
        /// Re-entry guard. While it is true, check changes made by code are ignored by the cell and
        /// select-all handlers. The select-all handler also clears it when it fires during such a
        /// change, so the flag does not stay set.
        /// </summary>
        private bool m_notClick;

        /// <summary>
        /// Cached form returned by GetInstance. ClearInstance resets it, so a later call builds a
        /// new form.
        /// </summary>
        private static frmReportVisibility m_instance;

        #endregion

        #region Embedded Controls

        private System.ComponentModel.IContainer components = null;
        private LiteTable m_lvUsers;
        /// <summary>
        /// Holds one row per user. Its single cell carries the decrypted name as text and the user
        /// id as SelectedKey. Visibility matching, saving and select-all all compare against that
        /// key.
        /// </summary>
        private XPTable.Models.TableModel m_tmUsers;
        private LiteGroup m_gbReportSelection;
        private LiteComboBox m_cmbReportSelection;
        private Label m_lblReportUser;
        private XPTable.Models.TextColumn m_chReportTitle;
        private XPTable.Models.ColumnModel m_cmUsers;
        private XPTable.Models.CheckBoxColumn m_chUserName;
        private TreeViewAdv m_tvChart;
        /// <summary>
        /// Bound to each node's Description property, so type and report nodes show their
        /// Description text.
        /// </summary>
        private Aga.Controls.Tree.NodeControls.NodeTextBox ncDescription;
        private LiteCheckBox m_chkSelectAll;

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates the form lazily and returns the same object until ClearInstance nulls the cache.
        /// </summary>
        public static frmReportVisibility GetInstance()
        {
            if (m_instance is null)
            {
                m_instance = new frmReportVisibility();
            }
            return m_instance;
        }

        /// <summary>
        /// Reuses the cached form when one exists, so a second Open re-shows the same window in
        /// normal state rather than creating another.
        /// </summary>
        public static void Open(Form parent)
        {
            GetInstance().MdiParent = parent;
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.Show();
        }


        /// <summary>
        /// Dropping the reference lets the next GetInstance/Open construct a fresh form instead of
        /// returning a disposed one.
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance = null;
        }

        #endregion

        #region Class Constructor

        public frmReportVisibility()
        {
            // InitializeComponent sets m_tvChart.Model to null, so the tree model must be attached
            // after it runs.
            InitializeComponent();

            m_model = new TreeModel();
            m_tvChart.Model = m_model;

            m_notClick = false;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Fills the combo and the user table from the same query, giving each user the same id key
        /// in both. Combo index 0 is the AnyUser entry added first, so user N sits at combo index
        /// N. If the name cannot be decrypted, the id is shown instead; for example, user 42
        /// appears as "42". Returns false when the reader reports errors.
        /// </summary>
        private bool LoadUsers()
        {
            var dr = BD.IDB.Create();

            m_cmbReportSelection.Clear();
            m_cmbReportSelection.AddItem(NorreTra.Idioma.ReportTexts.AnyUser);

            dr.Query(string.Format("SELECT id, name FROM users WHERE companyId = '{0}' OR root = 1", Template.companyId));
            while (dr.Read())
            {
                var tableRow = new XPTable.Models.Row();

                string name;
                string userId = dr.GetLong("id").ToString();
                try
                {
                    name = Utils.Encryption.Decrypt(dr.GetData("name").ToString());
                }
                catch (Exception)
                {
                    name = dr.GetLong("id").ToString();
                }

                tableRow.Cells.Add(new XPTable.Models.Cell(name, userId));
                m_cmbReportSelection.AddItem(name, userId);

                m_tmUsers.Rows.Add(tableRow);
            }
            dr.CloseReader();

            // GetReportQuery treats index 0 as "any user", so the combo starts on that entry.
            m_cmbReportSelection.SelectedIndex = 0;

            return !dr.HasErrors;
        }

        /// <summary>
        /// Rebuilds the type nodes, then reads every report row. Each report is placed under the
        /// type node whose ReportTypeId equals the row's Tipo text. Rows whose Tipo matches no
        /// loaded type are skipped; for example, a type whose plugin is inactive has no node.
        /// Nothing else is done with report after its fields are set, so its placement relies on
        /// the ReportNode constructor taking typeNode.
        /// </summary>
        private bool LoadReports()
        {
            var dr = BD.IDB.Create();
            ReportTypeNode typeNode;

            LoadReportTypes();

            dr.Query(GetReportQuery());
            while (dr.Read())
            {
                var tableRow = new XPTable.Models.Row();

                typeNode =
                    (ReportTypeNode)m_model.Nodes.FirstOrDefault(node => ((ReportTypeNode)node).ReportTypeId == dr.GetString("Tipo"));

                if (!(typeNode is null))
                {
                    var report = new ReportNode(typeNode);
                    report.Description = dr.GetString("Titulo");
                    report.ReportId = dr.GetLong("IdListado").ToString();
                    report.UserId = dr.GetLong("IdUsuario").ToString();
                }
            }
            dr.CloseReader();

            return !dr.HasErrors;
        }

        /// <summary>
        /// Appends the company id to the table name; for company 7 that is LISTADOS7. Index 0 lists
        /// every report. Any other index limits the list to reports whose IdUsuario equals the
        /// combo's selected key.
        /// </summary>
        private string GetReportQuery()
        {
            string sql;

            if (m_cmbReportSelection.SelectedIndex == 0) // Any user
            {
                sql = "SELECT IdListado, Tipo, Titulo, IdUsuario FROM LISTADOS"
                          + Template.companyId;
            }
            else
            {
                sql = string.Format(
                          "SELECT IdListado, Tipo, Titulo, IdUsuario FROM LISTADOS{0} WHERE IdUsuario = '{1}'",
                          Template.companyId, m_cmbReportSelection.SelectedKey);
            }

            return sql;
        }

        /// <summary>
        /// Expects a report node to be selected; the accept button is only enabled then. It first
        /// deletes every visibility row for the report, then inserts one row per enabled, ticked
        /// user. The owner's row is disabled, so the owner is never stored as a visibility row. The
        /// loop stops at the first failed insert because result is part of its condition. It
        /// commits only if every step succeeded.
        /// </summary>
        private void SaveReportVisibility()
        {
            var dr = BD.IDB.Create();
            bool result;

            var report = (ReportNode)m_tvChart.SelectedNode.Tag;

            result = dr.TransactionDelete(
                "LISTADOS_VISIBILIDAD" + Template.companyId,
                "IdConfiguracion = " + report.ReportId);

            if (result)
            {
                var fields = new[] { "IdConfiguracion", "IdUsuario" };
                // data[1] is overwritten for each ticked user, so the same two-element array is
                // reused for every insert.
                var data = new[] { report.ReportId, string.Empty };

                for (int i = 0; result && i < m_tmUsers.Rows.Count; i++)
                {
                    if (m_tmUsers.Rows[i].Enabled && m_tmUsers[i, 0].Checked)
                    {
                        data[1] = m_tmUsers[i, 0].SelectedKey;
                        result = dr.TransactionSave(
                            "LISTADOS_VISIBILIDAD"
                                + Template.companyId,
                            fields,
                            data,
                            false);
                    }
                }
            }

            if (result)
            {
                result = dr.CommitTransaction();
            }

            if (result)
            {
                MessageBox.Show(
                    MessageBoxText.ProcessOK,
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            else
            {
                // Reached when the delete, any insert, or the commit fails. The error is shown to
                // the user after the rollback.
                dr.RollbackTransaction();
                MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Ticks every table row whose key equals userId. It returns true if at least one row
        /// matched, and false when the id belongs to no listed user.
        /// </summary>
        private bool SelectUser(string userId)
        {
            bool result = false;

            foreach (XPTable.Models.Row tableRow in m_tmUsers.Rows)
            {
                if (tableRow.Cells[0].SelectedKey == userId)
                {
                    tableRow.Cells[0].Checked = true;
                    result = true;
                }
            }

            return result;
        }

        #endregion

        #region Private Methods That Populate The Report Tree View

        /// <summary>
        /// Clears the tree and rebuilds the type nodes. Each loader appends to one list, which is
        /// sorted by the displayed Description text before the nodes are added. As a result, tree
        /// order follows the language text, not the type ids.
        /// </summary>
        private void LoadReportTypes()
        {
            var nodes = new List<ReportTypeNode>();

            m_model.Nodes.Clear();

            LoadMasterReports(nodes);
            LoadPunchReports(nodes);
            LoadTimePayrollReports(nodes);
            LoadLogReports(nodes);
            LoadExtractorWarningReports(nodes);
            LoadTimeCheckReports(nodes);
            LoadTimeCheckLawReports(nodes);

            nodes.Sort((x, y) => string.Compare(x.Description, y.Description));

            for (int i = 0; i < nodes.Count; ++i)
            {
                m_model.Nodes.Add(nodes[i]);
            }
        }

        /// <summary>
        /// Each id is zero-padded to two characters: 0 becomes "00", 1 becomes "01", 28 stays "28".
        /// This lets them compare as text with the Tipo column in LoadReports.
        /// </summary>
        private void LoadMasterReports(List<ReportTypeNode> nodes)
        {
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 0.ToString().PadLeft(2, '0'),
                        Description = Reporte.EmployeeReport
                    });
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 28.ToString().PadLeft(2, '0'),
                        Description = Reporte.EmployeeAccessReport
                    });
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 19.ToString().PadLeft(2, '0'),
                        Description = Reporte.EmployeeNotesReport
                    });
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 1.ToString().PadLeft(2, '0'),
                        Description = Reporte.StandardHoursReport
                    });
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 2.ToString().PadLeft(2, '0'),
                        Description = Reporte.WorkdayReport
                    });
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 3.ToString().PadLeft(2, '0'),
                        Description = Reporte.CalendarReport
                    });
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 4.ToString().PadLeft(2, '0'),
                        Description = Reporte.IncidentReport
                    });
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 5.ToString().PadLeft(2, '0'),
                        Description = Reporte.CalendarIncidentsReport
                    });
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 6.ToString().PadLeft(2, '0'),
                        Description = Reporte.PayrollReport
                    });
        }

        private void LoadPunchReports(List<ReportTypeNode> nodes)
        {
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 12.ToString().PadLeft(2, '0'),
                        Description = Reporte.GeneralLogReport
                    });
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 13.ToString().PadLeft(2, '0'),
                        Description = Reporte.AbsenteeismReport
                    });
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 14.ToString().PadLeft(2, '0'),
                        Description = Reporte.AccessReport
                    });
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 15.ToString().PadLeft(2, '0'),
                        Description = Reporte.PunchesReport
                    });
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 32.ToString().PadLeft(2, '0'),
                        Description = Reporte.PresenceReport
                    });
        }

        private void LoadTimePayrollReports(List<ReportTypeNode> nodes)
        {
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 9.ToString().PadLeft(2, '0'),
                        Description = Reporte.EventsAndPayrollReport
                    });
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 10.ToString().PadLeft(2, '0'),
                        Description = Reporte.AccrualReport
                    });
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 20.ToString().PadLeft(2, '0'),
                        Description = Reporte.ExpectedWorkdayReport
                    });
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 23.ToString().PadLeft(2, '0'),
                        Description = Reporte.AccrualBalanceReport
                    });
        }

        private void LoadLogReports(List<ReportTypeNode> nodes)
        {
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 11.ToString().PadLeft(2, '0'),
                        Description = Reporte.LogPunchesChanged
                    });
        }

        private void LoadExtractorWarningReports(List<ReportTypeNode> nodes)
        {
            nodes.Add(
                new ReportTypeNode()
                    {
                        ReportTypeId = 16.ToString().PadLeft(2, '0'),
                        Description = Reporte.ExtractorWarning
                    });
        }

        /// <summary>
        /// The node is added only when the plugin is active. Its description is a fixed string
        /// rather than a resource text.
        /// </summary>
        private void LoadTimeCheckReports(List<ReportTypeNode> nodes)
        {
            if (NorreTra.Plugins.Plugin.CroatianReport.Activated)
            {
                nodes.Add(
                    new ReportTypeNode()
                    {
                        ReportTypeId = 25.ToString().PadLeft(2, '0'),
                        Description = "Izvještaj evidencije radnog vremena"
                    });
            }
        }

        /// <summary>
        /// Both type nodes depend on the same plugin flag and use fixed description strings.
        /// </summary>
        private void LoadTimeCheckLawReports(List<ReportTypeNode> nodes)
        {
            if (NorreTra.Plugins.Plugin.CroatianLawReport.Activated)
            {
                nodes.Add(
                    new ReportTypeNode()
                    {
                        ReportTypeId = 30.ToString().PadLeft(2, '0'),
                        Description = "Izvještaj evidencije prema zakonu"
                    });
                nodes.Add(
                    new ReportTypeNode()
                    {
                        ReportTypeId = 31.ToString().PadLeft(2, '0'),
                        Description = "Izvještaj evidencije prema zakonu 2"
                    });
            }
        }

        #endregion Private Methods That Populate The Report Tree View

        #region Overridden Methods

        /// <summary>
        /// Saves the visibility for the currently selected report without closing the form.
        /// </summary>
        public override void AcceptMethod()
        {
            SaveReportVisibility();
        }

        public override void CancelMethod()
        {
            Close();
        }

        #endregion

        #region Embedded Controls Events

        /// <summary>
        /// Reports are loaded only after users load, because GetReportQuery reads the combo that
        /// LoadUsers fills. One failure message covers both steps.
        /// </summary>
        private void frmReportVisibility_LoadComplete(object sender, EventArgs e)
        {
            LoadReportTypes();
            var result = LoadUsers();

            if (result)
            {
                result = LoadReports();
            }

            if (!result)
            {
                MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reloads the tree for the newly chosen user filter. LoadReports rebuilds the type nodes
        /// itself as well.
        /// </summary>
        private void m_cmbReportSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadReportTypes();
            if (!LoadReports())
            {
                MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// Only report nodes (level above 1) enable the user table, accept button and select-all
        /// box. Type nodes and an empty selection disable them and return early. For a report,
        /// every row is reset: the owner's row is locked and ticked, all others are unlocked and
        /// unticked. Then the stored visibility users are ticked. For example, with users A
        /// (owner), B and C and one stored row for B, C stays unticked and select-all ends up
        /// cleared.
        /// </summary>
        private void m_tvChart_SelectionChanged(object sender, EventArgs e)
        {
            bool allSelected = true;

            m_lvUsers.Enabled = m_tvChart.SelectedNodes.Count > 0 && m_tvChart.SelectedNodes[0].Level > 1;
            m_cmdAccept.Enabled = m_lvUsers.Enabled;
            m_chkSelectAll.Enabled = m_lvUsers.Enabled;

            if (m_tvChart.SelectedNodes.Count == 0 || m_tvChart.SelectedNodes[0].Level == 1)
            {
                return;
            }

            var node = (ReportNode)m_tvChart.SelectedNode.Tag;

            // Suppresses the cell and select-all handlers while this method changes checks itself.
            m_notClick = true;
            foreach (XPTable.Models.Row tableRow in m_tmUsers.Rows)
            {
                if (tableRow.Cells[0].SelectedKey == node.UserId)
                {
                    tableRow.Enabled = false;
                    tableRow.Cells[0].Checked = true;
                }
                else
                {
                    tableRow.Enabled = true;
                    tableRow.Cells[0].Checked = false;
                }
            }

            var sql = string.Format(
                "SELECT IdUsuario FROM LISTADOS_VISIBILIDAD{0} WHERE IdConfiguracion = {1}",
                Template.companyId,
                node.ReportId);

            var dr = BD.IDB.Create();
            dr.Query(sql);
            while (dr.Read())
            {
                // A stored user who is not in the table makes select-all false even if every
                // listed row ends up ticked.
                var result = SelectUser(dr.GetLong("IdUsuario").ToString());
                if (!result)
                {
                    allSelected = false;
                }
            }
            dr.CloseReader();

            foreach (XPTable.Models.Row tableRow in m_tmUsers.Rows)
            {
                if (!tableRow.Cells[0].Checked)
                {
                    allSelected = false;
                }
            }

            m_chkSelectAll.Checked = allSelected;
            m_notClick = false;

            if (dr.HasErrors)
            {
                MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Skips changes made by code, clearing the guard as it does so. For a user click, it ticks
        /// or unticks every non-owner row to match the box and keeps the owner row locked and
        /// ticked. SelectedNode is only non-null here because the box is enabled only for report
        /// nodes.
        /// </summary>
        private void m_chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (m_notClick)
            {
                m_notClick = false;
                return;
            }

            var node = (ReportNode)m_tvChart.SelectedNode.Tag;
            m_notClick = true;
            foreach (XPTable.Models.Row tableRow in m_tmUsers.Rows)
            {
                if (tableRow.Cells[0].SelectedKey == node.UserId)
                {
                    tableRow.Enabled = false;
                    tableRow.Cells[0].Checked = true;
                }
                else
                {
                    tableRow.Cells[0].Checked = m_chkSelectAll.Checked;
                }
            }
            m_notClick = false;
        }

        /// <summary>
        /// Runs only for user clicks. Unticking any row clears select-all. Ticking a row rechecks
        /// every non-owner row and sets select-all only when none is unticked, re-locking the owner
        /// row along the way.
        /// </summary>
        private void m_lvUsers_CellCheckChanged(object sender, XPTable.Events.CellCheckBoxEventArgs e)
        {
            bool allSelected = true;
            var node = (ReportNode)m_tvChart.SelectedNode.Tag;

            if (!m_notClick)
            {
                m_notClick = true;
                if (!e.Cell.Checked)
                {
                    m_chkSelectAll.Checked = false;
                }
                else
                {
                    foreach (XPTable.Models.Row tableRow in m_tmUsers.Rows)
                    {
                        if (tableRow.Cells[0].SelectedKey == node.UserId)
                        {
                            tableRow.Enabled = false;
                            tableRow.Cells[0].Checked = true;
                        }
                        else if (!tableRow.Cells[0].Checked)
                        {
                            allSelected = false;
                        }
                    }
                    m_chkSelectAll.Checked = allSelected;
                }
                m_notClick = false;
            }
        }

        #region Visual Editor Generated Code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container before the base form releases its own
            // resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportVisibility));
            Aga.Controls.Tree.TreeColumn treeColumn1 = new Aga.Controls.Tree.TreeColumn();
            m_chReportTitle = new XPTable.Models.TextColumn();
            m_lvUsers = new LiteTable();
            m_cmUsers = new XPTable.Models.ColumnModel();
            m_chUserName = new XPTable.Models.CheckBoxColumn();
            m_tmUsers = new XPTable.Models.TableModel();
            m_gbReportSelection = new LiteGroup();
            m_cmbReportSelection = new LiteComboBox();
            m_lblReportUser = new Label();
            m_tvChart = new TreeViewAdv();
            ncDescription = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            m_chkSelectAll = new DrasaNix.LiteCheckBox();
            ((System.ComponentModel.ISupportInitialize)(m_lvUsers)).BeginInit();
            m_gbReportSelection.SuspendLayout();
            SuspendLayout();
            // 
            // m_cmdCancel
            // 
            m_cmdCancel.Corners.BottomLeft = 3;
            m_cmdCancel.Corners.BottomRight = 3;
            m_cmdCancel.Corners.TopLeft = 3;
            m_cmdCancel.Corners.TopRight = 3;
            m_cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
            resources.ApplyResources(m_cmdCancel, "m_cmdCancel");
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(m_cmdAccept, "m_cmdAccept");
            // 
            // m_chReportTitle
            // 
            m_chReportTitle.CanChangeVisibility = false;
            m_chReportTitle.DataType = XPTable.Editors.Input.Text;
            m_chReportTitle.IsNullable = false;
            m_chReportTitle.MaximumWidth = 380;
            m_chReportTitle.MaxLength = 255;
            m_chReportTitle.MinimumWidth = 200;
            m_chReportTitle.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(m_chReportTitle, "m_chReportTitle");
            m_chReportTitle.Width = 350;
            // 
            // m_lvUsers
            // 
            m_lvUsers.AlternatingRowColor = Color.LightGray;
            resources.ApplyResources(m_lvUsers, "m_lvUsers");
            m_lvUsers.BorderStyle = BorderStyle.None;
            m_lvUsers.ColumnModel = m_cmUsers;
            m_lvUsers.FullRowSelect = true;
            m_lvUsers.HScroll = false;
            m_lvUsers.Name = "m_lvUsers";
            m_lvUsers.SelectionBackColor = Color.FromArgb(121, 188, 40);
            m_lvUsers.TableModel = m_tmUsers;
            m_lvUsers.UnfocusedSelectionBackColor = Color.FromArgb(121, 188, 40);
            m_lvUsers.VScroll = true;
            m_lvUsers.CellCheckChanged += (m_lvUsers_CellCheckChanged);
            // 
            // m_cmUsers
            // 
            m_cmUsers.Columns.AddRange(new XPTable.Models.Column[] {
            m_chUserName});
            m_cmUsers.HeaderHeight = 28;
            // 
            // m_chUserName
            // 
            m_chUserName.CanChangeVisibility = false;
            m_chUserName.MaximumWidth = 330;
            m_chUserName.MinimumWidth = 200;
            resources.ApplyResources(m_chUserName, "m_chUserName");
            m_chUserName.Width = 330;
            // 
            // m_tmUsers
            // 
            m_tmUsers.RowHeight = 25;
            // 
            // m_gbReportSelection
            // 
            resources.ApplyResources(m_gbReportSelection, "m_gbReportSelection");
            m_gbReportSelection.BackColor = Color.Transparent;
            m_gbReportSelection.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            m_gbReportSelection.Controls.Add(m_cmbReportSelection);
            m_gbReportSelection.Controls.Add(m_lblReportUser);
            m_gbReportSelection.Controls.Add(m_tvChart);
            m_gbReportSelection.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
            m_gbReportSelection.HeaderSize = 20;
            m_gbReportSelection.Icon = null;
            m_gbReportSelection.InvalidateStyles = false;
            m_gbReportSelection.Name = "m_gbReportSelection";
            m_gbReportSelection.StyleDisabled.Body.Angle = 90;
            m_gbReportSelection.StyleDisabled.Body.Color1 = Color.FromArgb(245, 245, 245);
            m_gbReportSelection.StyleDisabled.Body.Color2 = Color.White;
            m_gbReportSelection.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Plain;
            m_gbReportSelection.StyleDisabled.BorderColor = Color.Black;
            m_gbReportSelection.StyleDisabled.BorderWidth = 0;
            m_gbReportSelection.StyleDisabled.Header.Angle = 90;
            m_gbReportSelection.StyleDisabled.Header.Color1 = Color.FromArgb(180, 180, 180);
            m_gbReportSelection.StyleDisabled.Header.Color2 = Color.White;
            m_gbReportSelection.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Plain;
            m_gbReportSelection.StyleDisabled.ShowSeparator = false;
            m_gbReportSelection.StyleDisabled.TextColor = Color.FromArgb(120, 120, 120);
            m_gbReportSelection.StyleNormal.Body.Angle = 90;
            m_gbReportSelection.StyleNormal.Body.Color1 = Color.White;
            m_gbReportSelection.StyleNormal.Body.Color2 = Color.White;
            m_gbReportSelection.StyleNormal.Body.Style = DrasaNix.GradientStyle.Plain;
            m_gbReportSelection.StyleNormal.BorderColor = Color.Black;
            m_gbReportSelection.StyleNormal.BorderWidth = 0;
            m_gbReportSelection.StyleNormal.Header.Angle = 90;
            m_gbReportSelection.StyleNormal.Header.Color1 = Color.FromArgb(100, 100, 100);
            m_gbReportSelection.StyleNormal.Header.Color2 = Color.White;
            m_gbReportSelection.StyleNormal.Header.Style = DrasaNix.GradientStyle.Plain;
            m_gbReportSelection.StyleNormal.ShowSeparator = false;
            m_gbReportSelection.StyleNormal.TextColor = Color.White;
            m_gbReportSelection.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_cmbReportSelection
            // 
            resources.ApplyResources(m_cmbReportSelection, "m_cmbReportSelection");
            m_cmbReportSelection.DbField = null;
            m_cmbReportSelection.DroppedDown = false;
            m_cmbReportSelection.InvalidateStyles = false;
            m_cmbReportSelection.IsDbNullable = false;
            m_cmbReportSelection.MaxDropDownItems = 8;
            m_cmbReportSelection.Name = "m_cmbReportSelection";
            m_cmbReportSelection.SelectedIndex = -1;
            m_cmbReportSelection.SelectedItem = null;
            m_cmbReportSelection.StyleDisabled = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbReportSelection.StyleDisabled");
            m_cmbReportSelection.StyleError = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbReportSelection.StyleError");
            m_cmbReportSelection.StyleFocused = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbReportSelection.StyleFocused");
            m_cmbReportSelection.StyleNormal = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbReportSelection.StyleNormal");
            m_cmbReportSelection.SelectedIndexChanged += (m_cmbReportSelection_SelectedIndexChanged);
            // 
            // m_lblReportUser
            // 
            resources.ApplyResources(m_lblReportUser, "m_lblReportUser");
            m_lblReportUser.Name = "m_lblReportUser";
            // 
            // m_tvChart
            // 
            resources.ApplyResources(m_tvChart, "m_tvChart");
            m_tvChart.BackColor = Color.White;
            resources.ApplyResources(treeColumn1, "treeColumn1");
            m_tvChart.Columns.Add(treeColumn1);
            m_tvChart.Cursor = Cursors.Default;
            m_tvChart.DragDropMarkColor = Color.Black;
            m_tvChart.ForeColor = Color.Red;
            m_tvChart.FullRowSelect = true;
            m_tvChart.HeaderGradientEnding = Color.White;
            m_tvChart.HeaderGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            m_tvChart.HeaderGradientStart = Color.FromArgb(195, 190, 185);
            m_tvChart.LineColor = SystemColors.ControlDark;
            m_tvChart.Model = null;
            m_tvChart.Name = "m_tvChart";
            m_tvChart.NodeControls.Add(ncDescription);
            m_tvChart.SelectedNode = null;
            m_tvChart.UseColumns = true;
            m_tvChart.SelectionChanged += (m_tvChart_SelectionChanged);
            // 
            // ncDescription
            // 
            ncDescription.DataPropertyName = "Description";
            // 
            // m_chkSelectAll
            // 
            resources.ApplyResources(m_chkSelectAll, "m_chkSelectAll");
            m_chkSelectAll.BackColor = Color.Transparent;
            m_chkSelectAll.DbField = null;
            m_chkSelectAll.Error = false;
            m_chkSelectAll.Name = "m_chkSelectAll";
            m_chkSelectAll.UseVisualStyleBackColor = false;
            m_chkSelectAll.CheckedChanged += (m_chkSelectAll_CheckedChanged);
            // 
            // frmReportVisibility
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_gbReportSelection);
            Controls.Add(m_chkSelectAll);
            Controls.Add(m_lvUsers);
            Name = "frmReportVisibility";
            LoadComplete += (frmReportVisibility_LoadComplete);
            Controls.SetChildIndex(m_lvUsers, 0);
            Controls.SetChildIndex(m_chkSelectAll, 0);
            Controls.SetChildIndex(m_gbReportSelection, 0);
            Controls.SetChildIndex(m_cmdAccept, 0);
            Controls.SetChildIndex(m_cmdCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(m_lvUsers)).EndInit();
            m_gbReportSelection.ResumeLayout(false);
            m_gbReportSelection.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

    }
}
