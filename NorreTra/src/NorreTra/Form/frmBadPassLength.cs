/*
 * Shows a modal message above a table that lists employees by code and name. A single static
 * instance is kept: the first CreateInstance builds it, and later calls reuse it, replacing the
 * message text and adding the new employees as rows. Open then shows that instance as a dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XPTable.Editors;
using XPTable.Models;
using BrabeTro;

namespace NorreTra.Form
{
    public class frmBadPassLength : LiteControls.Forms.FormattedFormTemplate
    {
        public static frmBadPassLength m_instance = null;

        public static void Open(String msg, List<EmployeeData> list)
        {
            CreateInstance(msg, list);

            m_instance.ShowDialog();
        }

        /// <summary>
        /// Reusing the existing form keeps its current rows, because LoadEmployees only appends.
        /// </summary>
        public static void CreateInstance(String msg, List<EmployeeData> list)
        {
            if (m_instance == null)
            {
                m_instance = new frmBadPassLength(msg, list);
            }
            else
            {
                m_instance.LoadMsg(msg);
                m_instance.LoadEmployees(list);
            }
        }

        /// <summary>
        /// Disposes the window and nulls the static slot, so the next call builds a new form with
        /// an empty table.
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance.Dispose();
            m_instance = null;
        }

        public frmBadPassLength(String msg, List<EmployeeData> list)
        {
            InitializeComponent();
            LoadMsg(msg);
            LoadEmployees(list);
        }

        public void LoadMsg(string value)
        {
            label1.Text = value;
        }

        /// <summary>
        /// Each row holds two cells, the employee code and then the name, in the same order as the
        /// userId and UserName columns.
        /// </summary>
        private Row CreateRow(EmployeeData employee)
        {
            return new Row(new Cell[]{new Cell(employee.Code), new Cell(employee.Name)});
        }

        /// <summary>
        /// Rows are appended and never cleared, so a reused instance still shows earlier employees;
        /// a null list adds nothing.
        /// </summary>
        public void LoadEmployees(List<EmployeeData> list)
        {
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    this.m_tmPass.Rows.Add(this.CreateRow((EmployeeData)list[i]));
                }
            }
        }
        #region Designer.

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBadPassLength));
            this.liteTable1 = new DrasaNix.LiteTable();
            this.m_cmPass = new XPTable.Models.ColumnModel();
            this.userId = new XPTable.Models.TextColumn();
            this.UserName = new XPTable.Models.TextColumn();
            this.m_tmPass = new XPTable.Models.TableModel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cmdAccept = new DrasaNix.LiteButton();
            ((System.ComponentModel.ISupportInitialize)(this.liteTable1)).BeginInit();
            this.SuspendLayout();
            // 
            // liteTable1
            // 
            this.liteTable1.ColumnModel = this.m_cmPass;
            this.liteTable1.GridLines = XPTable.Models.GridLines.None;
            resources.ApplyResources(this.liteTable1, "liteTable1");
            this.liteTable1.Name = "liteTable1";
            this.liteTable1.TableModel = this.m_tmPass;
            // 
            // m_cmPass
            // 
            this.m_cmPass.Columns.AddRange(new XPTable.Models.Column[] {
        this.userId,
        this.UserName});
            // 
            // userId
            // 
            this.userId.CanChangeVisibility = false;
            this.userId.DataType = XPTable.Editors.Input.Int;
            this.userId.IsNullable = false;
            this.userId.MaximumWidth = 1024;
            this.userId.MaxLength = 255;
            this.userId.MinimumWidth = 16;
            this.userId.Separator = XPTable.Editors.Character.Period;
            resources.ApplyResources(this.userId, "userId");
            this.userId.Width = 50;
            // 
            // UserName
            // 
            this.UserName.CanChangeVisibility = false;
            this.UserName.DataType = XPTable.Editors.Input.Int;
            this.UserName.IsNullable = false;
            this.UserName.MaximumWidth = 1024;
            this.UserName.MaxLength = 255;
            this.UserName.MinimumWidth = 16;
            this.UserName.Separator = XPTable.Editors.Character.Period;
            resources.ApplyResources(this.UserName, "UserName");
            this.UserName.Width = 110;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_cmdAccept
            // 
            this.m_cmdAccept.Corners.BottomLeft = 3;
            this.m_cmdAccept.Corners.BottomRight = 3;
            this.m_cmdAccept.Corners.TopLeft = 3;
            this.m_cmdAccept.Corners.TopRight = 3;
            this.m_cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAccept.DropDownVisible = false;
            this.m_cmdAccept.Icon = null;
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            this.m_cmdAccept.Name = "m_cmdAccept";
            this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAccept.ToolTipText = null;
            // 
            // frmBadPassLength
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_cmdAccept);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.liteTable1);
            this.Name = "frmBadPassLength";
            ((System.ComponentModel.ISupportInitialize)(this.liteTable1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private DrasaNix.LiteTable liteTable1;
        private System.Windows.Forms.Label label1;
        private DrasaNix.LiteButton m_cmdAccept;
        private XPTable.Models.TableModel m_tmPass;
        private XPTable.Models.TextColumn userId;
        private XPTable.Models.TextColumn UserName;
        private ColumnModel m_cmPass;
    }
}
