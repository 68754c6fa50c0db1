/*
 * Keeps one shared column-order window that is shown non-modally inside an MDI parent, keeps its
 * add button disabled and names each column type through a fixed mapping. Open goes through
 * GetInstance, which creates the form on demand and stores it in this class's own static field.
 * Closing the form clears that field, so the next Open builds a fresh window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using XPTable.Events;
using TelneBex;
using TelneBex.Idioma;
using TelneBex.Reports;

namespace ZallaTec.Formularios.Reports
{
    public class frmCroatianColumnOrder : frmColumnOrder
    {
        /// <summary>
        /// Holds the single open instance; CreateInstance sets it and
        /// frmCroatianColumnOrder_FormClosing clears it.
        /// </summary>
        protected static frmCroatianColumnOrder m_instance;
        private System.ComponentModel.IContainer components;

        public frmCroatianColumnOrder()
        {
            // This call is required by the Windows Form Designer.
            this.InitializeComponent();
            // Adding is off from the start, and UpdateTable turns it off again after each refill.
            this.m_cmdAdd.Enabled = false ;
        }

        public new static void Open(Form parent)
        {
            // GetInstance creates the form if needed, so the later m_instance uses are non-null;
            // setting Normal undoes a minimized or maximized state left over from an earlier Show.
            frmCroatianColumnOrder.GetInstance().WindowState = FormWindowState.Normal;
            frmCroatianColumnOrder.m_instance.MdiParent = parent;
            frmCroatianColumnOrder.m_instance.Show();
            // When Open is called on a window that is already open, Activate brings it to the
            // front.
            frmCroatianColumnOrder.m_instance.Activate();
        }

        public new static OrderColView GetInstance()
        {
            frmCroatianColumnOrder.CreateInstance();
            return frmCroatianColumnOrder.m_instance;
        }

        public new static void CreateInstance()
        {
            if (frmCroatianColumnOrder.m_instance == null)
            {
                frmCroatianColumnOrder.m_instance = new frmCroatianColumnOrder();
            }
        }

        /// <summary>
        /// The report's columns are its fixed slots ("3" to "16", of no type until one is picked
        /// for a slot through Edit): the base turns adding on again as it lists them, so adding is
        /// turned off after it, as the constructor has it.
        /// </summary>
        public override void UpdateTable(object sender, UpdateReportColumnListEventArgs args)
        {
            base.UpdateTable(sender, args);
            this.m_cmdAdd.Enabled = false;
        }

        protected override string GetColumnTypeName(ReportColumnType type)
        {
            // None gives an empty string and any type not listed here throws
            // NotImplementedException, so each ReportColumnType value shown in a column needs its
            // own case.
            switch (type)
            {
                case ReportColumnType.Accruals:
                    return ColumnTypeTexts.Acrrual;
                case ReportColumnType.Balance:
                    return ColumnTypeTexts.Balance;
                case ReportColumnType.InitialBalance:
                    return ColumnTypeTexts.InitialBalance;
                case ReportColumnType.Payroll:
                    return ColumnTypeTexts.Payroll;
                case ReportColumnType.StandardHours:
                    return ColumnTypeTexts.StdHours;
                case ReportColumnType.TotalAttendance:
                    return ColumnTypeTexts.TotalPresence;
                case ReportColumnType.Formula:
                    return ColumnTypeTexts.Formula;
                case ReportColumnType.Employee:
                    return ColumnTypeTexts.Employee;
                case ReportColumnType.Workday:
                    return ColumnTypeTexts.Workday;
                case ReportColumnType.None:
                    return string.Empty;
                case ReportColumnType.WeeklyBreak:
                    return ColumnTypeTexts.WeeklyBreak;
                case ReportColumnType.DailyBreak:
                    return ColumnTypeTexts.DailyBreak;
                default:
                    throw new NotImplementedException(Texts.ErrorGettingColumnTypeName
                    );
            }
        }

        private void frmCroatianColumnOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the field makes the next GetInstance build a new form instead of returning
            // the closed one.
            frmCroatianColumnOrder.m_instance = null;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmCroatianColumnOrder));
            SuspendLayout();
            // 
            // m_cmdSortUp
            // 
            resources.ApplyResources(m_cmdSortUp, "m_cmdSortUp");
            m_cmdSortUp.Corners.BottomLeft = 3;
            m_cmdSortUp.Corners.BottomRight = 3;
            m_cmdSortUp.Corners.TopLeft = 3;
            m_cmdSortUp.Corners.TopRight = 3;
            // 
            // m_cmdSortDown
            // 
            resources.ApplyResources(m_cmdSortDown, "m_cmdSortDown");
            // 
            // m_cmdDelete
            // 
            resources.ApplyResources(m_cmdDelete, "m_cmdDelete");
            // 
            // m_cmdAdd
            // 
            resources.ApplyResources(m_cmdAdd, "m_cmdAdd");
            // 
            // m_cmdEdit
            // 
            resources.ApplyResources(m_cmdEdit, "m_cmdEdit");
            // 
            // frmCroatianColumnOrder
            // 
            resources.ApplyResources(this, "$this");
            Name = "frmCroatianColumnOrder";
            FormClosing += new FormClosingEventHandler(frmCroatianColumnOrder_FormClosing);
            ResumeLayout(false);

        }
    }
}
