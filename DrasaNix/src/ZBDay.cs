using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrasaNix
{
    /// <summary>
    /// One day cell of the month calendar (Mes): the day number, with the day's incident or variant
    /// in the Event label below it, and the calendar data of the day (day type, incident, variant,
    /// workday, comments). A click selects the day, and Ctrl+click adds it to or takes it from the
    /// selection; a selected day shows the calendar's ColorSelection (which the forms set after the
    /// days are made), and its own ColorMark when it is deselected. The calendar's SelectedDays
    /// holds the selection and its DaySelected is raised with the day.
    /// </summary>
    public class ZBDay : Label
    {
        private readonly Label m_event;

        public ZBDay()
        {
            Size = new Size(32, 32);
            TextAlign = ContentAlignment.TopRight;
            m_event = new Label();
            m_event.Dock = DockStyle.Bottom;
            m_event.Height = 18;
            m_event.BackColor = Color.Transparent;
            m_event.Font = new Font(FontFamily.GenericSansSerif, 6f);
            m_event.TextAlign = ContentAlignment.BottomLeft;
            m_event.Click += delegate(object sender, EventArgs e) { OnClick(e); };
            m_event.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };
            m_event.MouseUp += delegate(object sender, MouseEventArgs e) { OnMouseUp(e); };
            Controls.Add(m_event);
        }

        /// <summary>The incident or variant text under the day number.</summary>
        public Label Event
        {
            get { return m_event; }
        }

        /// <summary>The cell's place in the calendar grid, 0..41.</summary>
        public int Index { get; set; }

        public string DayTypeId { get; set; }
        public string EventId { get; set; }
        public string VariantId { get; set; }
        public string WorkdayId { get; set; }
        public string Comments { get; set; }
        public int VariantType { get; set; }

        /// <summary>The calendar's selection colour when the day was made.</summary>
        public Color ColorSelection { get; set; }

        /// <summary>The day's own background, given back when it is deselected.</summary>
        public Color ColorMark { get; set; }

        private Mes Calendar
        {
            get { return Parent as Mes; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Mes calendar = Calendar;
            if (calendar == null)
                return;
            bool add = (ModifierKeys & Keys.Control) == Keys.Control;
            if (!add)
            {
                foreach (ZBDay day in calendar.SelectedDays)
                    day.BackColor = day.ColorMark;
                calendar.SelectedDays.Clear();
            }
            if (add && calendar.SelectedDays.Contains(this))
            {
                calendar.SelectedDays.Remove(this);
                BackColor = ColorMark;
            }
            else
            {
                calendar.SelectedDays.Add(this);
                BackColor = calendar.ColorSelection;
            }
            calendar.OnDaySelected(this, e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (Calendar != null)
                Calendar.Mes_MouseDown(this, e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (Calendar != null)
                Calendar.Mes_MouseUp(this, e);
        }
    }
}
