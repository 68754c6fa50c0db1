/*
 * Draws a month grid by hand. The shown month m_month (always the 1st) decides what is painted,
 * and the marked day m_value and the MinDate to MaxDate range decide colours and which days can be
 * clicked. ShowMonth is the one place that changes the shown month; it keeps the optional year
 * up-down box in step and repaints. Clicks in the header step months, and clicks in the grid pick
 * a day. OnPaint recomputes every cell through DayAt, so drawing and hit testing share the same
 * layout.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DrasaNix
{
    /// <summary>
    /// One-month calendar that the date picker drops down: a header with the month (and, with
    /// ShowYear, the year as text or in an up-down box), the week day names and a 6 x 7 grid of
    /// days. The arrows of the header move one month; a click on a day between MinDate and
    /// MaxDate makes it the Value and raises DaySelected.
    /// </summary>
    public class MonthCalendar : Control
    {
        /// <summary>
        /// These sizes are used by the constructor, OnPaint and OnMouseDown alike, so the drawn
        /// cells and the clickable cells always match.
        /// </summary>
        private const int CellWidth = 24;
        private const int CellHeight = 18;
        private const int HeaderHeight = 24;
        private const int WeekDaysHeight = 18;

        /// <summary>
        /// These are the limits of the shown month. The grid spans from up to 6 days before the 1st
        /// to 41 days after it, so these limits keep every drawn day inside DateTime's range.
        /// </summary>
        private static readonly DateTime FirstMonth = new DateTime(1753, 1, 1);
        private static readonly DateTime LastMonth = new DateTime(9998, 12, 1);
        private static readonly Color EnterpriseHeader = Color.FromArgb(121, 188, 40);

        private DateTime m_value = DateTime.Today;
        private DateTime m_minDate = DateTimePicker.MinimumDateTime;
        private DateTime m_maxDate = DateTimePicker.MaximumDateTime;
        private DateTime m_month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        private bool m_showYear = true;
        private bool m_applyEnterpriseStyle;
        private YearDisplayMode m_yearDisplayMethod = YearDisplayMode.Label;
        private readonly NumericUpDown m_yearBox;

        public event DaySelectedEventHandler DaySelected;

        public MonthCalendar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            // Seven cells plus a 1 pixel border on each side give 170 × 152 pixels.
            Size = new Size(7 * CellWidth + 2, HeaderHeight + WeekDaysHeight + 6 * CellHeight + 2);
            m_yearBox = new NumericUpDown();
            m_yearBox.Minimum = FirstMonth.Year;
            m_yearBox.Maximum = LastMonth.Year;
            m_yearBox.Width = 52;
            // Placed at the right end of the header, leaving 22 pixels for the ">" arrow.
            m_yearBox.Location = new Point(Width - 52 - 22, 2);
            m_yearBox.Visible = false;
            // A new year keeps the shown month number. The handler is attached after Minimum and
            // Maximum are set, so those settings do not trigger it.
            m_yearBox.ValueChanged += delegate { ShowMonth(new DateTime((int)m_yearBox.Value, m_month.Month, 1)); };
            Controls.Add(m_yearBox);
        }

        public bool ApplyEnterpriseStyle
        {
            get { return m_applyEnterpriseStyle; }
            set { m_applyEnterpriseStyle = value; Invalidate(); }
        }

        /// <summary>Whether the header shows the year beside the month.</summary>
        public bool ShowYear
        {
            get { return m_showYear; }
            set { m_showYear = value; UpdateYearBox(); Invalidate(); }
        }

        /// <summary>The year in the header as text, or in an up-down box that changes it.</summary>
        public YearDisplayMode YearDisplayMethod
        {
            get { return m_yearDisplayMethod; }
            set { m_yearDisplayMethod = value; UpdateYearBox(); Invalidate(); }
        }

        public DateTime MinDate
        {
            get { return m_minDate; }
            set { m_minDate = value.Date; Invalidate(); }
        }

        public DateTime MaxDate
        {
            get { return m_maxDate; }
            set { m_maxDate = value.Date; Invalidate(); }
        }

        /// <summary>The marked day; setting it shows its month.</summary>
        public DateTime Value
        {
            get { return m_value; }
            set
            {
                m_value = value.Date;
                DateTime month = new DateTime(m_value.Year, m_value.Month, 1);
                // Only the shown month is clamped to FirstMonth..LastMonth; the marked day itself
                // is stored as given, without its time.
                ShowMonth(month < FirstMonth ? FirstMonth : month > LastMonth ? LastMonth : month);
            }
        }

        private void ShowMonth(DateTime month)
        {
            m_month = month;
            UpdateYearBox();
            Invalidate();
        }

        private void UpdateYearBox()
        {
            // Visibility and value are set together, so the box shows the current year when it
            // appears.
            m_yearBox.Visible = m_showYear && m_yearDisplayMethod == YearDisplayMode.UpDownBox;
            // Setting Value raises ValueChanged, which calls ShowMonth and so this method again;
            // the comparison ends that loop after one round.
            if (m_yearBox.Value != m_month.Year)
                m_yearBox.Value = m_month.Year;
        }

        /// <summary>The day drawn in the grid cell of the given row (0..5) and column (0..6).</summary>
        private DateTime DayAt(int row, int column)
        {
            // Example: with Monday as the first day of the week and a month starting on a
            // Wednesday, (3 − 1 + 7) % 7 = 2, so row 0 column 0 is the Monday two days before.
            int firstColumn = ((int)m_month.DayOfWeek - (int)FirstDayOfWeek + 7) % 7;
            return m_month.AddDays(row * 7 + column - firstColumn);
        }

        private static DayOfWeek FirstDayOfWeek
        {
            get { return CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek; }
        }

        private bool IsSelectable(DateTime day)
        {
            // Both bounds are inclusive; the setters strip times, so whole days are compared.
            return day >= m_minDate && day <= m_maxDate;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            if (e.Y < HeaderHeight)
            {
                // The left and right 20 pixels of the header are the arrows. Clicks elsewhere in
                // the header do nothing, and no step goes past FirstMonth or LastMonth.
                if (e.X < 20 && m_month.AddMonths(-1) >= FirstMonth)
                    ShowMonth(m_month.AddMonths(-1));
                else if (e.X > Width - 20 && m_month.AddMonths(1) <= LastMonth)
                    ShowMonth(m_month.AddMonths(1));
                return;
            }
            int top = HeaderHeight + WeekDaysHeight;
            if (e.Y < top || e.X < 1 || e.X >= 1 + 7 * CellWidth)
                return;
            // Example: a click at y 80 is row (80 − 42) / 18 = 2, and x 50 is column (50 − 1) / 24
            // = 2; a click below the sixth row is ignored.
            int row = (e.Y - top) / CellHeight;
            if (row > 5)
                return;
            DateTime day = DayAt(row, (e.X - 1) / CellWidth);
            if (!IsSelectable(day))
                return;
            m_value = day;
            // Clicking a day of the neighbouring month shown in the grid switches the view to that
            // month.
            ShowMonth(new DateTime(day.Year, day.Month, 1));
            if (DaySelected != null)
                DaySelected(this, new DaySelectedEventArgs(day));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            DateTimeFormatInfo names = CultureInfo.CurrentCulture.DateTimeFormat;
            Color headerBack = m_applyEnterpriseStyle ? EnterpriseHeader : SystemColors.ActiveCaption;
            Color headerText = m_applyEnterpriseStyle ? Color.White : SystemColors.ActiveCaptionText;
            Rectangle header = new Rectangle(0, 0, Width, HeaderHeight);
            using (Brush back = new SolidBrush(headerBack))
                g.FillRectangle(back, header);
            string title = names.GetMonthName(m_month.Month);
            // The year is written into the title only in Label mode; in UpDownBox mode the title
            // area is narrowed to end where the box begins.
            if (m_showYear && m_yearDisplayMethod == YearDisplayMode.Label)
                title += " " + m_month.Year;
            Rectangle titleArea = m_yearBox.Visible ? new Rectangle(20, 0, m_yearBox.Left - 20, HeaderHeight) : header;
            TextRenderer.DrawText(g, title, Font, titleArea, headerText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            TextRenderer.DrawText(g, "<", Font, new Rectangle(0, 0, 20, HeaderHeight), headerText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            TextRenderer.DrawText(g, ">", Font, new Rectangle(Width - 20, 0, 20, HeaderHeight), headerText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

            for (int c = 0; c < 7; c++)
            {
                DayOfWeek dow = (DayOfWeek)(((int)FirstDayOfWeek + c) % 7);
                Rectangle cell = new Rectangle(1 + c * CellWidth, HeaderHeight, CellWidth, WeekDaysHeight);
                // Week day names are drawn in the header colour, starting at the culture's first
                // day of the week.
                TextRenderer.DrawText(g, names.GetShortestDayName(dow), Font, cell, headerBack, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            for (int r = 0; r < 6; r++)
            {
                for (int c = 0; c < 7; c++)
                {
                    DateTime day = DayAt(r, c);
                    Rectangle cell = new Rectangle(1 + c * CellWidth, HeaderHeight + WeekDaysHeight + r * CellHeight, CellWidth, CellHeight);
                    // Out-of-range days are grey, other months' days dark grey and the rest
                    // ForeColor; the marked day then overrides this with a filled cell.
                    Color text = !IsSelectable(day) ? SystemColors.GrayText : day.Month != m_month.Month ? Color.DarkGray : ForeColor;
                    if (day == m_value)
                    {
                        using (Brush mark = new SolidBrush(headerBack))
                            g.FillRectangle(mark, cell);
                        text = headerText;
                    }
                    // Today's red frame is drawn after the fill, so it stays visible on the marked
                    // day.
                    if (day == DateTime.Today)
                    {
                        using (Pen today = new Pen(Color.Red))
                            g.DrawRectangle(today, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
                    }
                    TextRenderer.DrawText(g, day.Day.ToString(), Font, cell, text, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
            using (Pen border = new Pen(headerBack))
                g.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
            // Base painting comes last, so Paint handlers draw over the calendar.
            base.OnPaint(e);
        }
    }
}
