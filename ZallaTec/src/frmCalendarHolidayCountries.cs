/*
 * Lets the user pick one country from a single-column radio-button table and merges that country's
 * holiday dates into a caller-supplied list. The Open overload that takes holidays stores the list
 * and the last country code in the static m_result and then shows the one cached form modally. A
 * newly built form fills the table and preselects the row matching that code. Accept clears the
 * list unless the keep box is checked, adds the chosen country's dates without repeating existing
 * dates, records its code and sets OK; Cancel only sets Cancel.
 */
namespace ZallaTec
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Utils;
    using XPTable.Events;
    using XPTable.Models;
    using TelneBex;
    using DrasaNix;
    using LiteControls.Forms;
    
    public class frmCalendarHolidayCountries : NakedInputForm
    {
        /// <summary>
        /// Static source of the table: Countries gives the row labels, and the Spain, Portugal,
        /// Croatia and Argentina arrays hold date strings.
        /// </summary>
        private static CountriesHolidays m_ChHolidays = new CountriesHolidays();

        private static frmCalendarHolidayCountries m_instance = null;
        /// <summary>
        /// Shared by every call, so the last dialog's outcome stays here until the next Open
        /// replaces it.
        /// </summary>
        private static CalendarHolidayCountriesResult m_result;
        
        private IContainer components;
        private LiteTable lvCountries;
        private TableModel tmCountries;
        private CheckBoxColumn chkSelect;
        private LiteCheckBox chkKeepCalendar;
        private ColumnModel cmCountries;

        public static CalendarHolidayCountriesResult Open()
        {
            CreateInstance();
            m_instance.ShowDialog();

            return m_result;
        }

        public static CalendarHolidayCountriesResult Open(List<DateHoliday> holidays, string lastCountrySelected)
        {
            // m_result is assigned before CreateInstance because the constructor reads
            // LastCountrySelected to preselect a row.
            m_result = new CalendarHolidayCountriesResult();
            // The list is held by reference, so AcceptMethod edits the caller's own list in place.
            m_result.Holidays = holidays;
            m_result.LastCountrySelected = lastCountrySelected;

            CreateInstance();
            m_instance.ShowDialog();

            return m_result;
        }

        /// <summary>
        /// Shows the form as a non-modal MDI child and returns no result.
        /// </summary>
        public static void Open(Form parent)
        {
            CreateInstance();
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        private static void CreateInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmCalendarHolidayCountries();
            }
        }

        public static frmCalendarHolidayCountries GetInstance()
        {
            CreateInstance();
            return m_instance;
        }

        /// <summary>
        /// Clearing the field makes the next CreateInstance build a fresh form, which reloads and
        /// preselects the table.
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance = null;
        }

        public frmCalendarHolidayCountries()
        {
            InitializeComponent();
            this.LoadLvCountries();
        }

        /// <summary>
        /// Keeps exactly one row checked: a click on row 2 unchecks rows 0, 1, 3 and 4 and checks
        /// row 2.
        /// </summary>
        private void lvCountries_CellMouseUp(object sender, CellMouseEventArgs e)
        {
            for (int i = 0; i < tmCountries.Rows.Count; i++)
            {
                if (e.Cell.Row.Index != i)
                {
                    tmCountries[i, 0].Checked = false;
                }
                else
                {
                    tmCountries[i, 0].Checked = true;
                }
            }
        }

        public override void AcceptMethod()
        {
            // Unless the user asked to keep the calendar, the list is emptied so it ends with only
            // the new country's dates.
            if (!chkKeepCalendar.Checked)
            {
                m_result.Holidays.Clear();
            }

            for (int i = 0; i < tmCountries.Rows.Count; i++)
            {
                // Only the first checked row is used; its Tag is the row's index into Countries.
                if (tmCountries[i, 0].Checked)
                {
                    this.LoadHolidays((int)tmCountries.Rows[i].Tag);
                    break;
                }
            }

            m_result.DialogResult = DialogResult.OK;
            this.Close();
        }

        public override void CancelMethod()
        {
            m_result.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void LoadLvCountries()
        {
            RadioButton radioButton = new RadioButton();

            for (int i = 0; i < m_ChHolidays.Countries.Length; i++)
            {
                Row rowCountry = new Row(new Cell[] {
                    new Cell(m_ChHolidays.Countries[i], radioButton)
                });

                // The index is the key used by SelectLvCountry and LoadHolidays: 1 to 4 map to es,
                // pt, hr and ar, while 0 has no holiday array.
                rowCountry.Tag = i;

                tmCountries.Rows.Add(rowCountry);
            }

            // With no countries there is nothing to choose, so Accept is disabled and preselection
            // is skipped.
            if(tmCountries.Rows.Count == 0)
            {
                m_cmdAccept.Enabled = false;
                return;
            }

            this.SelectLvCountry();
        }

        private void SelectLvCountry()
        {
            // Maps a stored code back to a row tag, e.g. "pt" checks the row tagged 2; any other
            // code, including "", checks row 0.
            switch(m_result.LastCountrySelected)
            {
                case "es":
                    this.SelectRowLvCountry("1");
                    break;

                case "pt":
                    this.SelectRowLvCountry("2");
                    break;

                case "hr":
                    this.SelectRowLvCountry("3");
                    break;

                case "ar":
                    this.SelectRowLvCountry("4");
                    break;

                default:
                    this.SelectRowLvCountry("0");
                    break;
            }
        }

        private void SelectRowLvCountry(string country)
        {
            for (int i = 0; i < tmCountries.Rows.Count; i++)
            {
                // Tags are ints, so they are compared as text: Tag 3 matches "3". If no tag
                // matches, no row is checked.
                if(tmCountries.Rows[i].Tag.ToString() == country)
                {
                    tmCountries[i, 0].Checked = true;
                    break;
                }
            }
        }

        private void LoadHolidays(int countryKey)
        {
            switch (countryKey)
            {
                case 1:
                    this.SearchAndAddHoliday(m_ChHolidays.Spain);
                    m_result.LastCountrySelected = "es";
                    break;

                case 2:
                    this.SearchAndAddHoliday(m_ChHolidays.Portugal);
                    m_result.LastCountrySelected = "pt";
                    break;

                case 3:
                    this.SearchAndAddHoliday(m_ChHolidays.Croatia);
                    m_result.LastCountrySelected = "hr";
                    break;

                case 4:
                    this.SearchAndAddHoliday(m_ChHolidays.Argentina);
                    m_result.LastCountrySelected = "ar";
                    break;

                // Row 0 or any unmapped key adds no dates and stores "" as the last country.
                default:
                    m_result.LastCountrySelected = "";
                    break;
            }
        }

        private void SearchAndAddHoliday(string[] dateHoliday)
        {
            DateHoliday holiday = new DateHoliday();

            foreach (string date in dateHoliday)
            {
                holiday.DayTypeId = "0";
                holiday.Date = date;

                // An entry counts as a duplicate when its Date string equals this date exactly, so
                // a date already in the list is not added again.
                List<DateHoliday> coincidence = m_result.Holidays.Where(item => item.Date == holiday.Date).ToList();

                if (coincidence.Count == 0)
                {
                    m_result.Holidays.Add(holiday);
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// chkSelect uses RadioButton style; the CellMouseUp handler wired here turns the table's
        /// checks into a single selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalendarHolidayCountries));
            this.lvCountries = new DrasaNix.LiteTable();
            this.cmCountries = new XPTable.Models.ColumnModel();
            this.chkSelect = new XPTable.Models.CheckBoxColumn();
            this.tmCountries = new XPTable.Models.TableModel();
            this.chkKeepCalendar = new DrasaNix.LiteCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.lvCountries)).BeginInit();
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
            // lvCountries
            // 
            this.lvCountries.AlternatingRowColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.lvCountries, "lvCountries");
            this.lvCountries.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvCountries.ColumnModel = this.cmCountries;
            this.lvCountries.FullRowSelect = true;
            this.lvCountries.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvCountries.HScroll = false;
            this.lvCountries.Name = "lvCountries";
            this.lvCountries.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.lvCountries.TableModel = this.tmCountries;
            this.lvCountries.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.lvCountries.VScroll = true;
            this.lvCountries.CellMouseUp += new XPTable.Events.CellMouseEventHandler(this.lvCountries_CellMouseUp);
            // 
            // cmCountries
            // 
            this.cmCountries.Columns.AddRange(new XPTable.Models.Column[] {
            this.chkSelect});
            this.cmCountries.HeaderHeight = 28;
            // 
            // chkSelect
            // 
            this.chkSelect.CanChangeVisibility = false;
            this.chkSelect.CheckStyle = XPTable.Models.CheckBoxColumnStyle.RadioButton;
            this.chkSelect.MaximumWidth = 281;
            this.chkSelect.MinimumWidth = 281;
            resources.ApplyResources(this.chkSelect, "chkSelect");
            // 
            // tmCountries
            // 
            this.tmCountries.RowHeight = 25;
            // 
            // chkKeepCalendar
            // 
            resources.ApplyResources(this.chkKeepCalendar, "chkKeepCalendar");
            this.chkKeepCalendar.BackColor = System.Drawing.Color.Transparent;
            this.chkKeepCalendar.DbField = null;
            this.chkKeepCalendar.Error = false;
            this.chkKeepCalendar.Name = "chkKeepCalendar";
            this.chkKeepCalendar.UseVisualStyleBackColor = true;
            // 
            // frmCalendarHolidayCountries
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkKeepCalendar);
            this.Controls.Add(this.lvCountries);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmCalendarHolidayCountries";
            this.Controls.SetChildIndex(this.lvCountries, 0);
            this.Controls.SetChildIndex(this.chkKeepCalendar, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.lvCountries)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
