/*
 * Shows one year of a calendar as a grid of twelve month rows by day columns, fills it from the
 * company's CALENDARIO table and writes the user's day edits back. Clear builds the blank rows,
 * and it has to run before LoadCalendarData, because PaintDay writes into cells that already
 * exist. LoadCalendarData first checks for rows through SearchAndCreateEmployeesWithoutCalendar,
 * then paints each row into a cell and keeps the row in the cell's Tag. ChangeDataCell and
 * SelectAndModifyCell change the selected cells and queue them in m_listDayInfoModified.
 * SaveListDayInfoModificated writes that queue in one transaction, then CloseModifiedDays reruns
 * punch processing for each day. Year, CompanyId, IdCalendar, IdEmployee and IsPublic are shared
 * by every query and decide between shared-calendar mode and single-employee mode.
 */
using CommonData.DayTypes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Utils;
using XPTable.Editors;
using XPTable.Events;
using XPTable.Models;
using ZallaTec;
using TelneBex;
using TelneBex.Punches;
using NorreTra;

using DayType = Utils.DayType;

namespace DrasaNix
{
    /// <summary>
    /// Year-view calendar grid: 12 rows (January..December) by 32 columns, where column 0 holds the
    /// month name and columns 1..31 hold days. Cell Tag holds the DayInfo loaded or edited for that
    /// date; a null Tag means no calendar row exists for that day.
    /// </summary>
    public class CalendarExtended : UserControl, ICalendar
    {
        /// <summary>
        /// Holds the DayState list that LoadCalendarData clears and refills and that
        /// SaveListDayInfoModificated appends to. The constructor starts it with an empty string
        /// and false.
        /// </summary>
        private CalendarState m_calendarState;
        /// <summary>
        /// Container that owns tmrTTT, so Dispose releases the timer with it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Grid control that shows m_tmExtendedCalendar through m_cmExtendedCalendar and raises the
        /// mouse, click and header events handled below.
        /// </summary>
        private LiteTable m_lvExtendedCalendar;
        /// <summary>
        /// Indexed as [row, column], where row is month minus one and column is day of month.
        /// Column 0 is the month-name cell.
        /// </summary>
        private TableModel m_tmExtendedCalendar;
        /// <summary>
        /// Tooltip for the hovered day. Its Tag stays null until the first tooltip is shown, and
        /// after that it holds the rectangle that MouseMove tests.
        /// </summary>
        private ToolTip m_cellInfo = new ToolTip();

        /// <summary>
        /// Days edited since the last save, at most one entry per Date; SaveListDayInfoModificated
        /// writes exactly this list and CloseModifiedDays reprocesses it.
        /// </summary>
        private List<DayInfo> m_listDayInfoModified = new List<DayInfo>();

        /// <summary>
        /// Arguments from the last entered cell that held a DayInfo. tmrTTT_Tick reads them when
        /// the delay runs out. Leaving a cell does not clear them.
        /// </summary>
        private CellMouseEventArgs m_cellMouseEnter;

        /// <summary>
        /// Column 0 holds the month names. It is 80 px wide and not sortable.
        /// </summary>
        private TextColumn tcMes;

        /// <summary>
        /// tc1 through tc31 are the day columns. Their position in the column model equals the day
        /// of month, which PaintDay and the selection code depend on.
        /// </summary>
        private TextColumn tc1;

        private TextColumn tc2;

        private TextColumn tc3;

        private TextColumn tc4;

        private TextColumn tc5;

        private TextColumn tc6;

        private TextColumn tc7;

        private TextColumn tc8;

        private TextColumn tc9;

        private TextColumn tc10;

        private TextColumn tc11;

        private TextColumn tc12;

        private TextColumn tc13;

        private TextColumn tc14;

        private TextColumn tc15;

        private TextColumn tc16;

        private TextColumn tc17;

        private TextColumn tc18;

        private TextColumn tc19;

        private TextColumn tc20;

        private TextColumn tc21;

        private TextColumn tc22;

        private TextColumn tc23;

        private TextColumn tc24;

        private TextColumn tc25;

        private TextColumn tc26;

        private TextColumn tc27;

        private TextColumn tc28;

        private TextColumn tc29;

        private TextColumn tc30;

        private TextColumn tc31;

        /// <summary>
        /// Lists tcMes first and then tc1..tc31 in order, so column index N is day N.
        /// </summary>
        private ColumnModel m_cmExtendedCalendar;

        /// <summary>
        /// Delay timer for the hover tooltip (Interval 1000 ms). CellMouseEnter starts it, and
        /// leaving a cell, leaving the control or the tick itself stops it.
        /// </summary>
        private System.Windows.Forms.Timer tmrTTT;

        /// <summary>
        /// Year is kept as text. It is the prefix in every Fecha LIKE filter and in dates built as
        /// yyyyMMdd, and Convert.ToInt32 must be able to parse it wherever month lengths are
        /// computed.
        /// </summary>
        public string Year { get; set; }

        /// <summary>
        /// Appended directly to the table names CALENDARIO, EMPLEADOS and CIERRE, so each company
        /// has its own set of tables.
        /// </summary>
        public string CompanyId { get; set; }

        /// <summary>
        /// Used as IdCalendario for private rows (Publico = 0), as Codigo when the EMPLEADOS record
        /// is updated, and as IdEmployee on every listed date.
        /// </summary>
        public string IdEmployee { get; set; }

        /// <summary>
        /// Id of the shared calendar. In shared mode rows are keyed by it, and in employee mode it
        /// supplies the dates that have no private row.
        /// </summary>
        public string IdCalendar { get; set; }

        /// <summary>
        /// True edits the shared calendar itself; false edits the private days of IdEmployee.
        /// </summary>
        public bool IsPublic { get; set; }

        /// <summary>
        /// Replaced by SearchAndCreateEmployeesWithoutCalendar and SearchCellsWithoutData. Edits
        /// remove entries from it, and the Select*Cell methods step through it.
        /// </summary>
        public List<EmployeeDay> ListEmployeesDaysWithoutData { get; set; }

        /// <summary>
        /// Returns the same list object rather than a copy, so callers see later edits and
        /// ClearListDayInfoModified.
        /// </summary>
        public List<DayInfo> ListDayInfoModified => m_listDayInfoModified;

        /// <summary>
        /// Position of the cell whose tooltip is showing. The tick sets it and MouseMove resets it
        /// to Empty.
        /// </summary>
        CellPos curRow = CellPos.Empty;

        /// <summary>
        /// Raised with the clicked cell's DayInfo. A blank cell passes a default DayInfo whose Date
        /// is null.
        /// </summary>
        public event LastDayChangeEventHandler LastDayChange;

        public CalendarExtended()
        {
            InitializeComponent();
            m_calendarState = new CalendarState("", false);
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal built by string
        /// interpolation. Null passes through as null, which interpolates as an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void m_lvExtendedCalendar_CellClick(object sender, CellMouseEventArgs e)
        {
            // DayInfo is a value type, so default gives null string fields, and subscribers can
            // test Date for null to spot a day with no row.
            DayInfo dayInfo = default(DayInfo);
            if (e.Cell.Tag != null)
            {
                dayInfo = (DayInfo)e.Cell.Tag;
            }
            // Routed through the public method so that a click made from outside the control
            // follows the same month-row rule.
            LastDayChangeEvent(e.Column, e.Row, dayInfo);
        }

        /// <summary>
        /// A click on column 0 (the month name) selects the whole month row instead of raising
        /// LastDayChange. Row index r is month r+1, so row 1 selects columns 1..28 or 1..29
        /// depending on Year.
        /// </summary>
        public void LastDayChangeEvent(int cellColumn, int cellRow, DayInfo cellTag)
        {
            if (cellColumn == 0)
            {
                // Year must parse as an integer here; DaysInMonth throws if it does not.
                m_lvExtendedCalendar.TableModel.Selections.SelectCells(cellRow, 1, cellRow, DateTime.DaysInMonth(Convert.ToInt32(Year), Convert.ToInt32(cellRow + 1)));
                return;
            }
            // With no subscribers a day click does nothing.
            if (this.LastDayChange != null)
            {
                this.LastDayChange(cellTag);
            }
        }

        private void m_lvExtendedCalendar_HeaderClick(object sender, HeaderMouseEventArgs e)
        {
            // Index 0 is the month-name header, and a click on it selects nothing.
            if (e.Index != 0)
            {
                // Clicking day header N selects column N in all 12 rows, including cells past the
                // month's last day (e.g. 30 February) when N > 28.
                m_tmExtendedCalendar.Selections.SelectCells(0, e.Index, 11, e.Index);
            }
        }

        /// <summary>
        /// Only cells holding a DayInfo start the delay; the tooltip appears when the timer ticks
        /// after Interval (1000 ms) if the pointer is still over the cell.
        /// </summary>
        private void m_lvExtendedCalendar_CellMouseEnter(object sender, CellMouseEventArgs e)
        {
            if (e.Cell.Tag != null)
            {
                // Kept for the tick, which runs on the UI thread after the delay and needs the
                // cell rectangle and Tag.
                m_cellMouseEnter = e;
                tmrTTT.Enabled = true;
                tmrTTT.Start();
            }
        }

        private void m_lvExtendedCalendar_CellMouseLeave(object sender, CellMouseEventArgs e)
        {
            // Stops a pending tooltip, so passing over a cell in under a second shows nothing. A
            // tooltip already showing is hidden by MouseMove instead.
            tmrTTT.Enabled = false;
            tmrTTT.Stop();
        }

        private void m_lvExtendedCalendar_Leave(object sender, EventArgs e)
        {
            // InitializeComponent wires this handler to the UserControl's MouseLeave, so leaving
            // the whole control also cancels the pending tooltip.
            tmrTTT.Enabled = false;
            tmrTTT.Stop();
        }

        /// <summary>
        /// m_cellInfo.Tag holds the rectangle of the cell whose tooltip is showing. It is widened
        /// by 1 px horizontally so moving onto the shared border does not hide it.
        /// </summary>
        private void m_lvExtendedCalendar_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.m_cellInfo.Tag != null)
            {
                Rectangle rectangle = (Rectangle)this.m_cellInfo.Tag;
                // Inflate(1, 0) grows the width by 2. For example, a cell at X 100 with width 28
                // becomes X 99 with width 30, and the height is unchanged.
                rectangle.Inflate(1, 0);
                if (!rectangle.Contains(e.Location))
                {
                    this.curRow = CellPos.Empty;
                    // Hiding and resetting curRow happen together, so curRow is Empty whenever no
                    // tooltip is being tracked.
                    this.m_cellInfo.Hide(this.m_lvExtendedCalendar);
                }
            }
        }

