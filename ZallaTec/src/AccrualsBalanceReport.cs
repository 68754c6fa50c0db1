/*
 * Runs a selection panel for the accruals balance report. It collects an employee range, centre,
 * department, period type, year, week or month range and an excess-only flag, and stores them as
 * named string settings on a report object. ClearScreen starts a new report with defaults and
 * privilege locks. LoadReport replays each stored setting through FillDataInView, and AddSettings
 * writes the same keys back before Save persists them. The year handler rebuilds both week lists,
 * and the period and from-employee handlers enable or disable dependent combos, so all selection
 * assumes the Set methods have already filled the combos.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DrasaNix;

using Stimulsoft.Report.Components;
using NorreTra;
using NorreTra.Reports;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using TelneBex;
using TelneBex.Reports;
using TelneBex.Forms;

namespace ZallaTec
{
    /// <summary>
    /// Works on the report object, report manager, combo manager and column flags inherited from
    /// ReportSelectionControl. Its only own state is the designer controls.
    /// </summary>
    public class AccrualsBalanceReport : ReportSelectionControl
    {
        #region Class Variables

        /// <summary>
        /// Composite format with two placeholders joined by a semicolon, so formatting it with "7"
        /// and "2024" yields "7;2024".
        /// </summary>
        private const string user_dateKey = "{0};{1}";

        /// <summary>
        /// ColumnNames fills indices 0 to 2 with the fixed date, time and notes headings, so 3 is
        /// the first index after them.
        /// </summary>
        private const int firstCustomColumn = 3;

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean the resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this null check stops Dispose from
            // calling through a null container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds every input on the panel, so disabling or restyling it affects all of them
        /// together.
        /// </summary>
        private LiteGroup m_group;
        internal LiteComboBox m_cmbCenter;
        internal Label m_lblCenter;
        internal LiteComboBox m_cmbDepartment;
        internal Label m_lblDepartment;
        private LiteTextBox m_txtTitle;
        private Label m_lblTitle;

        internal Label m_lblWeekTo;
        internal Label m_lblPeriod;
        internal Label m_lblWeekFrom;
        private LiteButton m_searchEmpTo;
        private LiteButton m_searchEmpFrom;
        /// <summary>
        /// Upper bound of the employee range, stored as "Hasta". It is enabled only while the from
        /// combo is not on its "All" entry.
        /// </summary>
        internal LiteComboBox m_cmbEmpTo;
        private Label m_lblEmpTo;
        /// <summary>
        /// Lower bound of the employee range, stored as "Desde". Its index-0 "All" entry means no
        /// range at all.
        /// </summary>
        internal LiteComboBox m_cmbEmpFrom;
        private Label m_lblEmpFrom;
        /// <summary>
        /// Chooses which of the week or month pairs is active, through
        /// m_cmbPeriod_SelectedIndexChanged.
        /// </summary>
        internal LiteComboBox m_cmbPeriod;
        /// <summary>
        /// Every change of year rebuilds both week combos, so the week choices depend on the
        /// selected year.
        /// </summary>
        internal LiteComboBox m_cmbYear;
        internal Label m_lblYear;
        internal LiteComboBox m_cmbMonthTo;
        internal LiteComboBox m_cmbMonthFrom;
        internal Label m_lblMonthFrom;
        internal Label m_lblMonthTo;
        internal LiteComboBox m_cmbWeekTo;
        internal LiteComboBox m_cmbWeekFrom;
        /// <summary>
        /// Stored as "SoloExcesos" in text form and read back into a bool on load.
        /// </summary>
        private LiteCheckBox m_chkExcess;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccrualsBalanceReport));
            this.m_group = new DrasaNix.LiteGroup();
            this.m_chkExcess = new LiteCheckBox();
            this.m_cmbYear = new LiteComboBox();
            this.m_lblYear = new System.Windows.Forms.Label();
            this.m_cmbMonthTo = new LiteComboBox();
            this.m_cmbMonthFrom = new LiteComboBox();
            this.m_lblMonthFrom = new System.Windows.Forms.Label();
            this.m_lblMonthTo = new System.Windows.Forms.Label();
            this.m_cmbWeekTo = new LiteComboBox();
            this.m_cmbWeekFrom = new LiteComboBox();
            this.m_cmbPeriod = new LiteComboBox();
            this.m_searchEmpTo = new DrasaNix.LiteButton();
            this.m_searchEmpFrom = new DrasaNix.LiteButton();
            this.m_cmbEmpTo = new LiteComboBox();
            this.m_lblEmpTo = new System.Windows.Forms.Label();
            this.m_cmbEmpFrom = new LiteComboBox();
            this.m_lblEmpFrom = new System.Windows.Forms.Label();
            this.m_lblWeekFrom = new System.Windows.Forms.Label();
            this.m_lblPeriod = new System.Windows.Forms.Label();
            this.m_lblWeekTo = new System.Windows.Forms.Label();
            this.m_cmbCenter = new LiteComboBox();
            this.m_lblCenter = new System.Windows.Forms.Label();
            this.m_cmbDepartment = new LiteComboBox();
            this.m_lblDepartment = new System.Windows.Forms.Label();
            this.m_txtTitle = new LiteTextBox();
            this.m_lblTitle = new System.Windows.Forms.Label();
            this.m_group.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_group
            // 
            resources.ApplyResources(this.m_group, "m_group");
            this.m_group.BackColor = System.Drawing.Color.Transparent;
            this.m_group.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_group.Controls.Add(this.m_chkExcess);
            this.m_group.Controls.Add(this.m_cmbYear);
            this.m_group.Controls.Add(this.m_lblYear);
            this.m_group.Controls.Add(this.m_cmbMonthTo);
            this.m_group.Controls.Add(this.m_cmbMonthFrom);
            this.m_group.Controls.Add(this.m_lblMonthFrom);
            this.m_group.Controls.Add(this.m_lblMonthTo);
            this.m_group.Controls.Add(this.m_cmbWeekTo);
            this.m_group.Controls.Add(this.m_cmbWeekFrom);
            this.m_group.Controls.Add(this.m_cmbPeriod);
            this.m_group.Controls.Add(this.m_searchEmpTo);
            this.m_group.Controls.Add(this.m_searchEmpFrom);
            this.m_group.Controls.Add(this.m_cmbEmpTo);
            this.m_group.Controls.Add(this.m_lblEmpTo);
            this.m_group.Controls.Add(this.m_cmbEmpFrom);
            this.m_group.Controls.Add(this.m_lblEmpFrom);
            this.m_group.Controls.Add(this.m_lblWeekFrom);
            this.m_group.Controls.Add(this.m_lblPeriod);
            this.m_group.Controls.Add(this.m_lblWeekTo);
            this.m_group.Controls.Add(this.m_cmbCenter);
            this.m_group.Controls.Add(this.m_lblCenter);
            this.m_group.Controls.Add(this.m_cmbDepartment);
            this.m_group.Controls.Add(this.m_lblDepartment);
            this.m_group.Controls.Add(this.m_txtTitle);
            this.m_group.Controls.Add(this.m_lblTitle);
            this.m_group.Corners.BottomLeft = 3;
            this.m_group.Corners.BottomRight = 3;
            this.m_group.Corners.TopLeft = 3;
            this.m_group.Corners.TopRight = 3;
            this.m_group.ForeColor = System.Drawing.Color.Black;
            this.m_group.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_group.HeaderSize = 16;
            this.m_group.Icon = null;
            this.m_group.InvalidateStyles = false;
            this.m_group.Name = "m_group";
            this.m_group.StyleDisabled.Body.Angle = 90;
            this.m_group.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_group.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Body.Style = DrasaNix.GradientStyle.LeftRight;
            this.m_group.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_group.StyleDisabled.BorderWidth = 1;
            this.m_group.StyleDisabled.Header.Angle = 90;
            this.m_group.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
            this.m_group.StyleDisabled.ShowSeparator = true;
            this.m_group.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_group.StyleNormal.Body.Angle = 90;
            this.m_group.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_group.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.m_group.StyleNormal.Body.Style = DrasaNix.GradientStyle.LeftRight;
            this.m_group.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.m_group.StyleNormal.BorderWidth = 1;
            this.m_group.StyleNormal.Header.Angle = 90;
            this.m_group.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.m_group.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
            this.m_group.StyleNormal.ShowSeparator = true;
            this.m_group.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.m_group.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_chkExcess
            // 
            resources.ApplyResources(this.m_chkExcess, "m_chkExcess");
            this.m_chkExcess.DbField = null;
            this.m_chkExcess.Error = false;
            this.m_chkExcess.Name = "m_chkExcess";
            this.m_chkExcess.UseVisualStyleBackColor = true;
            // 
            // m_cmbYear
            // 
            resources.ApplyResources(this.m_cmbYear, "m_cmbYear");
            this.m_cmbYear.Corners.BottomLeft = 3;
            this.m_cmbYear.Corners.BottomRight = 3;
            this.m_cmbYear.Corners.TopLeft = 3;
            this.m_cmbYear.Corners.TopRight = 3;
            this.m_cmbYear.DbField = null;
            this.m_cmbYear.DroppedDown = false;
            this.m_cmbYear.InvalidateStyles = false;
            this.m_cmbYear.IsDbNullable = false;
            this.m_cmbYear.MaxDropDownItems = 8;
            this.m_cmbYear.Name = "m_cmbYear";
            this.m_cmbYear.SelectedIndex = -1;
            this.m_cmbYear.SelectedItem = null;
            this.m_cmbYear.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbYear.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleDisabled.BorderWidth = 1;
            this.m_cmbYear.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbYear.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbYear.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbYear.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleError.BorderWidth = 1;
            this.m_cmbYear.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbYear.StyleError.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbYear.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbYear.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbYear.StyleFocused.BorderWidth = 1;
            this.m_cmbYear.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbYear.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbYear.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbYear.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleNormal.BorderWidth = 1;
            this.m_cmbYear.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbYear.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbYear.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbYear.SelectedIndexChanged += new System.EventHandler(this.m_cmbYear_SelectedIndexChanged);
            // 
            // m_lblYear
            // 
            resources.ApplyResources(this.m_lblYear, "m_lblYear");
            this.m_lblYear.Name = "m_lblYear";
            // 
            // m_cmbMonthTo
            // 
            resources.ApplyResources(this.m_cmbMonthTo, "m_cmbMonthTo");
            this.m_cmbMonthTo.DbField = null;
            this.m_cmbMonthTo.DroppedDown = false;
            this.m_cmbMonthTo.InvalidateStyles = false;
            this.m_cmbMonthTo.IsDbNullable = false;
            this.m_cmbMonthTo.MaxDropDownItems = 8;
            this.m_cmbMonthTo.Name = "m_cmbMonthTo";
            this.m_cmbMonthTo.SelectedIndex = -1;
            this.m_cmbMonthTo.SelectedItem = null;
            this.m_cmbMonthTo.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbMonthTo.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbMonthTo.StyleDisabled.BorderWidth = 1;
            this.m_cmbMonthTo.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbMonthTo.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbMonthTo.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbMonthTo.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbMonthTo.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbMonthTo.StyleError.BorderWidth = 1;
            this.m_cmbMonthTo.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbMonthTo.StyleError.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbMonthTo.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbMonthTo.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbMonthTo.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbMonthTo.StyleFocused.BorderWidth = 1;
            this.m_cmbMonthTo.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbMonthTo.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbMonthTo.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbMonthTo.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbMonthTo.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbMonthTo.StyleNormal.BorderWidth = 1;
            this.m_cmbMonthTo.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbMonthTo.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbMonthTo.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_cmbMonthFrom
            // 
            resources.ApplyResources(this.m_cmbMonthFrom, "m_cmbMonthFrom");
            this.m_cmbMonthFrom.DbField = null;
            this.m_cmbMonthFrom.DroppedDown = false;
            this.m_cmbMonthFrom.InvalidateStyles = false;
            this.m_cmbMonthFrom.IsDbNullable = false;
            this.m_cmbMonthFrom.MaxDropDownItems = 8;
            this.m_cmbMonthFrom.Name = "m_cmbMonthFrom";
            this.m_cmbMonthFrom.SelectedIndex = -1;
            this.m_cmbMonthFrom.SelectedItem = null;
            this.m_cmbMonthFrom.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbMonthFrom.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbMonthFrom.StyleDisabled.BorderWidth = 1;
            this.m_cmbMonthFrom.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbMonthFrom.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbMonthFrom.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbMonthFrom.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbMonthFrom.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbMonthFrom.StyleError.BorderWidth = 1;
            this.m_cmbMonthFrom.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbMonthFrom.StyleError.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbMonthFrom.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbMonthFrom.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbMonthFrom.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbMonthFrom.StyleFocused.BorderWidth = 1;
            this.m_cmbMonthFrom.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbMonthFrom.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbMonthFrom.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbMonthFrom.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbMonthFrom.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbMonthFrom.StyleNormal.BorderWidth = 1;
            this.m_cmbMonthFrom.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbMonthFrom.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbMonthFrom.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblMonthFrom
            // 
            resources.ApplyResources(this.m_lblMonthFrom, "m_lblMonthFrom");
            this.m_lblMonthFrom.Name = "m_lblMonthFrom";
            // 
            // m_lblMonthTo
            // 
            resources.ApplyResources(this.m_lblMonthTo, "m_lblMonthTo");
            this.m_lblMonthTo.Name = "m_lblMonthTo";
            // 
            // m_cmbWeekTo
            // 
            resources.ApplyResources(this.m_cmbWeekTo, "m_cmbWeekTo");
            this.m_cmbWeekTo.DbField = null;
            this.m_cmbWeekTo.DroppedDown = false;
            this.m_cmbWeekTo.InvalidateStyles = false;
            this.m_cmbWeekTo.IsDbNullable = false;
            this.m_cmbWeekTo.MaxDropDownItems = 8;
            this.m_cmbWeekTo.Name = "m_cmbWeekTo";
            this.m_cmbWeekTo.SelectedIndex = -1;
            this.m_cmbWeekTo.SelectedItem = null;
            this.m_cmbWeekTo.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbWeekTo.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbWeekTo.StyleDisabled.BorderWidth = 1;
            this.m_cmbWeekTo.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWeekTo.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbWeekTo.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbWeekTo.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbWeekTo.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbWeekTo.StyleError.BorderWidth = 1;
            this.m_cmbWeekTo.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWeekTo.StyleError.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbWeekTo.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbWeekTo.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbWeekTo.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbWeekTo.StyleFocused.BorderWidth = 1;
            this.m_cmbWeekTo.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWeekTo.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbWeekTo.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbWeekTo.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbWeekTo.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbWeekTo.StyleNormal.BorderWidth = 1;
            this.m_cmbWeekTo.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWeekTo.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbWeekTo.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_cmbWeekFrom
            // 
            resources.ApplyResources(this.m_cmbWeekFrom, "m_cmbWeekFrom");
            this.m_cmbWeekFrom.DbField = null;
            this.m_cmbWeekFrom.DroppedDown = false;
            this.m_cmbWeekFrom.InvalidateStyles = false;
            this.m_cmbWeekFrom.IsDbNullable = false;
            this.m_cmbWeekFrom.MaxDropDownItems = 8;
            this.m_cmbWeekFrom.Name = "m_cmbWeekFrom";
            this.m_cmbWeekFrom.SelectedIndex = -1;
            this.m_cmbWeekFrom.SelectedItem = null;
            this.m_cmbWeekFrom.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbWeekFrom.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbWeekFrom.StyleDisabled.BorderWidth = 1;
            this.m_cmbWeekFrom.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWeekFrom.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbWeekFrom.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbWeekFrom.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbWeekFrom.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbWeekFrom.StyleError.BorderWidth = 1;
            this.m_cmbWeekFrom.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWeekFrom.StyleError.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbWeekFrom.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbWeekFrom.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbWeekFrom.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbWeekFrom.StyleFocused.BorderWidth = 1;
            this.m_cmbWeekFrom.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWeekFrom.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbWeekFrom.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbWeekFrom.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbWeekFrom.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbWeekFrom.StyleNormal.BorderWidth = 1;
            this.m_cmbWeekFrom.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWeekFrom.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbWeekFrom.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_cmbPeriod
            // 
            resources.ApplyResources(this.m_cmbPeriod, "m_cmbPeriod");
            this.m_cmbPeriod.DbField = null;
            this.m_cmbPeriod.DroppedDown = false;
            this.m_cmbPeriod.InvalidateStyles = false;
            this.m_cmbPeriod.IsDbNullable = false;
            this.m_cmbPeriod.MaxDropDownItems = 8;
            this.m_cmbPeriod.Name = "m_cmbPeriod";
            this.m_cmbPeriod.SelectedIndex = -1;
            this.m_cmbPeriod.SelectedItem = null;
            this.m_cmbPeriod.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbPeriod.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbPeriod.StyleDisabled.BorderWidth = 1;
            this.m_cmbPeriod.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbPeriod.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbPeriod.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbPeriod.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbPeriod.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbPeriod.StyleError.BorderWidth = 1;
            this.m_cmbPeriod.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbPeriod.StyleError.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbPeriod.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbPeriod.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbPeriod.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbPeriod.StyleFocused.BorderWidth = 1;
            this.m_cmbPeriod.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbPeriod.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbPeriod.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbPeriod.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbPeriod.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbPeriod.StyleNormal.BorderWidth = 1;
            this.m_cmbPeriod.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbPeriod.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbPeriod.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbPeriod.SelectedIndexChanged += new System.EventHandler(this.m_cmbPeriod_SelectedIndexChanged);
            // 
            // m_searchEmpTo
            // 
            resources.ApplyResources(this.m_searchEmpTo, "m_searchEmpTo");
            this.m_searchEmpTo.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_searchEmpTo.BackgroundTexture")));
            this.m_searchEmpTo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_searchEmpTo.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_searchEmpTo.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_searchEmpTo.DropDownVisible = false;
            this.m_searchEmpTo.Icon = null;
            this.m_searchEmpTo.InvalidateStyles = false;
            this.m_searchEmpTo.Name = "m_searchEmpTo";
            this.m_searchEmpTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_searchEmpTo.Click += new System.EventHandler(this.m_searchEmpTo_Click);
            // 
            // m_searchEmpFrom
            // 
            resources.ApplyResources(this.m_searchEmpFrom, "m_searchEmpFrom");
            this.m_searchEmpFrom.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_searchEmpFrom.BackgroundTexture")));
            this.m_searchEmpFrom.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_searchEmpFrom.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_searchEmpFrom.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_searchEmpFrom.DropDownVisible = false;
            this.m_searchEmpFrom.Icon = null;
            this.m_searchEmpFrom.InvalidateStyles = false;
            this.m_searchEmpFrom.Name = "m_searchEmpFrom";
            this.m_searchEmpFrom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_searchEmpFrom.Click += new System.EventHandler(this.m_searchEmpFrom_Click);
            // 
            // m_cmbEmpTo
            // 
            resources.ApplyResources(this.m_cmbEmpTo, "m_cmbEmpTo");
            this.m_cmbEmpTo.DbField = null;
            this.m_cmbEmpTo.DroppedDown = false;
            this.m_cmbEmpTo.InvalidateStyles = false;
            this.m_cmbEmpTo.IsDbNullable = false;
            this.m_cmbEmpTo.MaxDropDownItems = 8;
            this.m_cmbEmpTo.Name = "m_cmbEmpTo";
            this.m_cmbEmpTo.SelectedIndex = -1;
            this.m_cmbEmpTo.SelectedItem = null;
            this.m_cmbEmpTo.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpTo.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleDisabled.BorderWidth = 1;
            this.m_cmbEmpTo.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbEmpTo.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpTo.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleError.BorderWidth = 1;
            this.m_cmbEmpTo.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleError.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbEmpTo.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpTo.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpTo.StyleFocused.BorderWidth = 1;
            this.m_cmbEmpTo.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbEmpTo.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpTo.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleNormal.BorderWidth = 1;
            this.m_cmbEmpTo.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbEmpTo.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblEmpTo
            // 
            resources.ApplyResources(this.m_lblEmpTo, "m_lblEmpTo");
            this.m_lblEmpTo.Name = "m_lblEmpTo";
            // 
            // m_cmbEmpFrom
            // 
            resources.ApplyResources(this.m_cmbEmpFrom, "m_cmbEmpFrom");
            this.m_cmbEmpFrom.DbField = null;
            this.m_cmbEmpFrom.DroppedDown = false;
            this.m_cmbEmpFrom.InvalidateStyles = false;
            this.m_cmbEmpFrom.IsDbNullable = false;
            this.m_cmbEmpFrom.MaxDropDownItems = 8;
            this.m_cmbEmpFrom.Name = "m_cmbEmpFrom";
            this.m_cmbEmpFrom.SelectedIndex = -1;
            this.m_cmbEmpFrom.SelectedItem = null;
            this.m_cmbEmpFrom.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpFrom.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleDisabled.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbEmpFrom.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpFrom.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleError.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleError.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbEmpFrom.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpFrom.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpFrom.StyleFocused.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbEmpFrom.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpFrom.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleNormal.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbEmpFrom.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.SelectedIndexChanged += new System.EventHandler(this.m_cmbEmpFrom_SelectedIndexChanged);
            // 
            // m_lblEmpFrom
            // 
            resources.ApplyResources(this.m_lblEmpFrom, "m_lblEmpFrom");
            this.m_lblEmpFrom.Name = "m_lblEmpFrom";
            // 
            // m_lblWeekFrom
            // 
            resources.ApplyResources(this.m_lblWeekFrom, "m_lblWeekFrom");
            this.m_lblWeekFrom.Name = "m_lblWeekFrom";
            // 
            // m_lblPeriod
            // 
            resources.ApplyResources(this.m_lblPeriod, "m_lblPeriod");
            this.m_lblPeriod.Name = "m_lblPeriod";
            // 
            // m_lblWeekTo
            // 
            resources.ApplyResources(this.m_lblWeekTo, "m_lblWeekTo");
            this.m_lblWeekTo.Name = "m_lblWeekTo";
            // 
            // m_cmbCenter
            // 
            resources.ApplyResources(this.m_cmbCenter, "m_cmbCenter");
            this.m_cmbCenter.DbField = null;
            this.m_cmbCenter.DroppedDown = false;
            this.m_cmbCenter.InvalidateStyles = false;
            this.m_cmbCenter.IsDbNullable = false;
            this.m_cmbCenter.MaxDropDownItems = 8;
            this.m_cmbCenter.Name = "m_cmbCenter";
            this.m_cmbCenter.SelectedIndex = -1;
            this.m_cmbCenter.SelectedItem = null;
            this.m_cmbCenter.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleDisabled.BorderWidth = 1;
            this.m_cmbCenter.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbCenter.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleError.BorderWidth = 1;
            this.m_cmbCenter.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleError.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbCenter.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbCenter.StyleFocused.BorderWidth = 1;
            this.m_cmbCenter.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbCenter.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleNormal.BorderWidth = 1;
            this.m_cmbCenter.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbCenter.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblCenter
            // 
            resources.ApplyResources(this.m_lblCenter, "m_lblCenter");
            this.m_lblCenter.Name = "m_lblCenter";
            // 
            // m_cmbDepartment
            // 
            resources.ApplyResources(this.m_cmbDepartment, "m_cmbDepartment");
            this.m_cmbDepartment.DbField = null;
            this.m_cmbDepartment.DroppedDown = false;
            this.m_cmbDepartment.InvalidateStyles = false;
            this.m_cmbDepartment.IsDbNullable = false;
            this.m_cmbDepartment.MaxDropDownItems = 8;
            this.m_cmbDepartment.Name = "m_cmbDepartment";
            this.m_cmbDepartment.SelectedIndex = -1;
            this.m_cmbDepartment.SelectedItem = null;
            this.m_cmbDepartment.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleDisabled.BorderWidth = 1;
            this.m_cmbDepartment.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbDepartment.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleError.BorderWidth = 1;
            this.m_cmbDepartment.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleError.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbDepartment.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbDepartment.StyleFocused.BorderWidth = 1;
            this.m_cmbDepartment.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbDepartment.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleNormal.BorderWidth = 1;
            this.m_cmbDepartment.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.m_cmbDepartment.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblDepartment
            // 
            resources.ApplyResources(this.m_lblDepartment, "m_lblDepartment");
            this.m_lblDepartment.Name = "m_lblDepartment";
            // 
            // m_txtTitle
            // 
            this.m_txtTitle.AcceptsReturn = false;
            this.m_txtTitle.AcceptsTab = false;
            resources.ApplyResources(this.m_txtTitle, "m_txtTitle");
            this.m_txtTitle.DataType = DrasaNix.TypeAllowed.String;
            this.m_txtTitle.DbField = null;
            this.m_txtTitle.HideWhenDisabled = false;
            this.m_txtTitle.InvalidateStyles = false;
            this.m_txtTitle.IsDbNullable = false;
            this.m_txtTitle.MaxLength = 32767;
            this.m_txtTitle.MultiLine = false;
            this.m_txtTitle.Name = "m_txtTitle";
            this.m_txtTitle.PasswordChar = '\0';
            this.m_txtTitle.ReadOnly = false;
            this.m_txtTitle.ScapeChar = '\'';
            this.m_txtTitle.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtTitle.Separator = DrasaNix.DecimalCharacter.Point;
            this.m_txtTitle.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleDisabled.BorderWidth = 1;
            this.m_txtTitle.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
            this.m_txtTitle.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BorderWidth = 1;
            this.m_txtTitle.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
            this.m_txtTitle.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BorderWidth = 1;
            this.m_txtTitle.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
            this.m_txtTitle.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BorderWidth = 1;
            this.m_txtTitle.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
            this.m_txtTitle.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblTitle
            // 
            resources.ApplyResources(this.m_lblTitle, "m_lblTitle");
            this.m_lblTitle.Name = "m_lblTitle";
            // 
            // AccrualsBalanceReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_group);
            this.MaximumSize = new System.Drawing.Size(630, 330);
            this.MinimumSize = new System.Drawing.Size(630, 330);
            this.Name = "AccrualsBalanceReport";
            this.Resize += new System.EventHandler(this.EmployeeNotesReport_Resize);
            this.m_group.ResumeLayout(false);
            this.m_group.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public AccrualsBalanceReport()
        {
            // The designer controls must exist before the two captions below overwrite the text
            // the resources gave them.
            this.InitializeComponent();

            // The centre and department captions come from Template so they follow that wording.
            this.m_lblCenter.Text = Template.centerLabel + ":";
            this.m_lblDepartment.Text = Template.departmentLabel + ":";
        }

        public override string[] ColumnNames
        {
            get
            {
                // The array is sized by ColumnCount but only the first three entries are set, so
                // any further entries stay null. ColumnCount below 3 would make these assignments
                // throw.
                string[] arr = new string[this.ColumnCount];

                arr[0] = TelneBex.Idioma.Reporte.Date;
                arr[1] = TelneBex.Idioma.Reporte.Time;
                arr[2] = TelneBex.Idioma.Reporte.Notes;

                return arr;
            }
        }

        /// <summary>
        /// ClearScreen passes this same enum value to CreateEmptyReport, so new and loaded reports
        /// share one kind.
        /// </summary>
        public override EnumReports ReportTag => EnumReports.AccrualsBalanceReport;

        /// <summary>
        /// The title is read live from the text box, so unsaved edits show up at once.
        /// </summary>
        public override string Title => this.m_txtTitle.Text;
        #region Save

        public override bool Save()
        {
            // The settings must be gathered before saving, because SaveReport persists what
            // m_currentReport holds at that point.
            this.AddSettings();
            this.m_currentReport.Title = this.m_txtTitle.Text;
            // Ownership passes to the current user on every save.
            this.m_currentReport.OwnerId = UserInfo.Id;
            // The result of SaveReport is returned unchanged, so the caller sees whether
            // persistence succeeded.
            return this.m_currentReport.SaveReport();
        }

        #endregion

        #region LoadReport

        public override void LoadReport(string reportId)
        {
            try
            {
                // Marked as an existing record, so the next Save stores the loaded report under
                // its id instead of creating a new one.
                this.newRecord = false;
                this.m_currentReport = this.m_reportManager.LoadReport(reportId);
                this.m_txtTitle.Text = this.m_currentReport.Title;

                // Settings are applied in stored order. AddSettings writes "Anho" before
                // "DesdeSemana" and "HastaSemana" because a year change refills the week combos
                // and drops any week already selected.
                foreach (SingleReportSetting setting in this.m_currentReport.Settings.Settings)
                    this.FillDataInView(setting);
            }
            catch (Exception ex)
            {
                // On failure the message is shown, and any settings applied before the error stay
                // on screen.
                MessageBox.Show(ex.Message, this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void FillDataInView(SingleReportSetting setting)
        {
            // Keys must match the names AddSettings writes. Any field with no case, such as
            // "OrientacionPapel", is ignored here.
            switch (setting.Field)
            {
                case "Centro":
                    // A user limited to their own centre keeps the centre preset by ClearScreen; a
                    // saved centre is applied only when it equals that user's centre, so a stored
                    // report cannot widen their view.
                    if (Privileges.ActivePrivileges.CanSeeEmployeesCenter && setting.Value != Privileges.ActivePrivileges.EmployeeCenter)
                        break;
                    this.m_cmbCenter.SelectItem(setting.Value);
                    break;

                case "Departamento":
                    // Same rule as for the centre: a user limited to their own department keeps
                    // it, and a saved department is applied only when it matches.
                    if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment && setting.Value != Privileges.ActivePrivileges.EmployeeDepartment)
                        break;
                    this.m_cmbDepartment.SelectItem(setting.Value);
                    break;

                case "DesdeMes":
                    this.m_cmbMonthFrom.SelectItem(setting.Value);
                    break;

                case "HastaMes":
                    this.m_cmbMonthTo.SelectItem(setting.Value);
                    break;

                case "Anho":
                    this.m_cmbYear.SelectItem(setting.Value);
                    break;

                case "Desde":
                    // Users limited to themselves keep the employee code ClearScreen selected, so
                    // a stored range cannot replace it.
                    if (ComboManager.CanOnlySeeMyself) break;
                    this.m_cmbEmpFrom.SelectItem(setting.Value);
                    break;

                case "Hasta":
                    if (ComboManager.CanOnlySeeMyself) break;
                    this.m_cmbEmpTo.SelectItem(setting.Value);
                    break;

                case "Periodo":
                    // Restores "Weekly", "Monthly" or "Annual", the keys SetPeriods adds to the
                    // combo.
                    this.m_cmbPeriod.SelectItem(setting.Value);
                    break;

                case "DesdeSemana":
                    this.m_cmbWeekFrom.SelectItem(setting.Value);
                    break;

                case "HastaSemana":
                    this.m_cmbWeekTo.SelectItem(setting.Value);
                    break;

                case "SoloExcesos":
                    this.m_chkExcess.Checked = Utils.Conversor.StringToBool(setting.Value);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Gives each column a visibility flag, which GetViewColumnFlag and SetViewColumnFlag then
        /// read and write by index.
        /// </summary>
        private void InitializeToViewArray()
        {
            // There is one visibility flag per report column, and all columns start visible.
            this.ViewCols = new bool[this.ColumnCount];

            for (int i = 0; i < this.ViewCols.Length; i++)
                this.ViewCols[i] = true;
        }
        
        #region ClearScreen

        public override void ClearScreen()
        {
            this.newRecord = true;
            // A fresh empty report replaces the current one, so a later Save writes a new record.
            this.m_currentReport = this.m_reportManager.CreateEmptyReport(EnumReports.AccrualsBalanceReport, UserInfo.Id);
            this.m_txtTitle.Text = TelneBex.Idioma.Reporte.AccrualBalanceReport;

            this.m_chkExcess.Checked = false;
            // Index 0 of the to combo is the "None" entry that SetToEmployeeItems adds first.
            this.m_cmbEmpTo.SelectedIndex = 0;
            // Index 0 is "Weekly", the first period SetPeriods adds.
            this.m_cmbPeriod.SelectedIndex = 0;

            this.m_cmbMonthFrom.SelectedIndex = 0;
            // The year defaults to the current year. If the year list lacks it, the selection
            // stays as it was.
            this.m_cmbYear.SelectItem(DateTime.Now.Year.ToString());
            // The month range defaults to the first through the last month in the lists.
            this.m_cmbMonthTo.SelectedIndex = this.m_cmbMonthTo.Items.Count - 1;
            this.m_cmbWeekTo.SelectedIndex = this.m_cmbWeekTo.ItemCount - 1;

            // A user who may only see themselves gets their own employee code, and the employee
            // range, period and date range are locked. Only the centre, department and excess flag
            // stay open to them.
            if (this.ComboManager.CanOnlySeeMyself)
            {
                this.m_cmbEmpFrom.SelectItem(Privileges.ActivePrivileges.EmployeeCode);
                this.m_cmbEmpFrom.Enabled = false;
                this.m_cmbEmpTo.Enabled = false;

                this.m_cmbPeriod.Enabled = false;

                this.m_cmbWeekFrom.Enabled = false;
                this.m_cmbWeekTo.Enabled = false;
                this.m_cmbMonthFrom.Enabled = false;
                this.m_cmbMonthTo.Enabled = false;
                this.m_cmbYear.Enabled = false;
            }
            else
                this.m_cmbEmpFrom.SelectedIndex = 0;

            // Department and centre restrictions run after the employee block and do not depend on
            // it, so a user can be locked on several axes at once.
            if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
            {
                this.m_cmbDepartment.SelectItem(Privileges.ActivePrivileges.EmployeeDepartment);
                this.m_cmbDepartment.Enabled = false;
            }
            else
                this.m_cmbDepartment.SelectedIndex = 0;

            if (Privileges.ActivePrivileges.CanSeeEmployeesCenter)
            {
                this.m_cmbCenter.SelectItem(Privileges.ActivePrivileges.EmployeeCenter);
                this.m_cmbCenter.Enabled = false;
            }
            else
                this.m_cmbCenter.SelectedIndex = 0;
        }

        #endregion

        #region AddSettings

        public override void AddSettings()
        {
            // Paper orientation is stored as the integer value of StiPageOrientation.
            this.AddSettingToReport("OrientacionPapel", ((int)this.m_orientation).ToString());
            // Each combo is stored by its SelectedKey, not its display text, and FillDataInView
            // selects by that same key on load.
            this.AddSettingToReport("Desde", this.m_cmbEmpFrom.SelectedKey);
            this.AddSettingToReport("Hasta", this.m_cmbEmpTo.SelectedKey);
            this.AddSettingToReport("Centro", this.m_cmbCenter.SelectedKey);
            this.AddSettingToReport("Departamento", this.m_cmbDepartment.SelectedKey);
            this.AddSettingToReport("Periodo", this.m_cmbPeriod.SelectedKey);
            // The year is written before the two week keys, which matters on load because a year
            // change clears the week combos.
            this.AddSettingToReport("Anho", this.m_cmbYear.SelectedKey);
            this.AddSettingToReport("DesdeSemana", this.m_cmbWeekFrom.SelectedKey);
            this.AddSettingToReport("HastaSemana", this.m_cmbWeekTo.SelectedKey);
            this.AddSettingToReport("DesdeMes", this.m_cmbMonthFrom.SelectedKey);
            this.AddSettingToReport("HastaMes", this.m_cmbMonthTo.SelectedKey);
            // The flag is stored as text. FillDataInView reads it back with
            // Conversor.StringToBool.
            this.AddSettingToReport("SoloExcesos", this.m_chkExcess.Checked.ToStringExt());
            this.AddSettingToReport("OrientacionPapel", ((int)this.m_orientation).ToString());
        }
        #endregion

        #region RelocateControlsWithOrientation
        protected override void RelocateControlsWithOrientation()
        {
            // The header band is stretched to the page width before the date and time fields are
            // moved, so they stay inside it after a change of orientation.
            this.Report.CompiledReport.Pages[0].Components["HeaderBand"].Width = this.PageWidth;

            switch (this.m_orientation)
            {
                case StiPageOrientation.Portrait:
                    // Portrait moves the date and time labels and fields 7.5 units left. Landscape
                    // moves them the same amount right, so switching back and forth returns them
                    // to their start.
                    this.Report.CompiledReport.GetComponentByName("m_lblDate").Left -= 7.5;
                    this.Report.CompiledReport.GetComponentByName("m_dateTxt").Left -= 7.5;
                    this.Report.CompiledReport.GetComponentByName("m_lblTime").Left -= 7.5;
                    this.Report.CompiledReport.GetComponentByName("m_timeTxt").Left -= 7.5;
                    break;

                case StiPageOrientation.Landscape:
                    this.Report.CompiledReport.GetComponentByName("m_lblDate").Left += 7.5;
                    this.Report.CompiledReport.GetComponentByName("m_dateTxt").Left += 7.5;
                    this.Report.CompiledReport.GetComponentByName("m_lblTime").Left += 7.5;
                    this.Report.CompiledReport.GetComponentByName("m_timeTxt").Left += 7.5;
                    break;
            }
        }
        #endregion

        #region Metodos auxiliares

        #region EnableOrientationBtn
        protected override void EnableOrientationBtn(bool enable)
        {
            // The orientation button lives on the viewer form's single instance, so the request is
            // forwarded there.
            frmPayrollReportViewer.GetInstance().EnableOrientationBtn(enable);
        }
        #endregion

        #region SetItems

        public void SetFromEmployeeItems(ImageComboItem[] items)
        {
            // The "All" sentinel must stay at index 0. ClearScreen selects index 0 and the "to"
            // lock tests for it.
            this.m_cmbEmpFrom.AddItem(Idioma.Miscelanea.All, "All");
            this.m_cmbEmpFrom.AddRange(items);
        }

        public void SetToEmployeeItems(ImageComboItem[] items)
        {
            // The "None" sentinel at index 0 is the default upper bound set by ClearScreen.
            this.m_cmbEmpTo.AddItem(Idioma.Miscelanea.None, "None");
            this.m_cmbEmpTo.AddRange(items);
        }

        public void SetDepartmentItems(ImageComboItem[] items)
        {
            // The department list also starts with an "All" entry at index 0. ClearScreen selects
            // it when the user is not limited to one department.
            this.m_cmbDepartment.AddItem(Idioma.Miscelanea.All, "All");
            this.m_cmbDepartment.AddRange(items);
        }

        public void SetCenterItems(ImageComboItem[] items)
        {
            // The centre list follows the same pattern, with "All" at index 0 as the unrestricted
            // default.
            this.m_cmbCenter.AddItem(Idioma.Miscelanea.All, "All");
            this.m_cmbCenter.AddRange(items);
        }


        public void SetPeriods()
        {
            // These keys are what "Periodo" stores and what m_cmbPeriod_SelectedIndexChanged
            // switches on. Changing one means changing all three places.
            this.m_cmbPeriod.AddItem(Idioma.Miscelanea.Weekly, "Weekly");
            this.m_cmbPeriod.AddItem(Idioma.Miscelanea.Monthly, "Monthly");
            this.m_cmbPeriod.AddItem(Idioma.Miscelanea.Annual, "Annual");
        }

        public void SetMonths()
        {
            // Both month combos are filled the same way, so a key saved from one is valid in the
            // other.
            this.ComboManager.FillMonthCombo(this.m_cmbMonthFrom, true);
            this.ComboManager.FillMonthCombo(this.m_cmbMonthTo, true);
        }

        public void SetYears()
        {
            // The year keys must parse as integers, because the year handler converts SelectedKey
            // with Convert.ToInt32.
            this.ComboManager.FillYearsCombo(this.m_cmbYear, true);
        }
        #endregion

        #region m_cmbYear_SelectedIndexChanged
        private void m_cmbYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both week lists are emptied first so that repeated year changes do not pile up
            // items. Any week chosen earlier is lost here.
            this.m_cmbWeekFrom.Clear();
            this.m_cmbWeekTo.Clear();

            // The number of weeks is the week number of 31 December of the chosen year. The year
            // key must parse as an integer, or Convert.ToInt32 throws. Each item key is the week
            // number as a string, "1" up to totalWeeks, which is what the week settings save and
            // reload.
            int totalWeeks = Utils.CalendarFunctions.GetYearWeek(new DateTime(Convert.ToInt32(this.m_cmbYear.SelectedKey), 12, 31));
            string date;

            for (int i = 1; i <= totalWeeks; i++)
            {
                // Each item shows the text SetWeekLimits returns for week i of the chosen year.
                // For example, if GetYearWeek gives 53, the keys run from "1" to "53" and the to
                // combo ends on index 52.
                date = Utils.CalendarFunctions.SetWeekLimits(i, Convert.ToInt32(this.m_cmbYear.SelectedKey));
                this.m_cmbWeekFrom.AddItem(date, i.ToString());
                this.m_cmbWeekTo.AddItem(date, i.ToString());
            }

            // The default range is the whole year, from the first week to the last.
            this.m_cmbWeekFrom.SelectedIndex = 0;
            this.m_cmbWeekTo.SelectedIndex = this.m_cmbWeekTo.ItemCount - 1;
        }
        #endregion

        #region ViewCols

        /// <summary>
        /// i must be below ColumnCount, or the array access throws.
        /// </summary>
        public bool GetViewColumnFlag(int i)
        {
            // ViewCols must already be allocated, for example by InitializeToViewArray, or this
            // access fails.
            return this.ViewCols[i];
        }
        
        public void SetViewColumnFlag(int i, bool visible)
        {
            // Uses the same index rule as GetViewColumnFlag; an index at or past ColumnCount
            // throws.
            this.ViewCols[i] = visible;
        }
        #endregion

        private void m_searchEmpFrom_Click(object sender, EventArgs e)
        {
            string selectedKey = frmEmployeeSearch.Open();

            // An empty key means the search closed with no employee picked, so the current
            // selection is kept.
            if (selectedKey != string.Empty)
                this.m_cmbEmpFrom.SelectItem(selectedKey);

            // Focus goes back to the host form once the modal search closes.
            this.ParentForm.Activate();
        }

        private void m_searchEmpTo_Click(object sender, EventArgs e)
        {
            // Same flow as the from search, applied to the upper bound of the employee range.
            string selectedKey = frmEmployeeSearch.Open();

            if (selectedKey != string.Empty)
                this.m_cmbEmpTo.SelectItem(selectedKey);

            this.ParentForm.Activate();
        }

        private void EmployeeNotesReport_Resize(object sender, EventArgs e)
        {
            // A floor of 539 by 188 is applied only when both width and height are below it.
            if (this.Size.Width < 539)
            {
                // For example, 500 by 150 becomes 539 by 188, while 500 by 200 stays as it is
                // because its height is not below 188.
                if (this.Size.Height < 188)
                    this.Size = new Size(539, 188);
            }
        }

        #endregion

        private void m_cmbEmpFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the "All" entry that SetFromEmployeeItems adds first. With "All" selected
            // there is no upper bound, so the "to" combo and its search button are disabled. This
            // needs the items filled before any selection is made.
            this.m_cmbEmpTo.Enabled = this.m_cmbEmpFrom.SelectedIndex != 0;
            this.m_searchEmpTo.Enabled = this.m_cmbEmpFrom.SelectedIndex != 0;
        }

        private void m_cmbPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // These keys must match the ones added in SetPeriods. Any other key leaves the enabled
            // state as it was.
            switch(this.m_cmbPeriod.SelectedKey)
            {
                case "Weekly":
                    this.m_cmbWeekFrom.Enabled = true;
                    this.m_cmbWeekTo.Enabled = true;
                    this.m_cmbMonthFrom.Enabled = false;
                    this.m_cmbMonthTo.Enabled = false;
                    break;
                case "Monthly":
                    this.m_cmbWeekFrom.Enabled = false;
                    this.m_cmbWeekTo.Enabled = false;
                    this.m_cmbMonthFrom.Enabled = true;
                    this.m_cmbMonthTo.Enabled = true;
                    break;
                // Annual disables every week and month combo, so only the year limits the range.
                case "Annual":
                    this.m_cmbWeekFrom.Enabled = false;
                    this.m_cmbWeekTo.Enabled = false;
                    this.m_cmbMonthFrom.Enabled = false;
                    this.m_cmbMonthTo.Enabled = false;
                    break;
            }
        }
    }
}
