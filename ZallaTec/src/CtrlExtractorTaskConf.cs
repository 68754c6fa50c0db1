/*
 * Shows a list of tasks as rows of a single checkbox column and tracks which ones the user has
 * checked. Assigning Tasks appends one row per task and keeps the task object in the cell's Tag,
 * so later lookups can map a row back to its task. Assigning SelectedTasks checks the matching
 * rows, so Tasks must be assigned first or nothing is found. Every checkbox change raises
 * CellCheckChanged, whose handler adds or removes the task in m_selectedTasks; the SelectedTasks
 * getter returns a copy of that list.
 */
namespace ZallaTec
{
    #region Using directives

    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Utils;
    using XPTable.Events;
    using XPTable.Models;

    #endregion

    public class CtrlExtractorTaskConf : UserControl
    {
        #region Private members

        /// <summary>
        /// Holds the array last assigned to Tasks; the table rows are appended from it, never
        /// rebuilt from it.
        /// </summary>
        private ExtractorServiceTask[] m_tasks;
        /// <summary>
        /// Kept in step with the checkboxes only by m_table_CellCheckChanged, so a task counts as
        /// selected only after its cell's check change has been handled.
        /// </summary>
        private List<ExtractorServiceTask> m_selectedTasks;
        private System.ComponentModel.IContainer components;
        private DrasaNix.LiteTable m_table;
        private XPTable.Models.TableModel m_tm;
        private XPTable.Models.ColumnModel m_cm;
        private CheckBoxColumn checkBoxColumn1;
        private Label m_lbl;

        #endregion

        #region Constructor

        public CtrlExtractorTaskConf()
        {
            InitializeComponent();

            this.m_selectedTasks = new List<ExtractorServiceTask>();
        }
        #endregion

        #region Public Methods

        public ExtractorServiceTask[] Tasks
        {
            get
            {
                return this.m_tasks;
            }
            set
            {
                // Existing rows are not cleared, so assigning twice lists the tasks of both
                // arrays; a null value is stored and adds no rows.
                m_tasks = value;

                if (m_tasks != null)
                {
                    foreach (ExtractorServiceTask t in m_tasks)
                    {
                        Cell cell = new Cell(ExtractorServiceConf.ExtractorTaskToString(t), false);
                        // The Tag is the only link from a row back to its task, used by
                        // FindTaskRow and m_table_CellCheckChanged.
                        cell.Tag = t;
                        m_table.TableModel.Rows.Add(new Row(new Cell[] {
                            cell}));
                    }
                }
            }
        }

        /// <summary>
        /// Sets those checkboxes which are associated to any member of the list in "value" parameter.
        /// </summary>
        public ExtractorServiceTask[] SelectedTasks
        {
            get
            {
                return this.m_selectedTasks.ToArray();
            }
            set
            {

                // Only sets checks: rows already checked but absent from value stay checked, and
                // tasks with no row are skipped inside SetCellChecked.
                if (value != null)
                {
                    foreach (ExtractorServiceTask t in value)
                    {
                        SetCellChecked(t, true);
                    }
                }
            }
        }
        #endregion

        #region Private Methods

        private void SetCellChecked(ExtractorServiceTask t, bool bChecked)
        {
            int row = FindTaskRow(t);
            if (row < 0)
            {
                return;
            }
            this.m_table.TableModel[row, 0].Checked = bChecked;

        }

        private int FindTaskRow(ExtractorServiceTask t)
        {
            // Linear scan comparing each row's column-0 Tag with ==; the first match wins and -1
            // means no row holds the task.
            int item = -1;

            for (int i = 0; i < this.m_table.RowCount; i++)
            {
                if ((ExtractorServiceTask)this.m_table.TableModel[i, 0].Tag == t)
                {
                    item = i;
                    break;
                }
            }
            return item;
        }

        /// <summary>
        /// Applies the same state to column 0 of every row in the table.
        /// </summary>
        private void SwitchBoxes(bool bChecked)
        {
            for (int _iterator = 0; _iterator < this.m_table.RowCount; _iterator++)
            {
                this.m_table.TableModel[_iterator, 0].Checked = bChecked;
            }
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlExtractorTaskConf));
            this.m_table = new DrasaNix.LiteTable();
            this.m_cm = new XPTable.Models.ColumnModel();
            this.checkBoxColumn1 = new XPTable.Models.CheckBoxColumn();
            this.m_tm = new XPTable.Models.TableModel();
            this.m_lbl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).BeginInit();
            this.SuspendLayout();
            // 
            // m_table
            // 
            resources.ApplyResources(this.m_table, "m_table");
            this.m_table.ColumnModel = this.m_cm;
            this.m_table.GridLines = XPTable.Models.GridLines.None;
            this.m_table.HeaderFont = new System.Drawing.Font("Verdana", 8.25F);
            this.m_table.HScroll = false;
            this.m_table.Name = "m_table";
            this.m_table.TableModel = this.m_tm;
            this.m_table.VScroll = true;
            this.m_table.CellCheckChanged += new XPTable.Events.CellCheckBoxEventHandler(this.m_table_CellCheckChanged);
            // 
            // m_cm
            // 
            this.m_cm.Columns.AddRange(new XPTable.Models.Column[] {
            this.checkBoxColumn1});
            this.m_cm.HeaderHeight = 28;
            // 
            // checkBoxColumn1
            // 
            this.checkBoxColumn1.CanChangeVisibility = false;
            this.checkBoxColumn1.Editable = false;
            this.checkBoxColumn1.MaximumWidth = 366;
            this.checkBoxColumn1.MinimumWidth = 16;
            resources.ApplyResources(this.checkBoxColumn1, "checkBoxColumn1");
            this.checkBoxColumn1.Width = 366;
            // 
            // m_tm
            // 
            this.m_tm.RowHeight = 25;
            // 
            // m_lbl
            // 
            resources.ApplyResources(this.m_lbl, "m_lbl");
            this.m_lbl.Name = "m_lbl";
            // 
            // CtrlExtractorTaskConf
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_lbl);
            this.Controls.Add(this.m_table);
            this.Name = "CtrlExtractorTaskConf";
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void m_chckAll_CheckedChanged(object sender, System.EventArgs e)
        {
            SwitchBoxes((sender as System.Windows.Forms.CheckBox).Checked);
        }

        private void m_table_CellCheckChanged(object sender, CellCheckBoxEventArgs e)
        {
            // Checking adds the cell's task; unchecking removes the first equal entry, and does
            // nothing if the task is not in the list.
            if (e.Cell.Checked)
            {
                m_selectedTasks.Add((ExtractorServiceTask)e.Cell.Tag);
            }
            else
            {
                m_selectedTasks.Remove((ExtractorServiceTask)e.Cell.Tag);
            }
        }   
        #endregion
    }
}