        private void tmrTTT_Tick(object sender, EventArgs e)
        {
            // CellRect is in control coordinates while MousePosition is in screen coordinates, so
            // the rectangle is moved to screen space before the hit test.
            Rectangle cellRect = this.m_cellMouseEnter.CellRect;
            Point mousePosition = System.Windows.Forms.Control.MousePosition;
            // base.PointToScreen converts from the UserControl's client area, so the test lines up
            // only as far as the table's origin matches the control's.
            Point screenLocation = base.PointToScreen(cellRect.Location);
            cellRect.Location = screenLocation;
            if (cellRect.Contains(mousePosition))
            {
                DayInfo dayInfo = (DayInfo)this.m_cellMouseEnter.Cell.Tag;
                // Date is stored as yyyyMMdd text and converted here. The label combines the
                // localized Date caption, the short date and the day initial in angle brackets.
                DateTime date = Conversor.StringToDate(dayInfo.Date);
                string text = $"{TelneBex.Idioma.Reporte.Date}: {date.ToShortDateString()} <{CalendarFunctions.GetDayInitial(date)}>";
                Point location = this.m_cellMouseEnter.CellRect.Location;
                // Places the tooltip just under the cell. For example, a cell at (120, 50) with
                // height 25 shows it at (120, 75), in the table's coordinates, because Show is
                // given the table as the window.
                location.Y += this.m_cellMouseEnter.CellRect.Height;
                // The tooltip disappears by itself after 2800 ms, even if the pointer stays on the
                // cell.
                this.m_cellInfo.Show(text, this.m_lvExtendedCalendar, location, 2800);
                this.curRow = this.m_cellMouseEnter.CellPos;
                // Rectangle is a struct, so the screen shift applied to cellRect left this
                // CellRect in table coordinates. That matches e.Location in the table's MouseMove
                // handler.
                this.m_cellInfo.Tag = this.m_cellMouseEnter.CellRect;
            }
            // One-shot: the timer is stopped whether or not the tooltip was shown, so it only
            // re-arms on the next CellMouseEnter.
            this.tmrTTT.Stop();
            this.tmrTTT.Enabled = false;
        }

        public void ClearSelection()
        {
            // Removes the highlight only. Cell contents and pending edits stay.
            m_tmExtendedCalendar.Selections.Clear();
        }

        /// <summary>
        /// Rebuilds the 12 month rows with blank day cells. When Year is empty it defaults to the
        /// current year, and Year is kept as a string for the rest of the control.
        /// </summary>
        public void Clear()
        {
            // Month-name cells share one WhiteSmoke style. Day cells get their own styles in
            // LoadLvCalendarCells.
            CellStyle cellStyle = new CellStyle();
            cellStyle.BackColor = Color.WhiteSmoke;
            // Dropping the rows also drops every Tag, so the grid shows no data until
            // LoadCalendarData runs again. m_listDayInfoModified is left as it is.
            m_tmExtendedCalendar.Rows.Clear();
            if (string.IsNullOrEmpty(Year))
            {
                Year = DateTime.Now.Year.ToString();
            }
            // i is the month number 1..12, and the row it adds lands at index i - 1.
            for (int i = 1; i <= 12; i++)
            {
                Row row = new Row();
                Cell value = new Cell(CalendarFunctions.GetMonthName(i), cellStyle);
                row.Cells.Add(value);
                // For example, Year "2024" and i = 2 give 29 day cells, so the February row has 30
                // cells in all, including the month name.
                LoadLvCalendarCells(row, DateTime.DaysInMonth(Convert.ToInt32(Year), i));
            }
        }

        /// <summary>
        /// Adds one cell per real day, so February has 28 or 29 day cells. Indexing a column past
        /// totalDays on that row relies on XPTable handling a missing cell. Even and odd days
        /// alternate grey shades.
        /// </summary>
        private void LoadLvCalendarCells(Row rowMonth, int totalDays)
        {
            // Day 1 gets Gainsboro and day 2 gets LightGray. LoadSelectedCellCalendarData applies
            // the same rule when it blanks a cell.
            for (int i = 1; i <= totalDays; i++)
            {
                CellStyle cellStyle = new CellStyle();
                if (i % 2 == 0)
                {
                    cellStyle.BackColor = Color.LightGray;
                }
                else
                {
                    cellStyle.BackColor = Color.Gainsboro;
                }
                Cell value = new Cell("", cellStyle);
                rowMonth.Cells.Add(value);
            }
            // The row is added to the model only here, after all its cells exist.
            m_tmExtendedCalendar.Rows.Add(rowMonth);
        }

        /// <summary>
        /// Loads the year's rows into m_calendarState and paints each cell. May first prompt to
        /// generate a calendar when none exists. Returns false on a DB error or a failed
        /// generation.
        /// </summary>
        public bool LoadCalendarData()
        {
            // The connection is created before the branches, so when neither query runs, Read
            // finds no rows and the grid stays blank.
            BD.IDB iDB = BD.IDB.Create();
            if (string.IsNullOrEmpty(Year))
            {
                Year = DateTime.Now.Year.ToString();
            }
            // Runs first so that a calendar generated after the prompt is read by the query below
            // in the same call.
            if (!SearchAndCreateEmployeesWithoutCalendar())
            {
                return false;
            }
            // Employee view: the employee's private rows (Publico = 0) take precedence; a shared
            // calendar row (Publico = 1) is only used for dates with no private row.
            if (!IsPublic && !string.IsNullOrEmpty(CompanyId) && !string.IsNullOrEmpty(IdEmployee) && !string.IsNullOrEmpty(Year) && !string.IsNullOrEmpty(IdCalendar))
            {
                iDB.Query($"SELECT Fecha, IdTipoDia, IdIncidencia, IdVariante, TipoVariante, IdHorario, Observaciones FROM CALENDARIO{CompanyId} WHERE Fecha LIKE '{SqlText(Year)}%' AND ((IdCalendario='{SqlText(IdEmployee)}' AND Publico = 0) OR (IdCalendario = '{SqlText(IdCalendar)}' AND Publico = 1 AND (Fecha NOT IN (SELECT Fecha FROM CALENDARIO{CompanyId} WHERE IdCalendario = '{SqlText(IdEmployee)}' AND Publico = 0)))) ORDER BY Fecha");
            }
            else if (IsPublic && !string.IsNullOrEmpty(CompanyId) && !string.IsNullOrEmpty(IdCalendar) && !string.IsNullOrEmpty(Year))
            {
                iDB.Query($"SELECT Fecha, IdTipoDia, IdIncidencia, IdVariante, TipoVariante, IdHorario, Observaciones FROM CALENDARIO{CompanyId} WHERE IdCalendario='{SqlText(IdCalendar)}' AND Fecha LIKE '{SqlText(Year)}%' AND Publico = 1 ORDER BY Fecha");
            }
            // If neither query branch ran because an id is empty, no Query was issued and only the
            // cleared state remains.
            m_calendarState.m_days.Clear();
            // Each row becomes a DayState for m_calendarState and a painted cell. Days without a
            // row keep a null Tag.
            while (iDB.Read())
            {
                DayInfo dayInfo = default(DayInfo);
                // GetString falls back to string.Empty, so a missing column value shows as an
                // empty id rather than null.
                dayInfo.Date = iDB.GetString("Fecha", string.Empty);
                dayInfo.DayTypeId = iDB.GetString("IdTipoDia", string.Empty);
                dayInfo.EventId = iDB.GetString("IdIncidencia", string.Empty);
                dayInfo.VariantId = iDB.GetString("IdVariante", string.Empty);
                // TipoVariante is stored as an integer and cast straight to the VariantType enum.
                dayInfo.VariantType = (CommonData.EnterpriseRepository.VariantType)iDB.GetInt("TipoVariante");
                dayInfo.WorkdayId = iDB.GetString("IdHorario", string.Empty);
                dayInfo.Comments = iDB.GetString("Observaciones", string.Empty);
                m_calendarState.m_days.Add(new DayState(Conversor.StringToDate(dayInfo.Date), dayInfo.DayTypeId, dayInfo.VariantId, dayInfo.VariantType, dayInfo.EventId, dayInfo.WorkdayId, dayInfo.Comments));
                PaintDay(dayInfo);
            }
            iDB.CloseReader();
            // Success depends only on HasErrors; an empty result still counts as success.
            return !iDB.HasErrors;
        }

