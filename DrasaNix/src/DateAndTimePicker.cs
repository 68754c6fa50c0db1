/*
 * Shows a date as formatted text with a drop-down calendar, and lets the user edit its day, month
 * and year parts by keyboard or mouse. FindEditableText parses the format into an InputTemplate
 * that records, for each character, its date type and group number. Selection, arrow keys and
 * typed digits use that template to find the part under the caret. Every edit builds a new
 * DateTime and assigns it through Value, which clamps it to MinDate/MaxDate, clears the null
 * state, updates the calendar and raises ValueChanged. Typed year digits wait in NewYear until
 * four have been entered or focus leaves.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Security.Permissions;

namespace DrasaNix
{
    /// <summary>
    /// Keeps the edited date in _value and the parse of the current format in _formatTemplate.
    /// selectedGroup, maxGroup and _currentType tell the keyboard handlers which part of the text
    /// they act on.
    /// </summary>
    public class ZBDateTimePicker : ToolTipControl
    {
        /// <summary>
        /// Mirrors whether the popup is open, and changes only through DroppedDown, so each show is
        /// paired with a hide.
        /// </summary>
        private bool _droppedDown;
        private bool _error;
        private bool _pressed;
        private bool _isNullable;
        /// <summary>
        /// While true, the shown format is NullValueString; the stored _value is kept as it is.
        /// </summary>
        private bool _isNull;
        /// <summary>
        /// Recomputed by DrawButtonAndArrow on every paint. Mouse hit tests use the rectangle from
        /// the last paint, so it is empty until the first paint.
        /// </summary>
        private Rectangle _buttonRectangle;
        private Popup dropDown;
        private MonthCalendar calendar;
        /// <summary>
        /// The format currently rendered by Text, either the not-null format or NullValueString.
        /// </summary>
        private string _format;
        private InputTemplate _formatTemplate;
        private string _notNullFormat;
        /// <summary>
        /// The type of the character at SelectionStart. MaskChar means digits and the Up/Down keys
        /// change nothing.
        /// </summary>
        private DataType _currentType;
        private int _SelectionLength;
        private int _SelectionStart;
        /// <summary>
        /// Index of the last editable group found by FindEditableText, or -1 if the format has no
        /// d, M or y letters. Right arrow stops at this group.
        /// </summary>
        private int maxGroup;
        private int selectedGroup;
        /// <summary>
        /// Holds -1 when no year typing is in progress; otherwise it holds the digits typed so far
        /// as a number, e.g. 2 and then 20.
        /// </summary>
        private int NewYear;
        private DateTime _MaxDate;
        private DateTime _MinDate;
        private DateTime _value;
        private ToolTip error;
        /// <summary>
        /// Set by the SelectedGroup setter and cleared by the Value setter and after each digit.
        /// While it is true, the next digit starts a fresh number instead of being appended.
        /// </summary>
        private bool justChanged;
        private StyleDateTimePicker _styleNormal;
        private StyleDateTimePicker _styleDisabled;
        private StyleDateTimePicker _styleFocused;
        private Corners _corners;
        private bool m_applyEnterpriseStyle;
        /// <summary>
        /// Computed in OnPaint and read by GetTextPosition, so text placement uses the value from
        /// the most recent paint.
        /// </summary>
        private int m_padding;

        private Color _BackColor = Color.White;
        private Color _focusedBorderColor = Color.Orange;
        private Color _borderColor = Color.Black;

        private bool _borders = true;

        /// <summary>
        /// The letters that mark date parts for IsTemplateChar; every other character is fixed
        /// text.
        /// </summary>
        private string InputChars = "dMy"; //commons

        /// <summary>
        /// The format used while the control is null. Text still formats Value with it, so any d, M
        /// or y letters are replaced by date parts unless they are quoted, as in the DefaultValue
        /// below.
        /// </summary>
        private string _nullValueString = "dd/MM/yyyy";

        /// <summary>
        /// Raised only when the Value setter changes the date or leaves the null state.
        /// </summary>
        public event EventHandler ValueChanged;

        public event EventHandler IsNullChanged;

        public ZBDateTimePicker()
            : base()
        {
            // The control paints itself double-buffered. ResizeRedraw repaints the whole control
            // on resize, and SupportsTransparentBackColor permits the transparent BackColor set
            // below.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Opaque, false);
            // Starting state: day type, no groups found yet, and no year typing pending.
            _currentType = DataType.Day;
            maxGroup = -1;
            selectedGroup = -1;
            NewYear = -1;
            _formatTemplate = new InputTemplate();
            base.BackColor = Color.Transparent;
            _isNullable = true;
            // The default date range; the same bounds are copied into the calendar below.
            _MaxDate = new DateTime(9998, 12, 31);
            _MinDate = new DateTime(1900, 1, 1);
            _format = "dd/MM/yyyy";
            m_applyEnterpriseStyle = true;
            calendar = new MonthCalendar();
            calendar.ApplyEnterpriseStyle = this.ApplyEnterpriseStyle;
            calendar.TabIndex = 1;
            calendar.ShowYear = true;
            calendar.MaxDate = MaxDate;
            calendar.MinDate = MinDate;
            // The calendar is hosted in a popup. calendar_DaySelected commits the picked day and
            // closes the popup.
            dropDown = new Popup(calendar);
            this.dropDown.UseFadeEffect = false;
            // Assigned only after the calendar exists, because the Value setter writes
            // calendar.Value.
            Value = System.DateTime.Today;
            calendar.DaySelected += new DaySelectedEventHandler(calendar_DaySelected);

            // Parses the default format and selects group 0. This must follow the Value
            // assignment, since the selection setters clamp against Text, which formats Value.
            FindEditableText(Format);

            _corners = new Corners(3, 3, 3, 3);
            _styleNormal = new StyleDateTimePicker();
            _styleDisabled = new StyleDateTimePicker();
            _styleFocused = new StyleDateTimePicker();
        }

        public bool ApplyEnterpriseStyle
        {
            get
            {
                return m_applyEnterpriseStyle;
            }
            set
            {
                m_applyEnterpriseStyle = value;
                // Forwards the setting only once the calendar exists.
                if (calendar != null)
                {
                    calendar.ApplyEnterpriseStyle = value;
                }
            }
        }
        /// <summary>
        /// The three styles are picked on each paint by GetCurrentStyle; assigning a style does not
        /// repaint.
        /// </summary>
        [Localizable(false)]
        public StyleDateTimePicker StyleNormal
        {
            get
            {
                return _styleNormal;
            }
            set
            {
                _styleNormal = value;
            }
        }
        [Localizable(false)]
        public StyleDateTimePicker StyleDisabled
        {
            get
            {
                return _styleDisabled;
            }
            set
            {
                _styleDisabled = value;
            }
        }
        [Localizable(false)]
        public StyleDateTimePicker StyleFocused
        {
            get
            {
                return _styleFocused;
            }
            set
            {
                _styleFocused = value;
            }
        }

        [DefaultValue("'Unknown'")]
        [Localizable(true)]
        public string NullValueString
        {
            set
            {
                // Changing it while null reapplies the format, which reparses the template, resets
                // the selection and repaints.
                if (_nullValueString != value)
                {
                    _nullValueString = value;
                    if (_isNull)
                    {
                        this.Format = value;
                    }
                }
            }
            get
            {
                return _nullValueString;
            }
        }

        [Localizable(true)]
        [DefaultValue("'dd/MM/yyyy'")]
        public string NotNullFormat
        {
            set
            {
                // _notNullFormat starts null, and the Format setter ignores null values.
                if (_notNullFormat != value)
                {
                    _notNullFormat = value;
                    if (!_isNull)
                    {
                        this.Format = _notNullFormat;
                    }
                }
            }
            get
            {
                return _notNullFormat;
            }
        }

        public bool IsNull
        {
            set
            {
                // A request for true is combined with IsNullable, so a non-nullable control never
                // enters the null state. The format swap and IsNullChanged happen only on a real
                // change. E.g. IsNullable false, IsNull = true: true && false is false, which
                // equals _isNull, so nothing happens.
                if (_isNull != (value && IsNullable))
                {
                    _isNull = value && IsNullable;
                    if (_isNull)
                    {
                        Format = _nullValueString;
                    }
                    else
                    {
                        Format = _notNullFormat;
                    }
                    if (IsNullChanged != null)
                    {
                        IsNullChanged(this, new EventArgs());
                    }
                }
            }
            get
            {
                return _isNull;
            }
        }

        [DefaultValue(true)]
        public bool IsNullable
        {
            get
            {
                return _isNullable;
            }
            set
            {
                // Clearing this does not end a current null state; it only blocks later ones.
                _isNullable = value;
            }
        }

        [DefaultValue(true)]
        public bool ShowBorder
        {
            get
            {
                return _borders;
            }
            set
            {
                if (_borders != value)
                {
                    _borders = value;
                    Invalidate(this.Region);
                }
            }
        }

        /// <summary>
        /// Marked obsolete as an error, so any code that references it fails to compile. The value
        /// is stored on the popup.
        /// </summary>
        [Obsolete("This property has been subbed by the TextColor property", true)]
        [Browsable(false)]
        public override Color ForeColor
        {
            get
            {
                return this.dropDown.ForeColor;
            }
            set
            {
                this.dropDown.ForeColor = value;
                Invalidate(this.Region);
            }
        }

        public override bool Focused
        {
            get
            {
                // Also counts focus held by a child, which decides the focused style and whether
                // the selection is drawn.
                return this.ContainsFocus;
            }
        }

        public DateTime Value
        {
            get
            {
                return _value;
            }
            set
            {
                //the next chances we don't wanna change NewYear value, this is just like a UpDown NUmeric. for a while
                //It gets a '8' & '89', but if we get '6' or '8' and changes the DateTime we lose the 8 because of here. this justchanged is to handle it.
                this.justChanged = false;
                // The IsNull term lets an assignment of the same date still run the body, so the
                // null state is cleared and ValueChanged is raised.
                if ((value != _value) || IsNull)
                {
                    _value = value;
                    // Out-of-range values are clamped, not rejected; e.g. a date after MaxDate
                    // becomes MaxDate. The event still fires even when the clamped result equals
                    // the old value.
                    if (value > MaxDate)
                    {
                        _value = MaxDate;
                    }
                    else if (value < MinDate)
                    {
                        _value = MinDate;
                    }
                    else
                    {
                        _value = value;
                    }

                    //After a value is set for a null control, the control should lose it's null status
                    IsNull = false;
                    // Keeps the calendar showing the same date as the text.
                    this.calendar.Value = _value;
                    this.Invalidate(this.Region);
                    if (this.ValueChanged != null)
                    {
                        this.ValueChanged(this, new EventArgs());
                    }
                }

                //Ahm! : just clear the error in setting every chances.. :)
                ClearError();
            }
        }

        public bool DroppedDown
        {
            get
            {
                return _droppedDown;
            }
            set
            {
                // Only a change calls ShowDropDown or HideDropDown. ShowDropDown is also public,
                // and calling it directly leaves this flag unchanged.
                if (_droppedDown != value)
                {
                    _droppedDown = value;
                    if (value)
                    {
                        ShowDropDown();
                    }
                    else
                    {
                        HideDropDown();
                    }
                }
            }
        }

        /// <summary>
        /// Set on a left press over the button while the popup is closed, and cleared on mouse up.
        /// </summary>
        private bool Pressed
        {
            get
            {
                return _pressed;
            }
            set
            {
                _pressed = value;
            }
        }

        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private string Format
        {
            set
            {
                // Null is ignored. Any other value reparses the template, which resets the
                // selection to group 0, and then repaints.
                if (value != null)
                {
                    _format = value;
                    FindEditableText(value);
                    Invalidate(this.Region);
                }
            }
            get
            {
                return _format;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private int SelectionStart
        {
            get
            {
                return _SelectionStart;
            }
            set
            {
                // The start is clamped to 0..Text.Length and _currentType is refreshed from the
                // template. A start on fixed text, or past the last template entry, gives
                // MaskChar.
                if (value < 0)
                {
                    _SelectionStart = 0;
                }
                else if (value > Text.Length)
                {
                    _SelectionStart = Text.Length;
                }
                else
                {
                    _SelectionStart = value;
                }
                _currentType = _formatTemplate.SelectedType(SelectionStart);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private int SelectionLength
        {
            get
            {
                return _SelectionLength;
            }
            set
            {
                // Clamped so that start plus length never passes Text.Length, so SelectionStart
                // must be set first. E.g. Text of 10 characters, start 6, length 8 gives 4.
                if (value < 0)
                {
                    _SelectionLength = 0;
                }
                else if ((value + _SelectionStart) > Text.Length)
                {
                    _SelectionLength = Text.Length - _SelectionStart;
                }
                else
                {
                    _SelectionLength = value;
                }
            }
        }

        protected InputTemplate FormatTemplate
        {
            get
            {
                return _formatTemplate;
            }
            set
            {
                _formatTemplate = value;
            }
        }

        protected int SelectedGroup
        {
            get
            {
                return selectedGroup;
            }
            set
            {
                // Choosing a group arms justChanged so the next digit starts fresh. The selection
                // then spans the group. For 'dd/MM/yyyy', group 1 gives start 3 and length 4 + 1 -
                // 3 = 2.
                this.justChanged = true;
                selectedGroup = value;
                SelectionStart = _formatTemplate.FindStart(selectedGroup);
                SelectionLength = _formatTemplate.FindLength(SelectionStart, selectedGroup);
                Invalidate();
            }
        }

        public DateTime MaxDate
        {
            get
            {
                return _MaxDate;
            }
            set
            {
                // The bound is stored and passed to the calendar. The current Value is not
                // re-clamped until it is next assigned; MinDate works the same way.
                _MaxDate = value;
                calendar.MaxDate = value;
            }
        }

        public DateTime MinDate
        {
            get
            {
                return _MinDate;
            }
            set
            {
                _MinDate = value;
                calendar.MinDate = value;
            }
        }

        protected bool Error
        {
            get
            {
                return _error;
            }
            set
            {
                // Only a change repaints, and only the strip 20 pixels wide at the right edge.
                if (value != _error)
                {
                    _error = value;
                    Rectangle ErrorIcon = new Rectangle(Width - 20, 1, 20, Height - 1);
                    this.Invalidate(ErrorIcon);
                }
            }
        }

        [Description("Indicates wether the year should be displayed in calendar's header as text or in up-down number box.")]
        [DefaultValue(YearDisplayMode.Label)]
        public YearDisplayMode YearDisplayMethod
        {
            get
            {
                return this.calendar.YearDisplayMethod;
            }
            set
            {
                // Delegates to the calendar and repaints only on a change.
                if (this.calendar.YearDisplayMethod != value)
                {
                    this.calendar.YearDisplayMethod = value;
                    this.Invalidate();
                }
            }
        }
        [Browsable(false)]
        public override string Text
        {
            get
            {
                // While a year is being typed, the year letters in Format are swapped for the
                // typed digits. E.g. NewYear 20: inserting '  20' before the first 'y' gives
                // 'dd/MM/  20yyyy'. Removing the run of four 'y' leaves 'dd/MM/  20', so the year
                // shows as two spaces and 20.
                if ((NewYear < 0) || IsNull)
                {
                    return Value.ToString(Format);
                }
                else
                {
                    string DateFormat = Format.Insert(Format.IndexOf('y'), NewYear.ToString().PadLeft(4));
                    DateFormat = DateFormat.Remove(DateFormat.IndexOf('y'), (DateFormat.LastIndexOf('y') + 1) - DateFormat.IndexOf('y'));
                    return Value.ToString(DateFormat);
                }

            }
        }

        private void calendar_DaySelected(object sender, DaySelectedEventArgs e)
        {
            // Acts only while the popup is open. Value is set before the popup closes.
            if (DroppedDown)
            {
                Value = e.Days;
                DroppedDown = false;
            }
        }

        /// <summary>
        /// Closes the popup and commits a partly typed year. Values below 50 become 20xx, 50 to 99
        /// become 19xx, and larger values are kept: 7 gives 2007, 89 gives 1989, 123 stays 123.
        /// Value then clamps the result, so with the default range year 123 becomes MinDate.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            DroppedDown = false;
            if (NewYear > -1)
            {
                if (NewYear < 50)
                {
                    NewYear = NewYear + 2000;
                }
                else if (NewYear < 100)
                {
                    NewYear = NewYear + 1900;
                }
                // The day is cut to the month's length; e.g. 29 Feb with a typed year of 2023
                // becomes 28 Feb.
                Value = new DateTime(NewYear, Value.Month, Math.Min(Value.Day, DateTime.DaysInMonth(NewYear, Value.Month)));
                // Reset after Value is set, so Text goes back to formatting Value itself.
                NewYear = -1;
            }
            base.OnLeave(e);

            //clean the remainder of this control when it is unselected
            Invalidate(ClientRectangle);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Entering the control clears any shown error before the focused border is drawn.
            ClearError();
            Invalidate(ClientRectangle); //draw a focused border
        }

        #region Drawings

        protected override void OnPaint(PaintEventArgs e)
        {
            StyleDateTimePicker currentStyle = GetCurrentStyle();
            bool notFlat = (currentStyle.GradientInfo.Style == GradientStyle.Flat) ? false : true;
            // Padding is the outer line (0 when flat, 1 otherwise) plus border width plus 6. E.g.
            // non-flat with width 1 gives 8, so the button and icon get 8 - 6 = 2.
            this.m_padding = GetOuterBorder(currentStyle) + currentStyle.BorderWidth + 6;
            Graphics.Optimize(e);


            // Drawn in order from back to front: background, text, border, and then the icon or
            // button on top.
            this.DrawBackGround(e, currentStyle, notFlat);

            this.DrawText(e.Graphics, currentStyle);

            this.DrawBorder(e, currentStyle, notFlat);

            // The error icon replaces the drop-down button only while the control is enabled.
            if (this.Enabled && this.Error)
            {
                this.DrawErrorIcon(e, currentStyle.BorderColor, this.m_padding - 6);
            }
            else
            {
                this.DrawButtonAndArrow(e, currentStyle, notFlat, this.m_padding - 6);
            }
            base.OnPaint(e);
        }

        private void DrawBorder(PaintEventArgs e, StyleDateTimePicker currentStyle, bool notFlat)
        {
            Graphics.ControlDrawBorder(e, this.Size, this.Corners, currentStyle.BorderColor, currentStyle.BorderWidth, notFlat);
        }

        private void DrawButtonAndArrow(PaintEventArgs e, StyleDateTimePicker currentStyle, bool notFlat, int padding)
        {
            // The button is a square with side Height - (2 * (padding + 1) + 1). It sits padding +
            // 1 from the top, and its left edge is padding + side + 2 from the right edge. E.g.
            // Height 21, padding 2: side 14, X = Width - 18, Y = 3.
            int outBound = this.Height - ((2 * (padding + 1)) + 1);

            this._buttonRectangle = new Rectangle((this.Width - (padding + outBound + 2)), padding + 1, outBound, outBound);
            Corners corners = new Corners(this.Corners.TopLeft - 1, this.Corners.TopRight - 1, this.Corners.BottomLeft - 1, this.Corners.BottomRight - 1);
            GraphicsPath gp = Graphics.GetRoundedRectanglePath(this._buttonRectangle, this.Corners);

            if (notFlat)
            {
                LinearGradientBrush gbr = null;
                if (this.Enabled)
                {
                    gbr = new LinearGradientBrush(this._buttonRectangle, Color.FromArgb(225, 234, 254), Color.FromArgb(182, 206, 245), 90F);
                }
                else
                {
                    gbr = new LinearGradientBrush(this._buttonRectangle, Color.FromArgb(225, 234, 234), Color.FromArgb(202, 226, 255), 90F);
                }
                e.Graphics.FillPath(gbr, gp);
                Graphics.DrawBorder(e, gp, new Pen(Color.FromArgb(183, 202, 245)));
                // After the outer fill and border, the rectangle shrinks by one pixel on each side
                // for an inner white outline. This smaller rectangle is what the mouse hit tests
                // use.
                this._buttonRectangle = new Rectangle(this._buttonRectangle.X + 1, this._buttonRectangle.Y + 1, this._buttonRectangle.Width - 2, this._buttonRectangle.Height - 2);
                corners = new Corners(corners.TopLeft - 1, corners.TopRight - 1, corners.BottomLeft - 1, corners.BottomRight - 1);
                Graphics.DrawBorder(e, Graphics.GetRoundedRectanglePath(this._buttonRectangle, corners), Pens.White);
            }
            // The arrow's offset inside the button is computed from the outer side length.
            Graphics.DrawTriangle(e, ArrowDirection.Down, currentStyle.BorderColor, this._buttonRectangle.X + ((outBound - 9) / 2), this._buttonRectangle.Y + ((outBound - 5) / 2));
        }

        private void DrawErrorIcon(PaintEventArgs e, Color borderColor, int padding)
        {
            // The icon starts 20 pixels left of the padded right edge, and its top is half of the
            // height minus 0x10.
            int left = (this.Width - padding) - 20;
            int top = (this.Height - 0x10) / 2;
            Graphics.DrawErrorIcon(e, left, top, borderColor);
        }

        private void DrawBackGround(PaintEventArgs e, StyleDateTimePicker currentStyle, bool notFlat)
        {
            Graphics.ControlDrawBackground(e, this.Size, this.Corners, currentStyle.GradientInfo, currentStyle.BorderWidth, notFlat);
        }

        private StyleDateTimePicker GetCurrentStyle()
        {
            StyleDateTimePicker currentStyle;
            // Disabled takes precedence over focus. Focus uses the overridden Focused, so focus
            // held by a child also counts.
            if (this.Enabled)
            {
                if (this.Focused)
                {
                    currentStyle = this._styleFocused;
                }
                else
                {
                    currentStyle = this._styleNormal;
                }
            }
            else
            {
                currentStyle = this._styleDisabled;
            }
            return currentStyle;
        }

        #endregion

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The cursor is a hand over the last-painted button and an I-beam over the text.
            if (this._buttonRectangle.Contains(e.Location))
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.IBeam;
            }
        }

        private GraphicsPath GetPath(int X, int Y)
        {
            GraphicsPath gp = new GraphicsPath();
            Point[] ps;
            // Builds a closed outline with small cut corners. With an error flagged, the right
            // side stops 20 pixels in, where the icon sits.
            if (this.Error)
            {
                ps = new Point[]
                {
                    new Point(3, 1),
                    new Point(X - 19, 1),
                    new Point(X - 20, 1), 
                    new Point(X - 20, Y - 2),
                    new Point(X - 20, Y - 2),
                    new Point(3, Y - 2),
                    new Point(3, Y - 2),
                    new Point(1, Y - 4),
                    new Point(1, Y - 4),
                    new Point(1, 3),
                    new Point(1, 3),
                    new Point(3, 1)                         
                };

            }
            else
            {
                ps = new Point[]
                {
                    new Point(3, 1),
                    new Point(X - 4, 1),
                    new Point(X - 4, 1),
                    new Point(X - 2, 3),
                    new Point(X - 2, 3),
                    new Point(X - 2, Y - 4),
                    new Point(X - 2, Y - 4),
                    new Point(X - 4, Y - 2),
                    new Point(X - 4, Y - 2),
                    new Point(3, Y - 2),
                    new Point(3, Y - 2),
                    new Point(1, Y - 4),
                    new Point(1, Y - 4),
                    new Point(1, 3),
                    new Point(1, 3),
                    new Point(3, 1)
                };
            }
            gp.AddLines(ps);
            return gp;
        }

        protected override void OnClick(EventArgs e)
        {
            // Taking focus before clearing the error means OnEnter runs first on the first click.
            Focus();
            ClearError();
            base.OnClick(e);
        }
        
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A left press on the button while the popup is closed opens it. Pressing the button
            // while it is open yields false and closes it. A press anywhere else also closes the
            // popup and then selects the group under the click.
            if (e.Button == MouseButtons.Left)
            {
                Focus();

                // This local shadows the Pressed property; this.Pressed below refers to the
                // property.
                bool Pressed = _buttonRectangle.Contains(e.X, e.Y);
                this.Pressed = Pressed && !DroppedDown ? true : false;
                Invalidate(_buttonRectangle);

                DroppedDown = this.Pressed;

                if (!_droppedDown && !Pressed)
                {
                    SelectWithMouse(e.X);
                    FindSelection();
                    // The base handler, and so the MouseDown event, runs only for presses on the
                    // text.
                    base.OnMouseDown(e);
                    this.Invalidate();
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            Pressed = false;
            Invalidate(_buttonRectangle);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Arrow keys are claimed as input keys so they reach OnKeyDown instead of moving
            // focus.
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
                default:
                    return base.IsInputKey(keyData);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {

            bool skip = false;
            // Digits act like a numeric up-down on the part under the selection. A digit is
            // appended to the current number while the result stays valid and no group change
            // happened since the last digit; otherwise it starts a new number. E.g. with day 15,
            // typing 2 gives 2 (152 is too large), and typing 5 next gives 25.
            if (Char.IsNumber(e.KeyChar))
            {
                int NewValue = e.KeyChar - '0';
                int NewInt = 0;
                switch (_currentType)
                {
                    case DataType.Day:

                        if (((Value.Day * 10) + NewValue) <= DateTime.DaysInMonth(Value.Year, Value.Month) && !justChanged)
                        {
                            NewInt = (Value.Day * 10) + NewValue;
                            
                        }
                        else 
                        {
                            NewInt = NewValue;
                        }
                        // A lone 0 gives NewInt 0 and is ignored, but 0 typed after 1, 2 or 3
                        // gives 10, 20 or 30.
                        if (NewInt > 0)
                        {
                           Value = new DateTime(Value.Year, Value.Month, NewInt);
                        }
                        break;
                    case DataType.Month:


                        // The month follows the same rule, capped at 12.
                        if (((Value.Month * 10) + NewValue) <= 12 && !justChanged)
                        {
                            NewInt = (Value.Month * 10) + NewValue;

                        }
                        else
                        {
                            NewInt = NewValue;
                        }
                        if (NewInt > 0)
                        {
                            // The day is cut to the new month's length; e.g. 31 Jan with month 2
                            // typed in 2023 gives 28 Feb.
                            if (Value.Day <= DateTime.DaysInMonth((Value.Year), NewInt))
                            {
                                Value = new DateTime(Value.Year, NewInt, Value.Day);
                            }
                            else
                            {
                                Value = new DateTime(Value.Year, NewInt, DateTime.DaysInMonth((Value.Year), NewInt));
                            }
                        }
                        break;

                    case DataType.Year:

                        // Year digits build up in NewYear rather than in Value. The first digit d
                        // gives -1 * 10 + d, which is negative, so it starts fresh with d.
                        if (((NewYear * 10) + NewValue) <= 9999 && ((NewYear * 10) + NewValue) >= 0 && !justChanged)
                        {
                            NewInt = (NewYear * 10) + NewValue;
                        }
                        else
                        {
                            NewInt = NewValue;
                        }
                        if (NewInt > 0)
                        {
                            NewYear = NewInt;
                            // With four digits, the date is built and committed if it lies in
                            // range; otherwise the typing is dropped. Fewer digits leave Value
                            // unchanged, and only Text shows them.
                            int LengthOfNumber = NewYear.ToString().Length;

                            //if 4 number is typed in the control then update value
                            if (LengthOfNumber == 4)
                            {
                                DateTime TempValue;
                                TempValue = new DateTime(NewYear, Value.Month, Math.Min(Value.Day, DateTime.DaysInMonth(NewYear, Value.Month)));
                                if (TempValue > MaxDate || TempValue < MinDate)
                                {
                                    // After a commit NewYear keeps the four-digit year, so the
                                    // next digit exceeds 9999 and starts a new year.
                                    NewYear = -1;
                                }
                                else
                                {
                                    Value = TempValue;
                                }
                            }
                            // Moves the start right by the number of missing digits so the
                            // selection covers the digits shown right-aligned. E.g. two digits in
                            // 'dd/MM/yyyy' give start 6 + 2 = 8 and length 2.
                            this.FindSelection(4 - LengthOfNumber);
                        }
                        break;
                }
                // Cleared after each digit so the next digit is appended.
                this.justChanged = false;
                base.OnKeyPress(e);
            }
            // skip stays false, so every key press, digit or not, is marked handled.
            e.Handled = !skip;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            Keys KEY = e.KeyCode;
            switch (KEY)
            {
                case Keys.Left:
                    // Left and Right move between groups 0 and maxGroup through SelectedGroup,
                    // which also re-arms justChanged.
                    if (selectedGroup > 0)
                    {
                        SelectedGroup--;
                    }
                    break;
                case Keys.Right:
                    if (selectedGroup < maxGroup)
                    {
                        SelectedGroup++;
                    }
                    break;
                case Keys.Up:
                    switch (_currentType)
                    {
                        case DataType.Day:
                            // Up on the last day wraps to day 1 of the same month instead of
                            // rolling into the next month.
                            if (Value.Day < DateTime.DaysInMonth(Value.Year, Value.Month))
                            {
                                Value = Value.AddDays(1);
                            }
                            else
                            {
                                Value = new DateTime(Value.Year, Value.Month, 1);
                            }
                            break;
                        case DataType.Month:
                            // Up from December wraps to January of the same year. AddMonths cuts
                            // the day to the target month's length, e.g. 31 Jan gives 28 or 29
                            // Feb.
                            if (Value.Month < 12)
                            {
                                Value = Value.AddMonths(1);
                            }
                            else
                            {
                                Value = new DateTime(Value.Year, 1, Value.Day);
                            }
                            break;
                        case DataType.Year:
                            // AddYears moves 29 Feb to 28 Feb in a non-leap year. Value clamps the
                            // result to the range.
                            Value = Value.AddYears(1);
                            break;

                    }
                    e.Handled = true;
                    break;
                case Keys.Down:
                    switch (_currentType)
                    {
                        case DataType.Day:
                            // Down on day 1 wraps to the last day of the same month.
                            if (Value.Day > 1)
                            {
                                Value = Value.AddDays(-1);
                            }
                            else
                            {
                                Value = new DateTime(Value.Year, Value.Month, DateTime.DaysInMonth(Value.Year, Value.Month));
                            }
                            break;
                        case DataType.Month:
                            // Down from January wraps to December of the same year, keeping the
                            // day.
                            if (Value.Month > 1)
                            {
                                Value = Value.AddMonths(-1);
                            }
                            else
                            {
                                Value = new DateTime(Value.Year, 12, Value.Day);
                            }
                            break;

                        case DataType.Year:
                            Value = Value.AddYears(-1);
                            break;
                    }
                    e.Handled = true;
                    break;
                case Keys.Delete:
                    // Value is set before IsNull because the Value setter clears the null state.
                    // Non-nullable controls ignore Delete.
                    if (IsNullable)
                    {
                        Value = System.DateTime.Today;
                        IsNull = true;
                        Format = NullValueString;
                    }
                    break;
                default:
                    break;
            }
            // The base handler runs for every key, handled or not.
            base.OnKeyDown(e);
        }

        private void DrawText(System.Drawing.Graphics g, StyleDateTimePicker currentStyle)
        {

            // Disabled controls draw no text.
            if (!this.Enabled)
            {
                return;
            }

            Point textPosition = GetTextPosition(currentStyle);
            string visibleText = DecideVisibleText(g, textPosition);

            // With a selection and focus, the text is drawn in three pieces: before the selection,
            // the selected part on a highlight rectangle, and after. X positions come from
            // measuring each prefix. Start and end are capped at the visible length so clipped
            // text is never indexed past its end.
            if ((SelectionLength > 0) && this.Focused)
            {
                int selStart = Math.Min(SelectionStart, visibleText.Length);
                int selEnd = Math.Min(SelectionStart + SelectionLength, visibleText.Length);
                float X1 = GetTextSize(g, visibleText.Substring(0, selStart), currentStyle.Font, this.Size).Width + textPosition.X + 2;
                float X2 = GetTextSize(g, visibleText.Substring(0, selEnd), currentStyle.Font, this.Size).Width + textPosition.X + 2;

                g.FillRectangle(SystemBrushes.Highlight, X1 - 1, textPosition.Y, X2 - X1 + 1, currentStyle.Font.Height);
                g.DrawString(visibleText.Substring(0, selStart), currentStyle.Font, new SolidBrush(currentStyle.TextColor), textPosition.X, textPosition.Y);
                g.DrawString(visibleText.Substring(selStart, selEnd - selStart), currentStyle.Font, SystemBrushes.HighlightText, X1 - 2, textPosition.Y);
                g.DrawString(visibleText.Substring(selEnd, visibleText.Length - selEnd), currentStyle.Font, new SolidBrush(currentStyle.TextColor), X2 - 2, textPosition.Y);
            }
            else
            {
                // The full Text is drawn here, not the clipped visibleText.
                g.DrawString(Text, currentStyle.Font
                                    , this.Enabled ? new SolidBrush(currentStyle.TextColor) : SystemBrushes.GrayText
                                    , textPosition.X, textPosition.Y);
            }
        }

        private int GetInternalControlHeight(int outerborder, StyleDateTimePicker currentStyle)
        {
            // The height inside the border and outer line; e.g. Height 21, border 1, outer 1 gives
            // 21 - 2 - 2 = 17.
            return (this.Height - (2 * currentStyle.BorderWidth)) - (outerborder * 2);
        }

        private Point GetTextPosition(StyleDateTimePicker currentStyle)
        {
            Point point = new Point();
            int height;
            int extendedWidth;
            extendedWidth = GetOuterBorder(currentStyle);
            int textTop = extendedWidth;
            textTop += currentStyle.BorderWidth;

            height = GetInternalControlHeight(extendedWidth, currentStyle);


            // X uses the padding from the last paint. Y centres the font in the inner height, or
            // sits at the top edge when the font is taller. E.g. inner 17, font 13, top 2 gives Y
            // = 2 + 2 = 4.
            point.X = m_padding;
            if (currentStyle.Font.Height > height)
            {
                point.Y = textTop;

            }
            else
            {
                point.Y = textTop + ((height - currentStyle.Font.Height) / 2);
            }
            return point;

        }

        private string DecideVisibleText(System.Drawing.Graphics g, Point textPosition)
        {
            // When the measured text plus its offset overflows the width, the number of characters
            // that fit is first estimated by proportion and then refined against the control
            // width. E.g. 10 characters, Width 80, textWidth 100 gives a first guess of 8.
            int textWidth = GetTextSize(g, Text, this.Font, this.Size).Width + 4 + textPosition.X;
            if (textWidth > (this.Width - 4))
            {
                //return part of the text
                int charX = SearchPointedChar((Text.Length * Width) / textWidth, this.Width);
                return Text.Substring(0, charX);
            }
            return Text;
        }

        private void CreateRegion()
        {
            //the width and height of the markedtextbox
            int width = Width;
            int height = Height;

            // An eight-point outline of the current size with small cut corners, assigned as the
            // control's Region.
            Point[] polygon = new Point[8];
            polygon[0] = new Point(2, 0);
            polygon[1] = new Point(0, 2);
            polygon[2] = new Point(0, height - 3);
            polygon[3] = new Point(3, height);
            polygon[4] = new Point(width - 3, height);
            polygon[5] = new Point(width, height - 3);
            polygon[6] = new Point(width, 2);
            polygon[7] = new Point(width - 2, 0);

            GraphicsPath gp = new GraphicsPath();
            gp.AddLines(polygon);

            this.Region = new Region(gp);
        }

        /// <summary>
        /// Sets a tool tip for writing error, and sets the border to error color and paint the Error Icon
        /// </summary>
        /// <param name="message">error message</param>
        public void SetError(string message)
        {
            // Each call creates a new tooltip. It appears after 250 ms and stays up for five
            // seconds, and ShowAlways shows it even when the form is inactive. Setting Error then
            // repaints the icon strip.
            this.error = new ToolTip();
            this.error.AutoPopDelay = 5000;
            this.error.InitialDelay = 250;
            this.error.ReshowDelay = 250;
            this.error.ShowAlways = true;
            this.error.SetToolTip(this, message);
            Error = true;
        }

        /// <summary>
        /// Clears the Error Icon and Error ToolTip or last time error
        /// </summary>
        public void ClearError()
        {
            // The tooltip is disposed only while an error is flagged, because the field is empty
            // until SetError runs. The Value setter, OnClick and OnEnter all call this method.
            if (_error)
            {
                 this.error.Dispose(); 
            }
            Error=false;
        }


        /// <summary>
        /// Expands the caret position to a whole group. On a date character it selects that
        /// character's group. On fixed text right after a group, e.g. the '/' after 'dd', it
        /// selects the group to the left. When the previous character is also fixed text, it keeps
        /// the current group. A caret at the end of 'dd/MM/yyyy' (index 10) hits the trailing mask
        /// entry, then index 9, and selects the year.
        /// </summary>
        protected void FindSelection()
        {

            //the typical errors happens for pointing at the mask section
            if (_formatTemplate.IsMask(SelectionStart))
            {
                //if the right section is not mask then don't change the selection
                if (_formatTemplate.IsMask(SelectionStart - 1))
                {
                    SelectionStart = _formatTemplate.FindStart(SelectedGroup);
                    SelectionLength = _formatTemplate.FindLength(SelectionStart, SelectedGroup);
                }
                else
                {
                    SelectedGroup = _formatTemplate.SelectedGroup(SelectionStart - 1);
                }
            }
            else
            {
                SelectedGroup = _formatTemplate.SelectedGroup(SelectionStart);
            }
            this.Invalidate();
        }

        protected void FindSelection(int Move)
        {
            // Starts Move characters into the current group and runs to the group's end, leaving
            // the group and justChanged untouched.
            SelectionStart = _formatTemplate.FindStart(SelectedGroup) + Move;
            SelectionLength = _formatTemplate.FindLength(SelectionStart, SelectedGroup);
            Invalidate();
        }

        private int SearchPointedChar(int x, int MouseCursor)
        {
            // x must lie in 0..Text.Length. If the cursor is beyond the prefix width plus 4, the
            // prefix grows and the method returns the last index whose prefix plus 3 stays left of
            // the cursor, or Text.Length. Otherwise the prefix shrinks until its width plus 3 is
            // at or left of the cursor, returning the following index, or 0.
            string str = Text.Substring(0, x);
            StyleDateTimePicker currentStyle = GetCurrentStyle();
            if (MouseCursor > (GetTextSize(this.CreateGraphics(), str, currentStyle.Font, this.Size).Width + 4))
            {
                for (int i = x + 1; i < Text.Length; i++)
                {
                    str = Text.Substring(0, i);
                    if (MouseCursor <= (GetTextSize(this.CreateGraphics(), str, currentStyle.Font, this.Size).Width + 3))
                    {
                        return i - 1;
                    }
                }
                return Text.Length;
            }
            else
            {
                for (int j = x - 1; j >= 0; j--)
                {
                    str = Text.Substring(0, j);
                    if (MouseCursor >= (GetTextSize(this.CreateGraphics(), str, currentStyle.Font, this.Size).Width + 3))
                    {
                        return j + 1;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Finds mask chars in Mask
        /// </summary>
        private void FindEditableText(string format)
        {
            // Double quotes are read as single quotes, so both mark literal text. Quote characters
            // add no template entry, and ToString drops them from the output as well. So for
            // formats like these, template index i lines up with character i of Text.
            string str = format.Replace('\"', '\'');    //editing in ".." is treated like '..'
            bool quote = false;
            int group = -1;
            //when two or more same type char is respectively gathered then result is a group
            DataType beforeType = DataType.MaskChar;
            _formatTemplate.Clear();
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == '\'')
                {
                    quote = !quote;
                    continue;
                }
                // Quoted characters, and any character other than d, M or y, become MaskChar with
                // group -1.
                if (quote || IsTemplateChar(str[i]))
                {
                    _formatTemplate.Add(DataType.MaskChar);
                    continue;
                }
                switch (str[i])
                {
                    //Deside every char is in which data type
                    case 'd':
                        // A new group starts only when the type differs from the previous date
                        // letter. Fixed text does not reset beforeType, so 'dd/dd' would form one
                        // group 0 split across the separator.
                        if (beforeType != DataType.Day)
                        {
                            group++;
                        }
                        _formatTemplate.Add(DataType.Day, group);
                        beforeType = DataType.Day;
                        break;
                    case 'M':
                        if (beforeType != DataType.Month)
                        {
                            group++;
                        }
                        _formatTemplate.Add(DataType.Month, group);
                        beforeType = DataType.Month;
                        break;
                    case 'y':
                        if (beforeType != DataType.Year)
                        {
                            group++;
                        }
                        _formatTemplate.Add(DataType.Year, group);
                        beforeType = DataType.Year;
                        break;
                }
            }
            // Stays -1 for text without date letters, such as 'Unknown'. Then SelectedGroup = 0
            // finds no start, SelectionStart clamps to 0 with length 0, and _currentType is
            // MaskChar, so digits and arrows do nothing while null.
            maxGroup = group;
            // The trailing entry gives index Text.Length a template slot, so a caret at the end
            // can be looked up.
            _formatTemplate.Add(DataType.MaskChar);
            // Every reparse resets the selection to the first group and re-arms justChanged.
            SelectedGroup = 0;
        }

        /// <summary>
        /// Is the specified char is a mask char
        /// </summary>
        protected bool IsTemplateChar(char chr)
        {
            // Returns true for any character other than d, M or y, including other date letters
            // such as H or m.
            for (int i = 0; i < InputChars.Length; i++)
            {
                if (chr == InputChars[i])
                {
                    return false;
                }
            }
            return true;
        }
  
        public void ShowDropDown()
        {
            this.dropDown.Show(this);
        }

        protected virtual void HideDropDown()
        {
            this.dropDown.Hide();
        }

        protected Size GetTextSize(System.Drawing.Graphics graphics, string text, Font font, Size size)
        {
            // An empty string measures as zero, so empty prefixes in DrawText have no width.
            if (text.Length == 0)
                return Size.Empty;

            StringFormat format = new StringFormat();
            // Measures the tight bounds of the whole string within a box of the given size,
            // counting trailing spaces, and rounds the result to whole pixels.
            format.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.MeasureTrailingSpaces;
            RectangleF layout = new RectangleF(0, 0, size.Width, size.Height);
            CharacterRange[] ranges = new CharacterRange[] { new CharacterRange(0, text.Length) };

            format.SetMeasurableCharacterRanges(ranges);
            Rectangle rect = Rectangle.Round(graphics.MeasureCharacterRanges(text, font, layout, format)[0].GetBounds(graphics));

            return new Size(rect.Width, rect.Height);
        }

        /// <summary>
        /// Finds which char is clicked and sets selectionStart,Length appropratly
        /// </summary>
        /// <param name="Point">Mouse click position</param>
        private void SelectWithMouse(int Point)
        {
            int i, extendedWidth;
            StyleDateTimePicker currentStyle = this.GetCurrentStyle();
            // The left margin is the outer line plus border plus 10. Clicks at or left of it, or
            // right of the measured text plus both margins, leave SelectionStart unchanged, and
            // FindSelection then works from the old start.
            extendedWidth = GetOuterBorder(currentStyle) + currentStyle.BorderWidth + 10;
            i = GetTextSize(this.CreateGraphics(), Text, this.Font, this.Size).Width + extendedWidth + 10;
            if (Point <= i && Point > extendedWidth)
            {
                // Integer division; the index Text.Length * n gives SearchPointedChar its starting
                // guess, and it walks from there to the clicked character.
                int n = Point / i;
                SelectionStart = SearchPointedChar(Text.Length * n, Point);
            }
        }

        private int GetOuterBorder(StyleDateTimePicker currentStyle)
        {
            int extendedWidth;
            // 0 for a flat gradient style and 1 otherwise. OnPaint, GetTextPosition and
            // SelectWithMouse all add this to the border width.
            if (currentStyle.GradientInfo.Style == GradientStyle.Flat)
            {
                extendedWidth = 0;
            }
            else
            {
                extendedWidth = 1;
            }

            return extendedWidth;
        }

    }

    /// <summary>
    /// Structure for custom format idea. though it looks complex but it's for optimizing .
    /// </summary>
    public class InputTemplate
    {
        /// <summary>
        /// Type of every char in the InputTemplate
        /// </summary>
        private System.Collections.Generic.List<DataType> Type;
        /// <summary>
        /// the Group is a number for seperating every word! two or more same type gathered respectively is a word
        /// </summary>
        private System.Collections.Generic.List<int> Group;
        /// <summary>
        /// Two parallel lists with one entry per format character, a type and a group. Add appends
        /// to both, so their indexes stay aligned.
        /// </summary>
        public InputTemplate()
        {
            Type = new System.Collections.Generic.List<DataType>();
            Group = new System.Collections.Generic.List<int>();
        }

        public void Add(DataType type, int group)
        {
            Type.Add(type);
            Group.Add(group);
        }

        public void Add(DataType type)
        {
            // Fixed text gets group -1.
            Add(type, -1);
        }

        public void Clear()
        {
            Type.Clear();
            Group.Clear();
        }

        /// <summary>
        /// Finds where the group words is started.
        /// </summary>
        public int FindStart(int group)
        {
            // Returns -1 for a group that does not exist; SelectionStart clamps that to 0.
            return Group.IndexOf(group);
        }

        /// <summary>
        /// finds how many chars the group has.
        /// </summary>
        public int FindLength(int start, int group)
        {
            // Relies on the group's characters being contiguous from start; e.g. start 6 and last
            // index 9 give 4.
            return Group.LastIndexOf(group) + 1 - start;
        }

        public bool IsMask(int start)
        {
            // Index 0 and any index outside the list count as fixed text, even when index 0 holds
            // a date letter.
            if ((start > 0) && (start < Type.Count))
            {
                return (Type[start] == DataType.MaskChar);
            }
            return true;
        }
                
        public int SelectedGroup(int x)
        {
            // Callers reach this only after IsMask returned false for the same index, which keeps
            // it inside the list.
            return Group[x];
        }

        public DataType SelectedType(int x)
        {
            // Indexes past the end read as MaskChar; SelectionStart is never negative, since it is
            // clamped at 0.
            return ((x < Type.Count) ? Type[x] : DataType.MaskChar);
        }
    }
}