        /// <summary>
        /// Despite the name, this fills ListEmployeesDaysWithoutData with the dates that DO have
        /// data. When none exist, it asks the user whether to generate the calendar for
        /// IdCalendar/Year.
        /// </summary>
        public bool SearchAndCreateEmployeesWithoutCalendar()
        {
            // Uses the same two filters as LoadCalendarData, so the check matches the rows that
            // would be loaded.
            BD.IDB iDB = BD.IDB.Create();
            if (!IsPublic && !string.IsNullOrEmpty(CompanyId) && !string.IsNullOrEmpty(IdEmployee) && !string.IsNullOrEmpty(Year) && !string.IsNullOrEmpty(IdCalendar))
            {
                iDB.Query($"SELECT Fecha FROM CALENDARIO{CompanyId} WHERE Fecha LIKE '{SqlText(Year)}%' AND ((IdCalendario='{SqlText(IdEmployee)}' AND Publico = 0) OR (IdCalendario = '{SqlText(IdCalendar)}' AND Publico = 1 AND (Fecha NOT IN (SELECT Fecha FROM CALENDARIO{CompanyId} WHERE IdCalendario = '{SqlText(IdEmployee)}' AND Publico = 0)))) ORDER BY Fecha");
            }
            else if (IsPublic && !string.IsNullOrEmpty(CompanyId) && !string.IsNullOrEmpty(IdCalendar) && !string.IsNullOrEmpty(Year))
            {
                iDB.Query($"SELECT Fecha FROM CALENDARIO{CompanyId} WHERE IdCalendario='{SqlText(IdCalendar)}' AND Fecha LIKE '{SqlText(Year)}%' AND Publico = 1 ORDER BY Fecha");
            }
            // The previous list is discarded on every call, even when no query branch ran.
            ListEmployeesDaysWithoutData = new List<EmployeeDay>();
            int leapDay = Convert.ToInt32(DateTime.IsLeapYear(Convert.ToInt32(Year)));
            while (iDB.Read())
            {
                EmployeeDay item = default(EmployeeDay);
                // Fecha is kept as the stored text, in the yyyyMMdd form that the selection code
                // slices.
                item.Date = iDB.GetString("Fecha");
                // In shared mode this records IdEmployee as it stands, which may be empty.
                item.IdEmployee = IdEmployee;
                ListEmployeesDaysWithoutData.Add(item);
            }
            iDB.CloseReader();
            // Returns false only when the user accepts and generation fails; declining leaves an
            // empty calendar and the method returns true unless the query failed.
            if (ListEmployeesDaysWithoutData.Count == 0 && MessageBox.Show(ZallaTec.Idioma.Miscelanea.GenerateCalendar, Parent.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes && !((ICalendarManager)new CalendarManager(CompanyId)).GenerateCalendar(IdCalendar, Convert.ToInt32(Year)))
            {
                return false;
            }

            // Reached when rows exist, when the user declines, or when generation succeeds. Only a
            // query error makes it false.
            return !iDB.HasErrors;
        }

        /// <summary>
        /// Dates are "yyyyMMdd": chars 4..5 give the month (row = month-1), chars 6..7 give the day
        /// (column). For example, "20240315" gives row 2, column 15.
        /// </summary>
        private void PaintDay(DayInfo dateDayCalendar)
        {
            // Labels use 7 pt in the control's font family so that an id fits in a 28 px column.
            Font font = new Font(Font.Name, 7f);
            // Date must be at least eight characters, or Substring throws before anything is
            // painted.
            int column = Conversor.StringToInt(dateDayCalendar.Date.Substring(6, 2));
            int row = Conversor.StringToInt(dateDayCalendar.Date.Substring(4, 2));
            // The day type id is used as an index into ColorValues, so a non-numeric or
            // out-of-range id fails here.
            Color backColor = CalendarColorKeys.ColorValues[Conversor.StringToInt(dateDayCalendar.DayTypeId)];
            // An exception takes priority over a variant, and a variant takes priority over the
            // plain day-type colour; only one label is shown.
            if (!string.IsNullOrEmpty(dateDayCalendar.EventId))
            {
                m_tmExtendedCalendar[row - 1, column].Font = font;
                m_tmExtendedCalendar[row - 1, column].Text = dateDayCalendar.EventId;
                backColor = CalendarColorKeys.ColorIncidences;
            }
            else if (!string.IsNullOrEmpty(dateDayCalendar.VariantId))
            {
                m_tmExtendedCalendar[row - 1, column].Font = font;
                m_tmExtendedCalendar[row - 1, column].Text = "v. " + dateDayCalendar.VariantId;
                backColor = CalendarColorKeys.ColorVariants;
            }
            else
            {
                // Clearing the text matters on repaint, so a label from an earlier exception or
                // variant does not stay.
                m_tmExtendedCalendar[row - 1, column].Text = string.Empty;
            }
            // The colour and Tag are written after the text branch, so every path leaves the cell
            // coloured and tagged.
            m_tmExtendedCalendar[row - 1, column].BackColor = backColor;
            // DayInfo is a value type, so the cell keeps its own copy, and later changes to the
            // caller's variable do not reach it.
            m_tmExtendedCalendar[row - 1, column].Tag = dateDayCalendar;
        }

        /// <summary>
        /// Collects days whose cell has no Tag, then drops any date that does have a DB row. The
        /// result is the list of dates to step through with SelectNextCell/SelectPrevCell.
        /// </summary>
        public bool SearchCellsWithoutData()
        {
            // IdCalendar is not checked here. If it is empty, neither query below runs, and every
            // untagged date stays in the list.
            if (!string.IsNullOrEmpty(CompanyId) && !string.IsNullOrEmpty(Year) && (IsPublic || (!IsPublic && !string.IsNullOrEmpty(IdEmployee))))
            {
                ListEmployeesDaysWithoutData = new List<EmployeeDay>();
                foreach (Row row in m_tmExtendedCalendar.Rows)
                {
                    // The month comes from row.Index + 1, which holds because Clear adds the rows
                    // January first.
                    for (int j = 1; j <= DateTime.DaysInMonth(Convert.ToInt32(Year), row.Index + 1); j++)
                    {
                        if (row.Cells[j].Tag == null)
                        {
                            EmployeeDay item = default(EmployeeDay);
                            // Builds "yyyyMMdd" from Year plus zero-padded month and day, e.g.
                            // Year "2024", row 0, day 5 gives "20240105".
                            item.Date = Year + (row.Index + 1).ToString().PadLeft(2, '0') + j.ToString().PadLeft(2, '0');
                            item.IdEmployee = IdEmployee;
                            ListEmployeesDaysWithoutData.Add(item);
                        }
                    }
                }
                // Cells painted after editing have Tags but may not yet have rows, so this query
                // finds dates that already have stored rows.
                BD.IDB iDB = BD.IDB.Create();
                if (!IsPublic && !string.IsNullOrEmpty(CompanyId) && !string.IsNullOrEmpty(IdEmployee) && !string.IsNullOrEmpty(Year) && !string.IsNullOrEmpty(IdCalendar))
                {
                    iDB.Query($"SELECT Fecha FROM CALENDARIO{CompanyId} WHERE Fecha LIKE '{SqlText(Year)}%' AND ((IdCalendario='{SqlText(IdEmployee)}' AND Publico = 0) OR (IdCalendario = '{SqlText(IdCalendar)}' AND Publico = 1 AND (Fecha NOT IN (SELECT Fecha FROM CALENDARIO{CompanyId} WHERE IdCalendario = '{SqlText(IdEmployee)}' AND Publico = 0)))) ORDER BY Fecha");
                }
                else if (IsPublic && !string.IsNullOrEmpty(CompanyId) && !string.IsNullOrEmpty(IdCalendar) && !string.IsNullOrEmpty(Year))
                {
                    iDB.Query($"SELECT Fecha FROM CALENDARIO{CompanyId} WHERE IdCalendario='{SqlText(IdCalendar)}' AND Fecha LIKE '{SqlText(Year)}%' AND Publico = 1 ORDER BY Fecha");
                }
                // Stops reading early once the list is empty; each DB row removes every entry with
                // a matching date.
                while (iDB.Read() && ListEmployeesDaysWithoutData.Count > 0)
                {
                    // GetString is evaluated for each list entry, each time reading the current
                    // row.
                    ListEmployeesDaysWithoutData.RemoveAll((EmployeeDay x) => x.Date == iDB.GetString("Fecha"));
                }
                iDB.CloseReader();
                return !iDB.HasErrors;
            }
            // When the guard fails, the list is left as it was and no error is reported.
            return true;
        }

        /// <summary>
        /// index is a position in ListEmployeesDaysWithoutData; it must be within range when the
        /// list is non-empty.
        /// </summary>
        public void SelectCell(int index)
        {
            // A null or empty list makes this a no-op, whatever the index.
            if (ListEmployeesDaysWithoutData != null && ListEmployeesDaysWithoutData.Count > 0)
            {
                // Scrolls to row month - 1 and column day before selecting, so the target is on
                // screen. For example, "20240705" gives row 6 and column 5.
                m_lvExtendedCalendar.EnsureVisible(Convert.ToInt32(ListEmployeesDaysWithoutData[index].Date.Substring(4, 2)) - 1, Convert.ToInt32(ListEmployeesDaysWithoutData[index].Date.Substring(6, 2)));
                m_tmExtendedCalendar.Selections.SelectCell(Convert.ToInt32(ListEmployeesDaysWithoutData[index].Date.Substring(4, 2)) - 1, Convert.ToInt32(ListEmployeesDaysWithoutData[index].Date.Substring(6, 2)));
            }
        }

        /// <summary>
        /// Jumps to the first listed date after the last selected cell, comparing by month and then
        /// by day, and wraps to the first entry when none follows. The list is assumed to be in
        /// date order.
        /// </summary>
        public void SelectNextCell()
        {
            // Needs an existing selection to use as the anchor; with nothing selected, the call
            // does nothing.
            if (ListEmployeesDaysWithoutData != null && ListEmployeesDaysWithoutData.Count > 0 && m_tmExtendedCalendar.Selections.SelectedItems.Count() > 0)
            {
                // The anchor is the last selected row and its last selected cell. For example,
                // after 3..5 March are selected, it is row 2 and cell 5.
                Row row = m_tmExtendedCalendar.Selections.SelectedItems.Last();
                Cell cell = row.SelectedItems.Last();
                bool found = false;
                foreach (EmployeeDay dayWithoutData in ListEmployeesDaysWithoutData)
                {
                    // && binds tighter than ||. With the anchor at row 2, cell 10, "20240312"
                    // matches on the same month with a later day, and "20240401" matches on a
                    // later month.
                    if (Convert.ToInt32(dayWithoutData.Date.Substring(4, 2)) == row.Index + 1 && Convert.ToInt32(dayWithoutData.Date.Substring(6, 2)) > cell.Index || Convert.ToInt32(dayWithoutData.Date.Substring(4, 2)) > row.Index + 1)
                    {
                        found = true;
                        // FindIndex returns the first entry with that date, which is the matched
                        // entry when each date is listed once.
                        SelectCell(ListEmployeesDaysWithoutData.FindIndex((EmployeeDay x) => x.Date == dayWithoutData.Date));
                        break;
                    }
                }
                if (!found)
                {
                    SelectCell(0);
                }
            }
        }

        /// <summary>
        /// Mirror of SelectNextCell. The list is reversed to scan backwards and then reversed back,
        /// so its order is unchanged on exit. FindIndex runs on the reversed list, so the index
        /// passed to SelectCell refers to the reversed order.
        /// </summary>
        public void SelectPrevCell()
        {
            if (ListEmployeesDaysWithoutData != null && ListEmployeesDaysWithoutData.Count > 0 && m_tmExtendedCalendar.Selections.SelectedItems.Count() > 0)
            {
                // Going backwards, the anchor is the first selected row and its first selected
                // cell.
                Row row = m_tmExtendedCalendar.Selections.SelectedItems.First();
                Cell cell = row.SelectedItems.First();
                bool found = false;
                ListEmployeesDaysWithoutData.Reverse();
                foreach (EmployeeDay dayWithoutData in ListEmployeesDaysWithoutData)
                {
                    // With the anchor at row 2, cell 10, "20240308" matches on the same month with
                    // an earlier day, and "20240228" matches on an earlier month.
                    if (Convert.ToInt32(dayWithoutData.Date.Substring(4, 2)) == row.Index + 1 && Convert.ToInt32(dayWithoutData.Date.Substring(6, 2)) < cell.Index || Convert.ToInt32(dayWithoutData.Date.Substring(4, 2)) < row.Index + 1)
                    {
                        found = true;
                        SelectCell(ListEmployeesDaysWithoutData.FindIndex((EmployeeDay x) => x.Date == dayWithoutData.Date));
                        break;
                    }
                }
                ListEmployeesDaysWithoutData.Reverse();
                if (!found)
                {
                    // Wraps to the last entry when no earlier date exists.
                    SelectCell(ListEmployeesDaysWithoutData.Count - 1);
                }
            }
        }

        /// <summary>
        /// Applies the given day fields to every selected day cell, repaints it, and records it in
        /// m_listDayInfoModified, replacing any earlier edit of the same date. Date is taken from
        /// the cell, never from cellsModifications.
        /// </summary>
        public void ChangeDataCell(DayInfo cellsModifications)
        {
            // i is the row index 0..11, so the month is i + 1.
            for (int i = 0; i < 12; i++)
            {
                for (int j = 1; j <= DateTime.DaysInMonth(Convert.ToInt32(Year), i + 1); j++)
                {
                    // The column range stops at the month's length, so header-selected cells
                    // beyond the last day are ignored here.
                    if (!m_tmExtendedCalendar[i, j].Selected)
                    {
                        continue;
                    }
                    // The existing Tag is copied out of the cell, so other fields such as Date
                    // carry over, and the cell changes only when PaintDay stores the new copy.
                    DayInfo tagToChange = default(DayInfo);
                    if (m_tmExtendedCalendar[i, j].Tag != null)
                    {
                        tagToChange = (DayInfo)m_tmExtendedCalendar[i, j].Tag;
                    }
                    else
                    {
                        // A blank cell gets its date built from the grid position. For example,
                        // Year "2024", i = 0 and j = 9 give "20240109".
                        tagToChange.Date = Year + (i + 1).ToString().PadLeft(2, Convert.ToChar("0")) + j.ToString().PadLeft(2, Convert.ToChar("0"));
                    }
                    // All six fields are overwritten, including empty values, so an empty EventId
                    // or VariantId clears that label on repaint.
                    tagToChange.DayTypeId = cellsModifications.DayTypeId;
                    tagToChange.EventId = cellsModifications.EventId;
                    tagToChange.WorkdayId = cellsModifications.WorkdayId;
                    tagToChange.VariantId = cellsModifications.VariantId;
                    tagToChange.VariantType = cellsModifications.VariantType;
                    tagToChange.Comments = cellsModifications.Comments;
                    PaintDay(tagToChange);
                    // Removing inside foreach is only valid because of the immediate break after
                    // the first match.
                    foreach (DayInfo m_listDayInfoModifiedItem in m_listDayInfoModified)
                    {
                        if (m_listDayInfoModifiedItem.Date == tagToChange.Date)
                        {
                            m_listDayInfoModified.Remove(m_listDayInfoModifiedItem);
                            break;
                        }
                    }
                    // The edited copy goes to the end of the list, so the list runs in the order
                    // of the latest edits.
                    m_listDayInfoModified.Add(tagToChange);
                    if (ListEmployeesDaysWithoutData != null)
                    {
                        // Once edited, a date no longer counts as lacking data, so navigation
                        // skips it.
                        ListEmployeesDaysWithoutData.RemoveAll((EmployeeDay x) => x.Date == tagToChange.Date);
                    }
                }
            }
        }

        /// <summary>
        /// Puts back on every selected day cell the day the calendar holds (as in LoadCalendarData, an
        /// employee's private day wins over the shared one; a blank cell when there is none) and drops
        /// its pending edit.
        /// </summary>
        public bool LoadSelectedCellCalendarData()
        {
            for (int i = 0; i < 12; i++)
            {
                for (int j = 1; j <= DateTime.DaysInMonth(Convert.ToInt32(Year), i + 1); j++)
                {
                    if (!m_tmExtendedCalendar[i, j].Selected)
                    {
                        continue;
                    }
                    // Built with the same padding as ChangeDataCell, so the RemoveAll below
                    // matches the queued date.
                    string date = Year + (i + 1).ToString().PadLeft(2, '0') + j.ToString().PadLeft(2, '0');
                    // The pending edit is dropped before reading, so the cell shows the stored
                    // state and the next save does not write the old edit.
                    m_listDayInfoModified.RemoveAll((DayInfo x) => x.Date == date);
                    DayInfo dayInfo = default(DayInfo);
                    bool isPrivate = false;
                    // @p0, @p1 and @p2 are bound in order to date, the employee id and IdCalendar.
                    // In shared mode string.Empty is passed for the employee id.
                    bool read = BD.ParameterizedCommand.Read($"SELECT IdTipoDia, IdIncidencia, IdVariante, TipoVariante, IdHorario, Observaciones, Publico FROM CALENDARIO{CompanyId} WHERE Fecha = @p0 AND ((IdCalendario = @p1 AND Publico = 0) OR (IdCalendario = @p2 AND Publico = 1))", (System.Data.Common.DbDataReader reader) =>
                    {
                        // The first row is taken. A later private row replaces a shared one, and
                        // once a private row is held nothing replaces it. For example, rows
                        // arriving shared then private keep the private one.
                        if (dayInfo.Date == null || (!isPrivate && BD.ParameterizedCommand.GetInt(reader, "Publico") == 0))
                        {
                            isPrivate = BD.ParameterizedCommand.GetInt(reader, "Publico") == 0;
                            dayInfo = new DayInfo
                            {
                                Date = date,
                                DayTypeId = BD.ParameterizedCommand.GetString(reader, "IdTipoDia"),
                                EventId = BD.ParameterizedCommand.GetString(reader, "IdIncidencia"),
                                VariantId = BD.ParameterizedCommand.GetString(reader, "IdVariante"),
                                VariantType = (CommonData.EnterpriseRepository.VariantType)BD.ParameterizedCommand.GetInt(reader, "TipoVariante"),
                                WorkdayId = BD.ParameterizedCommand.GetString(reader, "IdHorario"),
                                Comments = BD.ParameterizedCommand.GetString(reader, "Observaciones")
                            };
                        }
                    }, date, IsPublic ? string.Empty : IdEmployee, IdCalendar);
                    // Stops at the first failed read. Cells restored earlier in the loop keep
                    // their restored state.
                    if (!read)
                    {
                        return false;
                    }
                    if (dayInfo.Date != null)
                    {
                        PaintDay(dayInfo);
                    }
                    else
                    {
                        // Makes the cell look as LoadLvCalendarCells left it: no text, no Tag and
                        // the same alternating grey.
                        m_tmExtendedCalendar[i, j].Text = string.Empty;
                        m_tmExtendedCalendar[i, j].Tag = null;
                        m_tmExtendedCalendar[i, j].BackColor = j % 2 == 0 ? Color.LightGray : Color.Gainsboro;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces any queued edit for dayInfo.Date with dayInfo, moving that date to the end of
        /// the queue, and removes the date from the navigation list.
        /// </summary>
        private void ChangeDataListDayInfoModified(DayInfo dayInfo)
        {
            m_listDayInfoModified.RemoveAll((DayInfo x) => x.Date == dayInfo.Date);
            m_listDayInfoModified.Add(dayInfo);
            if (ListEmployeesDaysWithoutData != null)
            {
                ListEmployeesDaysWithoutData.RemoveAll((EmployeeDay x) => x.Date == dayInfo.Date);
            }
        }

        /// <summary>
        /// Sets an exception on one date in the loaded year, filtered by whether the day is a
        /// working day. Dates in another year or with no loaded row are ignored.
        /// </summary>
        public void SelectAndModifyCell(string date, string incidence, EventDays applyTo)
        {
            // Compares the first four characters with Year as text, so date must be in yyyyMMdd
            // form.
            if (date.Substring(0, 4) != Year)
            {
                return;
            }
            int column = Conversor.StringToInt(date.Substring(6, 2));
            int row = Conversor.StringToInt(date.Substring(4, 2));
            // A day without a stored or edited row has a null Tag, so an exception is never added
            // to an empty day.
            if (m_tmExtendedCalendar[row - 1, column].Tag == null)
            {
                return;
            }
            CalendarManager calendarManager = new CalendarManager(CompanyId);
            // This copy is the one ChangeDataCell receives. All its fields come from the cell, so
            // only EventId changes in effect.
            DayInfo dayInfo = (DayInfo)m_tmExtendedCalendar[row - 1, column].Tag;
            // As the calendar managers do: the incident form's "ignore holidays" option changes
            // every day but a holiday (dayType 0), "only working days" only working days.
            DayType dayType = ((ICalendarManager)calendarManager).IsWorkingDay(dayInfo.DayTypeId);
            dayInfo.EventId = incidence;
            switch (applyTo)
            {
                // Any applyTo value not listed leaves the cell and the selection unchanged.
                default:
                    return;
                case EventDays.AllDays:
                    // ChangeDataCell works from the current selection, so the target cell is
                    // selected before the call.
                    m_tmExtendedCalendar.Selections.SelectCell(row - 1, column);
                    ChangeDataCell(dayInfo);
                    break;
                case EventDays.IgnoreHolidays:
                    // 0 is the DayType value that stands for a holiday.
                    if (dayType != 0)
                    {
                        m_tmExtendedCalendar.Selections.SelectCell(row - 1, column);
                        ChangeDataCell(dayInfo);
                    }
                    break;
                case EventDays.OnlyWorkingDays:
                    if (dayType == DayType.WorkingDay)
                    {
                        m_tmExtendedCalendar.Selections.SelectCell(row - 1, column);
                        ChangeDataCell(dayInfo);
                    }
                    break;
            }
        }

        /// <summary>
        /// Forgets queued edits without repainting, so the cells keep showing them until they are
        /// reloaded.
        /// </summary>
        public void ClearListDayInfoModified()
        {
            m_listDayInfoModified.Clear();
        }

        /// <summary>
        /// Saves each edited day as delete-then-insert inside one transaction, stopping at the
        /// first failure. It then also writes IdCalendar onto the employee record keyed by
        /// IdEmployee. The transaction is rolled back if any step fails; only after a commit are
        /// days reprocessed and the selection cleared.
        /// </summary>
        public bool SaveListDayInfoModificated()
        {
            BD.IDB iDB = BD.IDB.Create();
            // The order of these names must match the order of valores below, since
            // TransactionSave pairs them by position.
            string[] campos = new string[9] { "IdCalendario", "Fecha", "Publico", "IdTipoDia", "IdVariante", "TipoVariante", "IdIncidencia", "IdHorario", "Observaciones" };
            string[] valores = new string[0];

            // Starts true, so an empty list goes straight to the employee update and the commit.
            bool saved = true;
            foreach (DayInfo m_listDayInfoModifiedItem in m_listDayInfoModified)
            {
                // Once a step fails, the remaining days are not attempted.
                if (!saved)
                {
                    break;
                }
                if (IsPublic)
                {
                    // Removes the existing row for this calendar/date/visibility first so the save
                    // acts as an upsert on that key.
                    saved = iDB.TransactionDelete("CALENDARIO" + CompanyId, "IdCalendario = '" + SqlText(IdCalendar) + "' AND Fecha = '" + SqlText(m_listDayInfoModifiedItem.Date) + "' AND Publico = " + Conversor.BoolToString(IsPublic));
                    if (saved)
                    {
                        // Shared rows are keyed by IdCalendar. The Publico column gets the text
                        // that Conversor.BoolToString makes from IsPublic.
                        valores = new string[9] { IdCalendar, m_listDayInfoModifiedItem.Date, Conversor.BoolToString(IsPublic), m_listDayInfoModifiedItem.DayTypeId, m_listDayInfoModifiedItem.VariantId, ((int)m_listDayInfoModifiedItem.VariantType).ToString(), m_listDayInfoModifiedItem.EventId, m_listDayInfoModifiedItem.WorkdayId, m_listDayInfoModifiedItem.Comments };
                    }
                }
                else
                {
                    saved = iDB.TransactionDelete("CALENDARIO" + CompanyId, "IdCalendario = '" + SqlText(IdEmployee) + "' AND Fecha = '" + SqlText(m_listDayInfoModifiedItem.Date) + "' AND Publico = " + Conversor.BoolToString(IsPublic));
                    if (saved)
                    {
                        // Private rows are keyed by IdEmployee instead of the calendar id.
                        valores = new string[9] { IdEmployee, m_listDayInfoModifiedItem.Date, Conversor.BoolToString(IsPublic), m_listDayInfoModifiedItem.DayTypeId, m_listDayInfoModifiedItem.VariantId, ((int)m_listDayInfoModifiedItem.VariantType).ToString(), m_listDayInfoModifiedItem.EventId, m_listDayInfoModifiedItem.WorkdayId, m_listDayInfoModifiedItem.Comments };
                    }
                }
                if (saved)
                {
                    // The insert runs only after its delete succeeded, and it uses valores from
                    // this same iteration.
                    saved = iDB.TransactionSave("CALENDARIO" + CompanyId, campos, valores);
                }
                if (saved)
                {
                    // m_calendarState gets the saved day appended rather than replaced, so it may
                    // hold two states for the same date.
                    m_calendarState.m_days.Add(new DayState(Conversor.StringToDate(m_listDayInfoModifiedItem.Date), m_listDayInfoModifiedItem.DayTypeId, m_listDayInfoModifiedItem.VariantId, m_listDayInfoModifiedItem.VariantType, m_listDayInfoModifiedItem.EventId, m_listDayInfoModifiedItem.WorkdayId, m_listDayInfoModifiedItem.Comments));
                }
            }
            if (saved)
            {
                // Runs in both modes. It writes IdCalendar into IdCalendario of the EMPLEADOS row
                // whose Codigo is IdEmployee.
                saved = iDB.TransactionSave("EMPLEADOS" + CompanyId, new string[1] { "IdCalendario" }, new string[1] { IdCalendar }, "Codigo = '" + SqlText(IdEmployee) + "'");
            }
            if (saved)
            {
                // Nothing written above is final until this commit succeeds.
                saved = iDB.CommitTransaction();
            }
            if (!saved)
            {
                // A failed delete, insert, employee update or commit undoes the whole batch.
                iDB.RollbackTransaction();
            }
            if (saved)
            {
                // Runs only after a commit, so reprocessing sees the saved rows. Its result does
                // not change what this method returns.
                CloseModifiedDays();
            }
            if (saved)
            {
                ClearSelection();
            }
            return saved;
        }

        /// <summary>
        /// Reruns punch processing for each saved day. For a shared calendar this covers every
        /// employee assigned to it; otherwise it covers only IdEmployee.
        /// </summary>
        private bool CloseModifiedDays()
        {
            // Stays empty in employee mode, where only IdEmployee is processed.
            List<string> employeeIds = new List<string>();
            bool processed = true;
            if (IsPublic)
            {
                // Collects every employee whose EMPLEADOS.IdCalendario equals IdCalendar.
                BD.IDB iDB = BD.IDB.Create($"SELECT Codigo FROM EMPLEADOS{CompanyId} WHERE IdCalendario = '{SqlText(IdCalendar)}'");
                while (iDB.Read())
                {
                    employeeIds.Add(iDB.GetString("Codigo"));
                }
                iDB.CloseReader();
                if (iDB.HasErrors)
                {
                    return false;
                }
            }
            // Walks the queued edits. This method does not clear the list;
            // ClearListDayInfoModified does that.
            foreach (DayInfo listDayInfoModified in m_listDayInfoModified)
            {
                if (IsPublic)
                {
                    foreach (string item in employeeIds)
                    {
                        // A failure stops the employees for this day, but the outer loop continues
                        // and processed is overwritten by later days, so only the last result is
                        // returned.
                        processed = DoClosureModifiedDays(item, listDayInfoModified);
                        if (!processed)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // In employee mode each queued day is processed once, for IdEmployee.
                    processed = DoClosureModifiedDays(IdEmployee, listDayInfoModified);
                }
            }
            return processed;
        }

        /// <summary>
        /// Reprocesses one employee-day. In shared mode it is skipped when the employee has a
        /// private row for that date, since the shared edit does not apply to them.
        /// </summary>
        private bool DoClosureModifiedDays(string idEmployee, DayInfo dayInfoModified)
        {
            // A new PunchClosure and CalendarManager are created for each employee-day pair.
            PunchClosure punchClosure = new PunchClosure(CompanyId, frmMain.GetInstance().DbManager);
            CalendarManager calendarManager = new CalendarManager(CompanyId);
            // Both flags start true and are overwritten by the calls that follow.
            bool existPrivateConf = true;
            bool processed = true;
            // StartManagers(true) must succeed before anything is read or processed.
            processed = ((NorreTra.Punches.IPunchClosure)punchClosure).StartManagers(true);
            if (processed)
            {
                processed = ExistsPrivateConf(idEmployee, dayInfoModified, out existPrivateConf);
            }
            // Employee mode always processes. Shared mode processes only employees who have no
            // private row for the date.
            if (processed && (!IsPublic || !existPrivateConf))
            {
                string workday = string.Empty;
                DateTime date = Conversor.StringToDate(dayInfoModified.Date);
                DayInfo dayInfo = default(DayInfo);
                if (processed)
                {
                    // GetDayInfo works out the employee's effective day for the date, and its
                    // VariantId and VariantType pick the workday source below.
                    processed = ((ICalendarManager)calendarManager).GetDayInfo(date, idEmployee, out dayInfo);
                    // A temporary variant resolves its workday from the employee's base workday;
                    // otherwise the workday recorded in CIERRE for that day is used. Its result is
                    // not checked, so processed stays true.
                    if (dayInfo.VariantId != string.Empty && dayInfo.VariantType == CommonData.EnterpriseRepository.VariantType.Temporary)
                    {
                        NorreTra.EmployeeSpace.Employee employee = ((NorreTra.Punches.IPunchClosure)punchClosure).GetEmployee(idEmployee);
                        punchClosure.SearchVariant(employee.WorkdayId, dayInfo.VariantId, ref workday);
                    }
                    else if (processed)
                    {
                        // In this branch a failed CIERRE lookup stops processing.
                        processed = GetWorkday(idEmployee, Conversor.DateToString(date), ref workday);
                    }
                }
                if (processed)
                {
                    // The range is the single day from DateTime.FromDay, processed with the
                    // ClosureLeavingInterval option and the resolved workday.
                    processed = ((NorreTra.Punches.IPunchClosure)punchClosure).ProcessPunches(CommonData.Punches.ClosureOverwrite.ClosureLeavingInterval, idEmployee, Shared.Common.DateTimeRange.FromDay(date), workday);
                }
            }
            return processed;
        }

        private bool ExistsPrivateConf(string employeeId, DayInfo dayInfoModified, out bool existPrivateConf)
        {
            // Looks for a private row for this employee and date only.
            BD.IDB iDB = BD.IDB.Create($"SELECT IdCalendario FROM CALENDARIO{CompanyId} WHERE IdCalendario = '{SqlText(employeeId)}' AND Publico = 0 AND Fecha = '{SqlText(dayInfoModified.Date)}'");
            existPrivateConf = false;
            // A single row is enough, and its contents are not read.
            if (iDB.Read())
            {
                existPrivateConf = true;
            }
            iDB.CloseReader();
            // existPrivateConf is valid only when this returns true.
            return !iDB.HasErrors;
        }

        /// <summary>
        /// Leaves workday unchanged when no row matches; rows with TipoDia 'I' or 'D' are excluded.
        /// Returns false only on a DB error.
        /// </summary>
        public bool GetWorkday(string idEmployee, string day, ref string workday)
        {
            // CIERRE is read per company, like the calendar tables.
            BD.IDB iDB = BD.IDB.Create();
            iDB.Query($"SELECT Incidencia FROM CIERRE{CompanyId} WHERE Fecha = '{SqlText(day)}' AND IdEmpleado = '{SqlText(idEmployee)}' AND TipoDia <> 'I' AND TipoDia <> 'D'");
            if (iDB.Read())
            {
                // Only the first matching row is used.
                workday = iDB.GetString("Incidencia");
            }
            iDB.CloseReader();
            return !iDB.HasErrors;
        }

        /// <summary>
        /// components owns tmrTTT, so disposing it stops and releases the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds tcMes and the 31 day columns, adds them to m_cmExtendedCalendar in order, and
        /// sets row height 25 and header height 28. It wires the table's mouse, click and header
        /// events, sets the 1000 ms timer, and hooks the control's own MouseLeave to
        /// m_lvExtendedCalendar_Leave.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarExtended));
            tcMes = new XPTable.Models.TextColumn();
            tc1 = new XPTable.Models.TextColumn();
            tc2 = new XPTable.Models.TextColumn();
            tc3 = new XPTable.Models.TextColumn();
            tc4 = new XPTable.Models.TextColumn();
            tc5 = new XPTable.Models.TextColumn();
            tc6 = new XPTable.Models.TextColumn();
            tc7 = new XPTable.Models.TextColumn();
            tc8 = new XPTable.Models.TextColumn();
            tc9 = new XPTable.Models.TextColumn();
            tc10 = new XPTable.Models.TextColumn();
            tc11 = new XPTable.Models.TextColumn();
            tc12 = new XPTable.Models.TextColumn();
            tc13 = new XPTable.Models.TextColumn();
            tc14 = new XPTable.Models.TextColumn();
            tc15 = new XPTable.Models.TextColumn();
            tc16 = new XPTable.Models.TextColumn();
            tc17 = new XPTable.Models.TextColumn();
            tc18 = new XPTable.Models.TextColumn();
            tc19 = new XPTable.Models.TextColumn();
            tc20 = new XPTable.Models.TextColumn();
            tc21 = new XPTable.Models.TextColumn();
            tc22 = new XPTable.Models.TextColumn();
            tc23 = new XPTable.Models.TextColumn();
            tc24 = new XPTable.Models.TextColumn();
            tc25 = new XPTable.Models.TextColumn();
            tc26 = new XPTable.Models.TextColumn();
            tc27 = new XPTable.Models.TextColumn();
            tc28 = new XPTable.Models.TextColumn();
            tc29 = new XPTable.Models.TextColumn();
            tc30 = new XPTable.Models.TextColumn();
            tc31 = new XPTable.Models.TextColumn();
            m_lvExtendedCalendar = new DrasaNix.LiteTable();
            m_cmExtendedCalendar = new XPTable.Models.ColumnModel();
            m_tmExtendedCalendar = new XPTable.Models.TableModel();
            this.tmrTTT = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvExtendedCalendar)).BeginInit();
            this.SuspendLayout();
            // 
            // tcMes
            // 
            this.tcMes.CanChangeVisibility = false;
            this.tcMes.DataType = XPTable.Editors.Input.Text;
            this.tcMes.Editable = false;
            this.tcMes.IsNullable = false;
            this.tcMes.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tcMes.MaximumWidth = 1024;
            this.tcMes.MaxLength = 255;
            this.tcMes.MinimumWidth = 16;
            this.tcMes.Selectable = true;
            this.tcMes.Separator = XPTable.Editors.Character.Dot;
            this.tcMes.Sortable = false;
            resources.ApplyResources(this.tcMes, "tcMes");
            this.tcMes.Width = 80;
            // 
            // tc1
            // 
            this.tc1.Alignment = XPTable.Models.ColumnAlignment.Center;
            this.tc1.CanChangeVisibility = false;
            this.tc1.DataType = XPTable.Editors.Input.Text;
            this.tc1.Editable = false;
            this.tc1.IsNullable = false;
            this.tc1.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc1.MaximumWidth = 1024;
            this.tc1.MaxLength = 255;
            this.tc1.MinimumWidth = 20;
            this.tc1.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc1, "tc1");
            this.tc1.ToolTipText = "";
            this.tc1.Width = 28;
            // 
            // tc2
            // 
            this.tc2.CanChangeVisibility = false;
            this.tc2.DataType = XPTable.Editors.Input.Text;
            this.tc2.Editable = false;
            this.tc2.IsNullable = false;
            this.tc2.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc2.MaximumWidth = 1024;
            this.tc2.MaxLength = 255;
            this.tc2.MinimumWidth = 20;
            this.tc2.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc2, "tc2");
            this.tc2.ToolTipText = "";
            this.tc2.Width = 28;
            // 
            // tc3
            // 
            this.tc3.CanChangeVisibility = false;
            this.tc3.DataType = XPTable.Editors.Input.Text;
            this.tc3.Editable = false;
            this.tc3.IsNullable = false;
            this.tc3.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc3.MaximumWidth = 1024;
            this.tc3.MaxLength = 255;
            this.tc3.MinimumWidth = 20;
            this.tc3.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc3, "tc3");
            this.tc3.ToolTipText = "";
            this.tc3.Width = 28;
            // 
            // tc4
            // 
            this.tc4.CanChangeVisibility = false;
            this.tc4.DataType = XPTable.Editors.Input.Text;
            this.tc4.Editable = false;
            this.tc4.IsNullable = false;
            this.tc4.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc4.MaximumWidth = 1024;
            this.tc4.MaxLength = 255;
            this.tc4.MinimumWidth = 20;
            this.tc4.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc4, "tc4");
            this.tc4.ToolTipText = "";
            this.tc4.Width = 28;
            // 
            // tc5
            // 
            this.tc5.CanChangeVisibility = false;
            this.tc5.DataType = XPTable.Editors.Input.Text;
            this.tc5.Editable = false;
            this.tc5.IsNullable = false;
            this.tc5.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc5.MaximumWidth = 1024;
            this.tc5.MaxLength = 255;
            this.tc5.MinimumWidth = 20;
            this.tc5.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc5, "tc5");
            this.tc5.ToolTipText = "";
            this.tc5.Width = 28;
            // 
            // tc6
            // 
            this.tc6.CanChangeVisibility = false;
            this.tc6.DataType = XPTable.Editors.Input.Text;
            this.tc6.Editable = false;
            this.tc6.IsNullable = false;
            this.tc6.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc6.MaximumWidth = 1024;
            this.tc6.MaxLength = 255;
            this.tc6.MinimumWidth = 20;
            this.tc6.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc6, "tc6");
            this.tc6.ToolTipText = "";
            this.tc6.Width = 28;
            // 
            // tc7
            // 
            this.tc7.CanChangeVisibility = false;
            this.tc7.DataType = XPTable.Editors.Input.Text;
            this.tc7.Editable = false;
            this.tc7.IsNullable = false;
            this.tc7.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc7.MaximumWidth = 1024;
            this.tc7.MaxLength = 255;
            this.tc7.MinimumWidth = 20;
            this.tc7.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc7, "tc7");
            this.tc7.ToolTipText = "";
            this.tc7.Width = 28;
            // 
            // tc8
            // 
            this.tc8.CanChangeVisibility = false;
            this.tc8.DataType = XPTable.Editors.Input.Text;
            this.tc8.Editable = false;
            this.tc8.IsNullable = false;
            this.tc8.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc8.MaximumWidth = 1024;
            this.tc8.MaxLength = 255;
            this.tc8.MinimumWidth = 20;
            this.tc8.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc8, "tc8");
            this.tc8.ToolTipText = "";
            this.tc8.Width = 28;
            // 
            // tc9
            // 
            this.tc9.CanChangeVisibility = false;
            this.tc9.DataType = XPTable.Editors.Input.Text;
            this.tc9.Editable = false;
            this.tc9.IsNullable = false;
            this.tc9.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc9.MaximumWidth = 1024;
            this.tc9.MaxLength = 255;
            this.tc9.MinimumWidth = 20;
            this.tc9.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc9, "tc9");
            this.tc9.ToolTipText = "";
            this.tc9.Width = 28;
            // 
            // tc10
            // 
            this.tc10.CanChangeVisibility = false;
            this.tc10.DataType = XPTable.Editors.Input.Text;
            this.tc10.Editable = false;
            this.tc10.IsNullable = false;
            this.tc10.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc10.MaximumWidth = 1024;
            this.tc10.MaxLength = 255;
            this.tc10.MinimumWidth = 20;
            this.tc10.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc10, "tc10");
            this.tc10.ToolTipText = "";
            this.tc10.Width = 28;
            // 
            // tc11
            // 
            this.tc11.CanChangeVisibility = false;
            this.tc11.DataType = XPTable.Editors.Input.Text;
            this.tc11.Editable = false;
            this.tc11.IsNullable = false;
            this.tc11.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc11.MaximumWidth = 1024;
            this.tc11.MaxLength = 255;
            this.tc11.MinimumWidth = 20;
            this.tc11.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc11, "tc11");
            this.tc11.ToolTipText = "";
            this.tc11.Width = 28;
            // 
            // tc12
            // 
            this.tc12.CanChangeVisibility = false;
            this.tc12.DataType = XPTable.Editors.Input.Text;
            this.tc12.Editable = false;
            this.tc12.IsNullable = false;
            this.tc12.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc12.MaximumWidth = 1024;
            this.tc12.MaxLength = 255;
            this.tc12.MinimumWidth = 20;
            this.tc12.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc12, "tc12");
            this.tc12.ToolTipText = "";
            this.tc12.Width = 28;
            // 
            // tc13
            // 
            this.tc13.CanChangeVisibility = false;
            this.tc13.DataType = XPTable.Editors.Input.Text;
            this.tc13.Editable = false;
            this.tc13.IsNullable = false;
            this.tc13.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc13.MaximumWidth = 1024;
            this.tc13.MaxLength = 255;
            this.tc13.MinimumWidth = 20;
            this.tc13.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc13, "tc13");
            this.tc13.ToolTipText = "";
            this.tc13.Width = 28;
            // 
            // tc14
            // 
            this.tc14.CanChangeVisibility = false;
            this.tc14.DataType = XPTable.Editors.Input.Text;
            this.tc14.Editable = false;
            this.tc14.IsNullable = false;
            this.tc14.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc14.MaximumWidth = 1024;
            this.tc14.MaxLength = 255;
            this.tc14.MinimumWidth = 20;
            this.tc14.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc14, "tc14");
            this.tc14.ToolTipText = "";
            this.tc14.Width = 28;
            // 
            // tc15
            // 
            this.tc15.CanChangeVisibility = false;
            this.tc15.DataType = XPTable.Editors.Input.Text;
            this.tc15.Editable = false;
            this.tc15.IsNullable = false;
            this.tc15.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc15.MaximumWidth = 1024;
            this.tc15.MaxLength = 255;
            this.tc15.MinimumWidth = 20;
            this.tc15.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc15, "tc15");
            this.tc15.ToolTipText = "";
            this.tc15.Width = 28;
            // 
            // tc16
            // 
            this.tc16.CanChangeVisibility = false;
            this.tc16.DataType = XPTable.Editors.Input.Text;
            this.tc16.Editable = false;
            this.tc16.IsNullable = false;
            this.tc16.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc16.MaximumWidth = 1024;
            this.tc16.MaxLength = 255;
            this.tc16.MinimumWidth = 20;
            this.tc16.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc16, "tc16");
            this.tc16.ToolTipText = "";
            this.tc16.Width = 28;
            // 
            // tc17
            // 
            this.tc17.CanChangeVisibility = false;
            this.tc17.DataType = XPTable.Editors.Input.Text;
            this.tc17.Editable = false;
            this.tc17.IsNullable = false;
            this.tc17.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc17.MaximumWidth = 1024;
            this.tc17.MaxLength = 255;
            this.tc17.MinimumWidth = 20;
            this.tc17.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc17, "tc17");
            this.tc17.ToolTipText = "";
            this.tc17.Width = 28;
            // 
            // tc18
            // 
            this.tc18.CanChangeVisibility = false;
            this.tc18.DataType = XPTable.Editors.Input.Text;
            this.tc18.Editable = false;
            this.tc18.IsNullable = false;
            this.tc18.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc18.MaximumWidth = 1024;
            this.tc18.MaxLength = 255;
            this.tc18.MinimumWidth = 20;
            this.tc18.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc18, "tc18");
            this.tc18.ToolTipText = "";
            this.tc18.Width = 28;
            // 
            // tc19
            // 
            this.tc19.CanChangeVisibility = false;
            this.tc19.DataType = XPTable.Editors.Input.Text;
            this.tc19.Editable = false;
            this.tc19.IsNullable = false;
            this.tc19.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc19.MaximumWidth = 1024;
            this.tc19.MaxLength = 255;
            this.tc19.MinimumWidth = 20;
            this.tc19.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc19, "tc19");
            this.tc19.ToolTipText = "";
            this.tc19.Width = 28;
            // 
            // tc20
            // 
            this.tc20.CanChangeVisibility = false;
            this.tc20.DataType = XPTable.Editors.Input.Text;
            this.tc20.Editable = false;
            this.tc20.IsNullable = false;
            this.tc20.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc20.MaximumWidth = 1024;
            this.tc20.MaxLength = 255;
            this.tc20.MinimumWidth = 20;
            this.tc20.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc20, "tc20");
            this.tc20.ToolTipText = "";
            this.tc20.Width = 28;
            // 
            // tc21
            // 
            this.tc21.CanChangeVisibility = false;
            this.tc21.DataType = XPTable.Editors.Input.Text;
            this.tc21.Editable = false;
            this.tc21.IsNullable = false;
            this.tc21.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc21.MaximumWidth = 1024;
            this.tc21.MaxLength = 255;
            this.tc21.MinimumWidth = 20;
            this.tc21.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc21, "tc21");
            this.tc21.ToolTipText = "";
            this.tc21.Width = 28;
            // 
            // tc22
            // 
            this.tc22.CanChangeVisibility = false;
            this.tc22.DataType = XPTable.Editors.Input.Text;
            this.tc22.Editable = false;
            this.tc22.IsNullable = false;
            this.tc22.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc22.MaximumWidth = 1024;
            this.tc22.MaxLength = 255;
            this.tc22.MinimumWidth = 20;
            this.tc22.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc22, "tc22");
            this.tc22.ToolTipText = "";
            this.tc22.Width = 28;
            // 
            // tc23
            // 
            this.tc23.CanChangeVisibility = false;
            this.tc23.DataType = XPTable.Editors.Input.Text;
            this.tc23.Editable = false;
            this.tc23.IsNullable = false;
            this.tc23.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc23.MaximumWidth = 1024;
            this.tc23.MaxLength = 255;
            this.tc23.MinimumWidth = 20;
            this.tc23.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc23, "tc23");
            this.tc23.ToolTipText = "";
            this.tc23.Width = 28;
            // 
            // tc24
            // 
            this.tc24.CanChangeVisibility = false;
            this.tc24.DataType = XPTable.Editors.Input.Text;
            this.tc24.Editable = false;
            this.tc24.IsNullable = false;
            this.tc24.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc24.MaximumWidth = 1024;
            this.tc24.MaxLength = 255;
            this.tc24.MinimumWidth = 20;
            this.tc24.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc24, "tc24");
            this.tc24.ToolTipText = "";
            this.tc24.Width = 28;
            // 
            // tc25
            // 
            this.tc25.CanChangeVisibility = false;
            this.tc25.DataType = XPTable.Editors.Input.Text;
            this.tc25.Editable = false;
            this.tc25.IsNullable = false;
            this.tc25.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc25.MaximumWidth = 1024;
            this.tc25.MaxLength = 255;
            this.tc25.MinimumWidth = 20;
            this.tc25.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc25, "tc25");
            this.tc25.ToolTipText = "";
            this.tc25.Width = 28;
            // 
            // tc26
            // 
            this.tc26.CanChangeVisibility = false;
            this.tc26.DataType = XPTable.Editors.Input.Text;
            this.tc26.Editable = false;
            this.tc26.IsNullable = false;
            this.tc26.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc26.MaximumWidth = 1024;
            this.tc26.MaxLength = 255;
            this.tc26.MinimumWidth = 20;
            this.tc26.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc26, "tc26");
            this.tc26.ToolTipText = "";
            this.tc26.Width = 28;
            // 
            // tc27
            // 
            this.tc27.CanChangeVisibility = false;
            this.tc27.DataType = XPTable.Editors.Input.Text;
            this.tc27.Editable = false;
            this.tc27.IsNullable = false;
            this.tc27.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc27.MaximumWidth = 1024;
            this.tc27.MaxLength = 255;
            this.tc27.MinimumWidth = 20;
            this.tc27.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc27, "tc27");
            this.tc27.ToolTipText = "";
            this.tc27.Width = 28;
            // 
            // tc28
            // 
            this.tc28.CanChangeVisibility = false;
            this.tc28.DataType = XPTable.Editors.Input.Text;
            this.tc28.Editable = false;
            this.tc28.IsNullable = false;
            this.tc28.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc28.MaximumWidth = 1024;
            this.tc28.MaxLength = 255;
            this.tc28.MinimumWidth = 20;
            this.tc28.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc28, "tc28");
            this.tc28.ToolTipText = "";
            this.tc28.Width = 28;
            // 
            // tc29
            // 
            this.tc29.CanChangeVisibility = false;
            this.tc29.DataType = XPTable.Editors.Input.Text;
            this.tc29.Editable = false;
            this.tc29.IsNullable = false;
            this.tc29.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc29.MaximumWidth = 1024;
            this.tc29.MaxLength = 255;
            this.tc29.MinimumWidth = 20;
            this.tc29.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc29, "tc29");
            this.tc29.ToolTipText = "";
            this.tc29.Width = 28;
            // 
            // tc30
            // 
            this.tc30.CanChangeVisibility = false;
            this.tc30.DataType = XPTable.Editors.Input.Text;
            this.tc30.Editable = false;
            this.tc30.IsNullable = false;
            this.tc30.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc30.MaximumWidth = 1024;
            this.tc30.MaxLength = 255;
            this.tc30.MinimumWidth = 20;
            this.tc30.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc30, "tc30");
            this.tc30.ToolTipText = "";
            this.tc30.Width = 28;
            // 
            // tc31
            // 
            this.tc31.CanChangeVisibility = false;
            this.tc31.DataType = XPTable.Editors.Input.Text;
            this.tc31.Editable = false;
            this.tc31.IsNullable = false;
            this.tc31.LineAlignment = XPTable.Models.RowAlignment.Bottom;
            this.tc31.MaximumWidth = 1024;
            this.tc31.MaxLength = 255;
            this.tc31.MinimumWidth = 20;
            this.tc31.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tc31, "tc31");
            this.tc31.ToolTipText = "";
            this.tc31.Width = 28;
            // 
            // m_lvExtendedCalendar
            // 
            this.m_lvExtendedCalendar.ColumnModel = this.m_cmExtendedCalendar;
            this.m_lvExtendedCalendar.ColumnResizing = false;
            resources.ApplyResources(this.m_lvExtendedCalendar, "m_lvExtendedCalendar");
            this.m_lvExtendedCalendar.EnableToolTips = true;
            this.m_lvExtendedCalendar.GridLines = XPTable.Models.GridLines.None;
            this.m_lvExtendedCalendar.HeaderFont = new System.Drawing.Font("Verdana", 8.25F);
            this.m_lvExtendedCalendar.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvExtendedCalendar.HScroll = false;
            this.m_lvExtendedCalendar.MultiSelect = true;
            this.m_lvExtendedCalendar.Name = "m_lvExtendedCalendar";
            this.m_lvExtendedCalendar.SelectionStyle = XPTable.Models.SelectionStyle.Grid;
            this.m_lvExtendedCalendar.TableModel = this.m_tmExtendedCalendar;
            this.m_lvExtendedCalendar.UnfocusedSelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.m_lvExtendedCalendar.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_lvExtendedCalendar.VScroll = true;
            this.m_lvExtendedCalendar.CellMouseEnter += new XPTable.Events.CellMouseEventHandler(m_lvExtendedCalendar_CellMouseEnter);
            this.m_lvExtendedCalendar.CellMouseLeave += new XPTable.Events.CellMouseEventHandler(m_lvExtendedCalendar_CellMouseLeave);
            this.m_lvExtendedCalendar.CellClick += new XPTable.Events.CellMouseEventHandler(m_lvExtendedCalendar_CellClick);
            this.m_lvExtendedCalendar.HeaderClick += new XPTable.Events.HeaderMouseEventHandler(m_lvExtendedCalendar_HeaderClick);
            this.m_lvExtendedCalendar.MouseMove += new System.Windows.Forms.MouseEventHandler(m_lvExtendedCalendar_MouseMove);
            // 
            // m_cmExtendedCalendar
            // 
            this.m_cmExtendedCalendar.Columns.AddRange(new XPTable.Models.Column[] {
            this.tcMes,
            this.tc1,
            this.tc2,
            this.tc3,
            this.tc4,
            this.tc5,
            this.tc6,
            this.tc7,
            this.tc8,
            this.tc9,
            this.tc10,
            this.tc11,
            this.tc12,
            this.tc13,
            this.tc14,
            this.tc15,
            this.tc16,
            this.tc17,
            this.tc18,
            this.tc19,
            this.tc20,
            this.tc21,
            this.tc22,
            this.tc23,
            this.tc24,
            this.tc25,
            this.tc26,
            this.tc27,
            this.tc28,
            this.tc29,
            this.tc30,
            this.tc31});
            this.m_cmExtendedCalendar.HeaderHeight = 28;
            // 
            // m_tmExtendedCalendar
            // 
            this.m_tmExtendedCalendar.RowHeight = 25;
            // 
            // tmrTTT
            // 
            this.tmrTTT.Interval = 1000;
            this.tmrTTT.Tick += new System.EventHandler(this.tmrTTT_Tick);
            // 
            // CalendarExtended
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lvExtendedCalendar);
            this.MinimumSize = new System.Drawing.Size(950, 250);
            this.Name = "CalendarExtended";
            this.MouseLeave += new System.EventHandler(m_lvExtendedCalendar_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvExtendedCalendar)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
