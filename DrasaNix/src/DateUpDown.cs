/*
 * Edits a duration held as a TimeSpan in a self-painted Windows Forms control with up and down
 * buttons on its right edge. The format string (NotNullFormat, or NullValueString while null) is
 * parsed by FindEditableText into an InputTemplate that maps each text position to an hour, minute
 * or second group. Mouse clicks and the Left and Right keys choose a group through SelectionStart,
 * SelectedGroup and FindSelection, which also set currentType. Digit keys, the Up and Down keys
 * and the two buttons then change only that field of Value. Painting and button layout both depend
 * on GetCurrentStyle, which picks one of four styles from Enabled, Error and Focused.
 */
#pragma warning disable 0618

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DrasaNix.Properties;

namespace DrasaNix
{
    public class DateUpDown : ToolTipControl
    {
        #region Nested type: State

        public enum State
        {
            Normal = 0,

            Highlighted = 1,

            Up = 2,

            Down = 3
        }

        #endregion Nested type: State


        /// <summary>
        /// Raised from the Value setter only when the new TimeSpan differs from the stored one.
        /// </summary>
        public event EventHandler ValueChanged;
        /// <summary>
        /// Raised from the IsNull setter after the null state has actually flipped.
        /// </summary>
        public event EventHandler IsNullChanged;

        #region Properties

        [Bindable(true)]
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Localizable(false)]
        public StyleDateUpDownProperty StyleNormal
        {
            // Returns the stored style object; InvalidateDesign runs on every read.
            get
            {
                this.InvalidateDesign();
                return (this.m_styleNormal);
            }
            set
            {
                // Buttons are refitted because border width and gradient style change the button
                // size, the padding and the triangle positions.
                this.m_styleNormal = value;
                FitButtons(this.GetCurrentStyle());
                this.Invalidate();
            }
        }
        [Bindable(true)]
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Localizable(false)]
        public StyleDateUpDownProperty StyleDisabled
        {
            get
            {
                this.InvalidateDesign();
                return (this.m_styleDisabled);
            }
            set
            {
                // Refitting uses GetCurrentStyle, so the layout only changes now if the control is
                // currently disabled.
                this.m_styleDisabled = value;
                FitButtons(this.GetCurrentStyle());
                this.Invalidate();
            }
        }
        [Bindable(true)]
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Localizable(false)]
        public StyleDateUpDownProperty StyleFocused
        {
            get
            {
                this.InvalidateDesign();
                return (this.m_styleFocused);
            }
            set
            {
                // Takes effect in the layout only while the control is enabled, focused and not in
                // error.
                this.m_styleFocused = value;
                FitButtons(this.GetCurrentStyle());
                this.Invalidate();
            }
        }
        [Bindable(true)]
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Localizable(false)]
        public StyleDateUpDownProperty StyleError
        {
            get
            {
                this.InvalidateDesign();
                return (this.m_styleError);
            }
            set
            {
                // Error has priority over focus in GetCurrentStyle, so this style shapes the
                // layout whenever Error is true and the control is enabled.
                this.m_styleError = value;
                FitButtons(this.GetCurrentStyle());
                this.Invalidate();
            }
        }

        #region Desing Buttons
        /// <summary>
        /// the click style for the up and down buttons
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Localizable(false)]
        public StyleButtonProperty StyleButtonsClick
        {
            get
            {
                return this.m_styleButtonClicked;
            }
            set
            {
                // The same style object is handed to both buttons, so they always share their
                // pressed appearance.
                this.m_styleButtonClicked = value;
                this._buttonDown.StyleClick = value;
                this._buttonUp.StyleClick = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// the mouse-over style for the up and down buttons
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Localizable(false)]
        public StyleButtonProperty StyleButtonsOver
        {
            get
            {
                return this.m_styleButtonMouseHover;
            }
            set
            {
                // Both buttons get the same object; its BorderColor is also used for the triangle
                // of a hovered button.
                this.m_styleButtonMouseHover = value;
                this._buttonDown.StyleOver = value;
                this._buttonUp.StyleOver = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// the normal style for the up and down buttons
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Localizable(false)]
        public StyleButtonProperty StyleButtonsNormal
        {
            get
            {
                return this.m_styleButtonNormal;
            }
            set
            {
                // Assigned to both buttons, which also received this object in the constructor.
                this.m_styleButtonNormal = value;
                this._buttonUp.StyleNormal = value;
                this._buttonDown.StyleNormal = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// the disabled style for the up and down buttons
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Localizable(false)]
        public StyleButtonProperty StyleButtonsDisabled
        {
            get
            {
                return this.m_styleButtonDisabled;
            }
            set
            {
                // Shared by both buttons, as with the other button styles.
                this.m_styleButtonDisabled = value;
                this._buttonDown.StyleDisabled = value;
                this._buttonUp.StyleDisabled = value;
                this.Invalidate();
            }
        }

        #endregion Desing Buttons

        /// <summary>
        /// Set by SetError and cleared by ClearError; it selects StyleError in GetCurrentStyle and
        /// controls whether the error icon can replace the triangles when painting.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Error
        {
            get
            {
                return this._error;
            }
            set
            {
                // Setting this alone does not recolor the triangles; SetError and ClearError do
                // that.
                this._error = value;
                this.Invalidate();
            }
        }

        public BorderStyle Border
        {
            get
            {
                return this._Border;
            }
            set
            {
                // FixedSingle is stored as Fixed3D, so reading the property never returns
                // FixedSingle.
                if (value == BorderStyle.FixedSingle)
                {
                    this._Border = BorderStyle.Fixed3D;
                }
                else
                {
                    this._Border = value;
                }
            }
        }

        /// <summary>
        /// This declaration hides Control.BackColor, and only the stored field changes; the
        /// constructor sets base.BackColor to Transparent.
        /// </summary>
        public Color BackColor
        {
            get
            {
                return this._BackColor;
            } set
            {
                // Only the area inside the clipped-corner Region built by CreateRegion is
                // repainted.
                this._BackColor = value;
                this.Invalidate(Region);
            }
        }

        /// <summary>
        /// Field type used when the caret sits on a mask character: OnKeyPress edits this field
        /// then, and FindEditableText preselects its group when currentType is MaskChar.
        /// </summary>
        public DataType DefaultDataType
        {
            get
            {
                return this.defaultType;
            }
            set
            {
                this.defaultType = value;
            }
        }

        /// <summary>
        /// Marked obsolete as an error, so code that uses ForeColor does not compile; it shares its
        /// field with TextColor.
        /// </summary>
        [Obsolete("This property has been subbed by the TextColor property", true)]
        [Browsable(false)]
        public override Color ForeColor
        {
            get
            {
                return this._foreColor;
            } set
            {
                this._foreColor = value;
                this.Invalidate();
            }
        }

        [System.ComponentModel.DefaultValue(typeof(Color), "Black")]
        public Color TextColor
        {
            get
            {
                // Color.Empty is reported as black, which matches the DefaultValue attribute.
                if (this._foreColor == Color.Empty)
                {
                    return (Color.Black);
                }
                return (this._foreColor);
            }
            set
            {
                this._foreColor = value;
                this.Invalidate();
            }
        }

        public override bool Focused
        {
            get
            {
                return base.Focused;
            }
        }

        /// <summary>
        /// True when NotNullFormat contains an 's'; this getter is private and only the
        /// NotNullFormat setter writes it.
        /// </summary>
        [Localizable(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private bool Seconds
        {
            get
            {
                return (this._seconds);
            }
        }

        public bool IsNull
        {
            get
            {
                return (this._isNull);
            }
            set
            {
                // Setting the same value again does nothing, so no event is raised and no error is
                // cleared.
                if (_isNull != value)
                {
                    // Requests to become null are ignored when IsNullable is false; turning null
                    // off is always allowed.
                    if (!value || this.IsNullable)
                    {
                        if (value && this.IsNullable)
                        {
                            // Value is zeroed before _isNull changes, because the Value setter
                            // turns IsNull back to false whenever it is still true.
                            this.Value = new TimeSpan(0, 0, 0);
                        }
                        this._isNull = value && this.IsNullable;
                        if (_isNull)
                        {
                            // The null text becomes the format, so Text shows it as it is and the
                            // input template is rebuilt from it.
                            this.Format = this._nullValueString;
                        }
                        else
                        {
                            this.Format = this._notNullFormat;
                        }
                        // Any error is removed whenever the null state changes.
                        this.ClearError();

                        if (this.IsNullChanged != null)
                        {
                            this.IsNullChanged(this, new EventArgs());
                        }
                    }
                }
            }
        }

        [Browsable(true)]
        public bool HideWhenDisabled
        {
            get
            {
                return (this._hideWhenDisabled);
            } set
            {
                // Only stored; DrawText reads it and skips drawing text when the control is
                // disabled.
                if (_hideWhenDisabled != value)
                {
                    this._hideWhenDisabled = value;
                }
            }
        }

        /// <summary>
        /// Stored without side effects; it gates the IsNull setter and the Delete key.
        /// </summary>
        public bool IsNullable
        {
            get
            {
                return (this._isNullable);
            }
            set
            {
                this._isNullable = value;
            }
        }

        public TimeSpan Value
        {
            get
            {
                return (this._value);
            }
            set
            {
                // The event and ClearError happen only on a real change, but the null state is
                // cleared and a repaint is requested on every assignment.
                if (this._value != value)
                {
                    this._value = value;

                    if (this.ValueChanged != null)
                    {
                        this.ValueChanged(this, new EventArgs());
                    }
                    this.ClearError();
                }

                // Assigning any value, even the current one, leaves the null state and brings back
                // NotNullFormat.
                if (this.IsNull)
                {
                    this.IsNull = false;
                }
                this.Invalidate(Region);
            }
        }

        /// <summary>
        /// Builds the displayed string from Value and NotNullFormat; while null it returns the
        /// current format string, which is then the null text.
        /// </summary>
        [Localizable(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get
            {
                if (!this.IsNull)
                {
                    string format;
                    // Counts whole days as hours, so durations over 24 hours appear as one large
                    // hour number instead of wrapping.
                    int horas = Value.Days * 24 + Value.Hours;

                    // The longest hour pattern is checked first, so "hhhh" is not taken as "hh"
                    // twice; the hour digits are written into the format as plain characters.
                    // Example: 1 day 6 h gives 30, so "hh:mm:ss" becomes "30:mm:ss".
                    if (_notNullFormat.Contains("hhhh"))
                    {
                        format = _notNullFormat.Replace("hhhh", horas.ToString().PadLeft(4, '0'));
                    }
                    else if (_notNullFormat.Contains("hhh"))
                    {
                        format = _notNullFormat.Replace("hhh", horas.ToString().PadLeft(3, '0'));
                    }
                    else if (_notNullFormat.Contains("hh"))
                    {
                        format = _notNullFormat.Replace("hh", horas.ToString().PadLeft(2, '0'));
                    }
                    else
                    {
                        format = _notNullFormat;
                    }

                    // The remaining specifiers, such as mm and ss, are filled by DateTime.ToString
                    // on a date built from DateTime.Now and Value.
                    DateTime d = Utils.Conversor.MergeDateTime(DateTime.Now, Value);
                    return d.ToString(format);
                }
                else
                {
                    if (Format == null)
                    {
                        return string.Empty;
                    }
                    return Format;
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
        private string Format
        {
            get
            {
                return (_format);
            }
            set
            {
                // Only a real change rebuilds the template, so setting the same format keeps the
                // current selection.
                if (_format != value)
                {
                    _format = value;
                    // Rebuilding the template also resets the selected group through
                    // SelectedGroup.
                    FindEditableText(value);
                    Invalidate(Region);
                }
            }
        }

        [Localizable(true)]
        public string NullValueString
        {
            get
            {
                return (_nullValueString);
            }
            set
            {
                // The template is only rebuilt while the control is null, because only then is
                // this string the one on screen.
                if (this._nullValueString != value)
                {
                    this._nullValueString = value;
                    if (this._isNull)
                    {
                        this.FindEditableText(value);
                    }
                    this.Invalidate();
                }
            }
        }

        [Localizable(true)]
        public string NotNullFormat
        {
            get
            {
                return (_notNullFormat);
            }
            set
            {
                // The field is stored before Format is set so Text already uses the new pattern
                // when the template is rebuilt.
                _notNullFormat = value;
                if (!this.IsNull)
                {
                    this.Format = value;
                }
                this._seconds = value.IndexOf('s') != -1;

                // maxHours is the upper limit for hour entry and the wrap point for the arrows:
                // "hhhh" gives 10000, "hhh" 1000, anything else 24.
                if (value.StartsWith("hhhh"))
                {
                    maxHours = 10000;
                }
                else if (value.StartsWith("hhh"))
                {
                    maxHours = 1000;
                }
                else
                {
                    maxHours = 24;
                }
            }
        }

        public string ValueString
        {
            get
            {
                // Empty while null; otherwise the text comes from Conversor.TimeToString and not
                // from the display format.
                if (_isNull)
                {
                    return string.Empty;
                }
                else
                {
                    return Utils.Conversor.TimeToString(_value);
                }
            }
        }

        [Localizable(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal int SelectionStart
        {
            get
            {
                return (this._selectionStart);
            }
            set
            {
                // Clamped to the range 0 through Text.Length; for example, with "12:30:00" a value
                // of 20 becomes 8.
                if (value < 0)
                {
                    _selectionStart = 0;
                }
                else if (value > Text.Length)
                {
                    _selectionStart = Text.Length;
                }
                else
                {
                    _selectionStart = value;
                }

                // Each caret move also refreshes currentType, which decides the field changed by
                // typing and by the arrows.
                this.currentType = _formatTemplate.SelectedType(SelectionStart);
            }
        }

        [Localizable(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal int SelectionLength
        {
            get
            {
                return (this._selectionLength);
            }
            set
            {
                // Must be set after SelectionStart, since the clamp keeps start plus length within
                // Text.Length. Example: start 6, length 5 on an 8-character text gives 2.
                if (value < 0)
                {
                    _selectionLength = 0;
                }
                else if ((value + _selectionStart) > Text.Length)
                {
                    _selectionLength = Text.Length - _selectionStart;
                }
                else
                {
                    _selectionLength = value;
                }
            }
        }

        /// <summary>
        /// Ordered per position of the displayed text; FindEditableText fills it and the selection
        /// properties query it.
        /// </summary>
        protected InputTemplate FormatTemplate
        {
            get
            {
                return (this._formatTemplate);
            }
            set
            {
                this._formatTemplate = value;
            }
        }

        protected int SelectedGroup
        {
            get
            {
                return (this.selectedGroup);
            }
            set
            {
                // The group index is stored first, because FindStart and FindLength look positions
                // up by that group.
                this.selectedGroup = value;

                // Start is assigned before length because the SelectionLength clamp depends on the
                // new start.
                this.SelectionStart = _formatTemplate.FindStart(selectedGroup);
                this.SelectionLength = _formatTemplate.FindLength(SelectionStart, selectedGroup);
                this.Invalidate();
            }
        }

        #endregion Properties

        #region Events

        protected override void OnLeave(EventArgs e)
        {
            // Both triangles go back to the border color of whatever style now applies.
            this.m_triangleDownColor = this.GetCurrentStyle().BorderColor;
            this.m_triangleUpColor = this.GetCurrentStyle().BorderColor;
            if (this.Error)
            {
                // After leaving, a control in error shows its error icon again instead of the
                // triangles.
                this.m_drawErrorIcon = true;
            }
            base.OnLeave(e);
            this.Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Enabled switches GetCurrentStyle between disabled and the other styles, so the
            // triangle colors are refreshed from it.
            this.m_triangleDownColor = this.GetCurrentStyle().BorderColor;
            this.m_triangleUpColor = this.GetCurrentStyle().BorderColor;
            base.OnEnabledChanged(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            this.Invalidate(Region);
        }

        /// <summary>
        /// The caret is first placed under the click by pixel position, then FindSelection expands
        /// it to a whole field; Focus follows so the keys reach this control.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            SelectWithMouse(e.X);
            FindSelection();
            this.Focus();
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Paint order matters: background, then text, then border drawn over the text edges,
            // then arrows or error icon on top.
            Graphics.Optimize(e);
            StyleDateUpDownProperty currentStyle = this.GetCurrentStyle();
            bool isFlat = currentStyle.GradientInfo.Style == GradientStyle.Flat;
            DrawBackGround(e, currentStyle, isFlat);
            this.DrawText(e.Graphics, currentStyle);
            DrawBorder(e, currentStyle, isFlat);

            // Triangles and the error icon are drawn only in the flat style; other styles show
            // resource icons on the buttons instead (see ApplyStyleToButton).
            if (isFlat)
            {
                // Triangles are shown when there is no error or while the icon is suppressed, for
                // example while a button is hovered.
                if (!Error || (Error && m_drawErrorIcon == false))
                {
                    Graphics.DrawTriangle(e, ArrowDirection.Up, this.m_triangleUpColor, this.m_triangleUpPosition);
                    Graphics.DrawTriangle(e, ArrowDirection.Down, this.m_triangleDownColor, this.m_triangleDownPosition);
                }
                else if (m_drawErrorIcon)
                {
                    Graphics.DrawErrorIcon(e, this.m_errorIconPosition.X, this.m_errorIconPosition.Y, currentStyle.BorderColor);
                }
            }

            base.OnPaint(e);
        }

        private void DrawBorder(PaintEventArgs e, StyleDateUpDownProperty currentStyle, bool isFlat)
        {
            Graphics.ControlDrawBorder(e, Size, this.Corners, currentStyle.BorderColor, currentStyle.BorderWidth, !isFlat);
        }

        private void DrawBackGround(PaintEventArgs e, StyleDateUpDownProperty currentStyle, bool isFlat)
        {
            Graphics.ControlDrawBackground(e, Size, this.Corners, currentStyle.GradientInfo, currentStyle.BorderWidth, !isFlat);
        }

        /// <summary>
        /// Resizing changes the internal height, so the region is rebuilt and the buttons are sized
        /// and placed again.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            CreateRegion();
            this.FitButtons(this.GetCurrentStyle());
        }

        /// <summary>
        /// The four arrow keys are reported as input keys so they reach OnKeyDown instead of moving
        /// focus.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return (true);
            }

            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// The clipped-corner region depends on Width and Height, so it is recreated here as well
        /// as in OnSizeChanged.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            CreateRegion();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            switch (key)
            {
                case Keys.Left:
                    // Group indices run from 0 to maxGroup; at either end the key has no effect
                    // instead of wrapping.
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
                    this.DateUp();
                    break;

                case Keys.Down:
                    this.DateDown();
                    break;

                // Delete clears the value only for a nullable control; the IsNull setter zeroes
                // Value and sets Format again.
                case Keys.Delete:
                    if (IsNullable)
                    {
                        Format = this.NullValueString;
                        IsNull = true;
                    }
                    break;
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Types one digit into the selected field by shifting the old field value left one decimal
        /// place, with a range check.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            bool validKey = false;

            if (char.IsNumber(e.KeyChar))
            {
                // The digit value is the character code minus the code of '0'.
                long digit = ((long)e.KeyChar) - 48;
                long localValue = 0;
                DataType type = this.currentType;
                // When the caret is on a separator, typing edits DefaultDataType's field.
                if (type == DataType.MaskChar)
                {
                    type = this.defaultType;
                }

                long hours = _value.Days * 24 + _value.Hours;
                switch (type)
                {
                    case DataType.Second:
                        // Example: seconds 5 plus digit 7 give 57 and are kept; seconds 6 plus
                        // digit 3 give 63, above 59, so the field becomes 3.
                        long seconds = (this.Value.Seconds * 10) + digit;
                        localValue = seconds > 59 ? digit : seconds;
                        // hours is passed instead of Value.Hours so days are kept, because the
                        // TimeSpan constructor folds hours over 23 back into days.
                        this.Value = new TimeSpan((int)hours, this.Value.Minutes, (int)localValue);
                        break;

                    case DataType.Minute:
                        long minutes = (this.Value.Minutes * 10) + digit;
                        localValue = minutes > 59 ? digit : minutes;
                        this.Value = new TimeSpan((int)hours, (int)localValue, this.Value.Seconds);
                        break;

                    // Any other type, including unknown ones, is treated as hours.
                    default:
                    case DataType.Hour:
                        // Calculo resto de horas
                        long mult10 = (long)Math.Pow(10, (hours / 1000) + 1);
                        long totalHours = hours * mult10 + digit;
                        // Example with maxHours 24: hours 2 and digit 3 give 23, which is kept;
                        // hours 23 and digit 5 give 235, so the field restarts at 5.
                        localValue = totalHours > maxHours ? digit : totalHours;
                        this.Value = new TimeSpan((int)localValue, this.Value.Minutes, this.Value.Seconds);
                        break;
                }
                base.OnKeyPress(e);
            }
            // validKey is never set to true, so every key press is marked handled and no character
            // is added by default handling.
            e.Handled = validKey == false;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // The error icon is allowed again only when neither button is hovered; a hovered
            // triangle keeps its hover color.
            if (m_isMouseHoverDownButton == false && m_isMouseHoverUpButton == false)
            {
                this.m_drawErrorIcon = true;
            }
            if (m_isMouseHoverUpButton == false)
            {
                this.m_triangleUpColor = this.GetCurrentStyle().BorderColor;
            }
            if (m_isMouseHoverDownButton == false)
            {
                this.m_triangleDownColor = this.GetCurrentStyle().BorderColor;
            }
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Same rules as OnGotFocus, now applied with the style that is current after focus
            // left.
            if (m_isMouseHoverDownButton == false && m_isMouseHoverUpButton == false)
            {
                this.m_drawErrorIcon = true;
            }
            if (m_isMouseHoverUpButton == false)
            {
                this.m_triangleUpColor = this.GetCurrentStyle().BorderColor;
            }
            if (m_isMouseHoverDownButton == false)
            {
                this.m_triangleDownColor = this.GetCurrentStyle().BorderColor;
            }
            base.OnLostFocus(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // The icon comes back unless the pointer is still over a button; Refresh repaints at
            // once instead of waiting.
            if (!m_isMouseHoverDownButton && !m_isMouseHoverUpButton)
            {
                this.m_drawErrorIcon = true;
            }
            this.Refresh();
            base.OnMouseLeave(e);
        }
        #endregion Events

        /// <summary>
        /// Builds an outline that cuts 2 to 3 pixels off each corner and uses it as the control's
        /// Region, so clicks and painting stay inside it.
        /// </summary>
        private void CreateRegion()
        {
            int w = this.Width;
            int h = this.Height;

            // Points go clockwise from the top-left cut; for a 100×22 control the bottom-right cut
            // runs from (97,22) to (100,19).
            Point[] points = {
                new Point(2, 0),
                new Point(0, 2),
                new Point(0, h - 3),
                new Point(3, h),
                new Point(w - 3, h),
                new Point(w, h - 3),
                new Point(w, 2),
                new Point(w - 2, 0)
            };
            this.Region = Graphics.PolygonRegion(points, w, h);
        }

        /// <summary>
        /// Draws the visible text, splitting it into three runs when a field is selected so the
        /// selection appears in highlight colors.
        /// </summary>
        private void DrawText(System.Drawing.Graphics g, StyleDateUpDownProperty currentStyle)
        {
            // Nothing is drawn when the control is disabled and HideWhenDisabled is set.
            if (!this.Enabled && _hideWhenDisabled)
            {
                return;
            }
            Point textPosition = GetTextPosition(currentStyle);
            string visibleText = DecideVisibleText(g, textPosition);

            if (this.SelectionLength > 0 && this.Focused)
            {
                // Selection bounds are clipped to the visible text, so a selection that runs past
                // the truncation is cut short instead of failing in Substring.
                int selStart = Math.Min(SelectionStart, visibleText.Length);
                int selEnd = Math.Min(SelectionStart + SelectionLength, visibleText.Length);
                // Pixel edges come from measuring the prefix strings; the +2 offset is applied
                // here and taken away again when the runs are drawn.
                var selectBeginX = GetTextSize(g, visibleText.Substring(0, selStart), currentStyle.Font, Size).Width + textPosition.X + 2;
                var selectEngX = GetTextSize(g, visibleText.Substring(0, selEnd), currentStyle.Font, Size).Width + textPosition.X + 2;

                // The highlight is one pixel wider on the left and as tall as the font.
                g.FillRectangle(SystemBrushes.Highlight, selectBeginX - 1, textPosition.Y, selectEngX - selectBeginX + 1, currentStyle.Font.Height);

                g.DrawString(visibleText.Substring(0, selStart), currentStyle.Font, new SolidBrush(currentStyle.TextColor), textPosition.X, textPosition.Y);

                g.DrawString(visibleText.Substring(selStart, selEnd - selStart), currentStyle.Font, SystemBrushes.HighlightText, selectBeginX - 2, textPosition.Y);

                g.DrawString(visibleText.Substring(selEnd), currentStyle.Font, new SolidBrush(currentStyle.TextColor), selectEngX - 2, textPosition.Y);
            }
            else
            {
                // Without a selection the full Text is drawn, not the truncated visible text.
                g.DrawString(Text, currentStyle.Font, new SolidBrush(currentStyle.TextColor), textPosition.X, textPosition.Y);
            }
        }

        /// <summary>
        /// Places text at the left padding set by FitButtons and centers it vertically in the
        /// internal height. Example: height 22, border 1, flat style give internal height 20; a
        /// 13-pixel font gives Y = 1 + 3 = 4.
        /// </summary>
        private Point GetTextPosition(StyleDateUpDownProperty currentStyle)
        {
            Point textPosition = new Point();
            int internalControlHeight;

            var outerBorder = this.GetOuterBorder(currentStyle);
            var innerBorder = outerBorder + currentStyle.BorderWidth;
            internalControlHeight = this.GetInternalControlHeight(outerBorder, currentStyle);
            textPosition.X = this.m_padding;
            // If the font is taller than the inner area, the text is placed at the inner border
            // instead of being centered.
            if (currentStyle.Font.Height > internalControlHeight)
            {
                textPosition.Y = innerBorder;
            }
            else
            {
                textPosition.Y = innerBorder + (internalControlHeight - currentStyle.Font.Height) / 2;
            }
            return (textPosition);
        }

        /// <summary>
        /// Returns the whole Text when it fits; otherwise a prefix estimated by proportion and
        /// refined by measuring.
        /// </summary>
        private string DecideVisibleText(System.Drawing.Graphics g, Point textPosition)
        {
            int width = GetTextSize(g, Text, Font, Size).Width + 4 + textPosition.X;

            // Example: Width 100 and a measured width of 125 give a ratio of 80, so an 8-character
            // text starts the search at 6 characters.
            if (width > Width - 4)
            {
                int newLenght = SearchPointedChar(Math.Min(Text.Length, Text.Length * (Width * 100 / width) / 100), Width);
                return Text.Substring(0, newLenght);
            }
            return Text;
        }

        /// <summary>
        /// Starting from a guessed prefix length x, measures longer or shorter prefixes until their
        /// pixel width passes MouseCursor, and returns the character count closest to that pixel
        /// position.
        /// </summary>
        private int SearchPointedChar(int x, int MouseCursor)
        {
            string subtext = Text.Substring(0, x);
            // If the cursor lies to the right of the guess, prefixes are lengthened; the result is
            // one less than the first prefix that reaches the cursor, or Text.Length when none
            // does.
            if (MouseCursor > GetTextSize(CreateGraphics(), subtext, Font, Size).Width + 4)
            {
                for (int i = x + 1; i < Text.Length; i++)
                {
                    subtext = Text.Substring(0, i);
                    if (MouseCursor <= GetTextSize(CreateGraphics(), subtext, Font, Size).Width + 3)
                    {
                        return (i - 1);
                    }
                }
                return (Text.Length);
            }
            else
            {
                // Otherwise prefixes are shortened; the result is one more than the first prefix
                // that fits left of the cursor, or 0 when none does.
                for (int i = x - 1; i >= 0; i--)
                {
                    subtext = Text.Substring(0, i);
                    if (MouseCursor >= GetTextSize(CreateGraphics(), subtext, Font, Size).Width + 3)
                    {
                        return (i + 1);
                    }
                }
                return (0);
            }
        }

        /// <summary>
        /// Measures the string inside a layout box of the given size with MeasureCharacterRanges,
        /// counting trailing spaces; an empty string returns Size.Empty without measuring.
        /// </summary>
        protected Size GetTextSize(System.Drawing.Graphics graphics, string text, Font font, Size size)
        {
            if (text.Length == 0)
            {
                return (Size.Empty);
            }
            else
            {
                StringFormat format = new StringFormat();
                format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.FitBlackBox;
                RectangleF layoutRect = new RectangleF(0, 0, size.Width, size.Height);
                CharacterRange[] characterRanges = { new CharacterRange(0, text.Length) };
                Region[] stringRegions = new Region[characterRanges.Length];
                Rectangle bounds;

                format.SetMeasurableCharacterRanges(characterRanges);
                // A single range covers the whole string, so the first region's bounds give the
                // full size, rounded to whole pixels.
                bounds = Rectangle.Round(graphics.MeasureCharacterRanges(text, font, layoutRect, format)[0].GetBounds(graphics));
                return new Size(bounds.Width, bounds.Height);
            }
        }

        /// <summary>
        /// Turns a click X coordinate into a caret position; clicks left of the text area or right
        /// of the text leave the selection as it was.
        /// </summary>
        private void SelectWithMouse(int Point)
        {
            int VisibleTextWidth = GetTextSize(CreateGraphics(), Text, Font, Size).Width + 4;
            var currentStyle = this.GetCurrentStyle();
            var outerBorder = this.GetOuterBorder(currentStyle);
            var textPosition = outerBorder + currentStyle.BorderWidth + 5;

            if ((Point <= VisibleTextWidth) && (Point > (textPosition + 1)))
            {
                // Example: text width 80 and a click at X 40 give 50 percent, so an 8-character
                // text starts the search at character 4.
                int position = (Point * 100 / VisibleTextWidth);
                this.SelectionStart = (SearchPointedChar(Text.Length * position / 100, Point));
            }
        }

        /// <summary>
        /// Snaps the caret to the field it touches and selects that whole field.
        /// </summary>
        protected void FindSelection()
        {
            // A caret on a separator right after a field (for example just after "12" in "12:30")
            // selects that field; between two separators the current group is selected again.
            if (_formatTemplate.IsMask(SelectionStart))
            {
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

        /// <summary>
        /// Selects the current group with its start moved by Move characters; the length is
        /// recomputed from the shifted start.
        /// </summary>
        protected void FindSelection(int Move)
        {
            SelectionStart = _formatTemplate.FindStart(SelectedGroup) + Move;
            SelectionLength = _formatTemplate.FindLength(SelectionStart, SelectedGroup);
            this.Invalidate();
        }

        /// <summary>
        /// Rebuilds the input template from a format string: one entry per displayed character,
        /// each run of h, m or s becoming a numbered group. Example: "hh:mm:ss" gives hours as
        /// group 0, minutes as 1, seconds as 2, so maxGroup is 2.
        /// </summary>
        private void FindEditableText(string format)
        {
            string newFormat;
            bool inLiteral = false;
            int group = -1;
            int newSelStart = 0;

            if (string.IsNullOrEmpty(format))
            {
                newFormat = string.Empty;
            }
            else
            {
                // Double quotes are turned into single quotes so both kinds of literal delimiters
                // are handled the same way.
                newFormat = format.Replace('\"', '\'');
            }

            DataType oldType = DataType.MaskChar;
            _formatTemplate.Clear();

            for (int i = 0; i < newFormat.Length; i++)
            {
                if (newFormat[i] == '\'')
                {
                    // Quote characters add no template entry, matching date formatting, which
                    // leaves them out of the output.
                    inLiteral = !inLiteral;
                    continue;
                }

                // Literal text and every character other than h, m or s become mask positions that
                // no field owns.
                if (inLiteral || IsTemplateChar(newFormat[i]))
                {
                    _formatTemplate.Add(DataType.MaskChar);
                    continue;
                }

                switch (newFormat[i])
                {
                    case 'h':
                    case 'H':
                        // A new group starts only when the field type changes, so "hhh" stays one
                        // group.
                        if (oldType != DataType.Hour)
                            ++group;

                        // When the caret is not on a field, the group of DefaultDataType is
                        // preselected; otherwise the selection starts at group 0.
                        if ((currentType == DataType.MaskChar) && (defaultType == DataType.Hour))
                            newSelStart = group;

                        _formatTemplate.Add(DataType.Hour, group);
                        oldType = DataType.Hour;
                        break;

                    case 'm':
                        if (oldType != DataType.Minute)
                            ++group;

                        if ((currentType == DataType.MaskChar) && (defaultType == DataType.Minute))
                            newSelStart = group;

                        _formatTemplate.Add(DataType.Minute, group);
                        oldType = DataType.Minute;
                        break;

                    case 's':
                        if (oldType != DataType.Second)
                            ++group;

                        if ((currentType == DataType.MaskChar) && (defaultType == DataType.Second))
                            newSelStart = group;

                        _formatTemplate.Add(DataType.Second, group);
                        oldType = DataType.Second;
                        break;
                }
            }
            maxGroup = group;
            // The extra trailing mask entry gives the position Text.Length, where the caret can
            // rest, a template entry of its own.
            _formatTemplate.Add(DataType.MaskChar);
            SelectedGroup = newSelStart;
        }

        /// <summary>
        /// Returns false for the characters in InputChars ("hms") and true for everything else.
        /// </summary>
        protected bool IsTemplateChar(char chr)
        {
            for (int i = 0; i < InputChars.Length; i++)
            {
                if (chr == InputChars[i])
                {
                    return (false);
                }
            }
            return (true);
        }

        #region Buttons
        /// <summary>
        /// Wired to MouseDown: the pressed triangle takes the clicked style color and the other
        /// triangle the focused border color.
        /// </summary>
        private void _buttonDown_Click(object sender, EventArgs e)
        {
            m_triangleDownColor = m_styleButtonClicked.BorderColor;
            m_triangleUpColor = m_styleFocused.BorderColor;
        }

        private void _buttonUp_Click(object sender, EventArgs e)
        {
            m_triangleUpColor = m_styleButtonClicked.BorderColor;
            m_triangleDownColor = m_styleFocused.BorderColor;
        }

        /// <summary>
        /// The value steps on button release; afterwards the triangle shows hover or normal color
        /// depending on whether the pointer is still over the button.
        /// </summary>
        private void _buttonUp_MouseUp(object sender, MouseEventArgs e)
        {
            this.DateUp();

            if (m_isMouseHoverUpButton == false)
            {
                m_triangleUpColor = GetCurrentStyle().BorderColor;
            }
            else
            {
                m_triangleUpColor = m_styleButtonMouseHover.BorderColor;
            }

            // Focus is taken back so keyboard editing continues after a click, since the buttons
            // are not selectable.
            Focus();
        }

        private void _buttonDown_MouseUp(object sender, MouseEventArgs e)
        {
            this.DateDown();
            if (m_isMouseHoverDownButton == false)
            {
                m_triangleDownColor = GetCurrentStyle().BorderColor;
            }
            else
            {
                m_triangleDownColor = m_styleButtonMouseHover.BorderColor;
            }
            Focus();
        }

        private void _buttonDown_MouseLeave(object sender, EventArgs e)
        {
            m_isMouseHoverDownButton = false;
            // The error icon returns only if the pointer is not over the other button as well.
            m_drawErrorIcon = !this.m_isMouseHoverUpButton;
            this.m_triangleDownColor = this.GetCurrentStyle().BorderColor;
            this.Invalidate();
        }

        private void _buttonUp_MouseLeave(object sender, EventArgs e)
        {
            this.m_isMouseHoverUpButton = false;
            this.m_drawErrorIcon = !this.m_isMouseHoverDownButton;
            this.m_triangleUpColor = this.GetCurrentStyle().BorderColor;
            this.Invalidate();
        }

        private void _buttonUp_MouseHover(object sender, EventArgs e)
        {
            this.m_isMouseHoverUpButton = true;
            // While a button is hovered the error icon is suppressed so the triangles stay
            // visible; Refresh repaints at once.
            this.m_drawErrorIcon = false;
            this.m_triangleUpColor = this.m_styleButtonMouseHover.BorderColor;
            this.Refresh();
        }

        private void _buttonDown_MouseHover(object sender, EventArgs e)
        {
            this.m_isMouseHoverDownButton = true;
            this.m_drawErrorIcon = false;
            this.m_triangleDownColor = this.m_styleButtonMouseHover.BorderColor;
            this.Refresh();
        }
        #endregion Buttons

        #region Private Methods & Functions
        public void SetError(string message)
        {
            // Any previous tooltip is disposed and replaced, so only one error message is attached
            // at a time.
            if (this._errorMessage != null)
            {
                this._errorMessage.Dispose();
            }
            this._errorMessage = new ToolTip();
            // Delays are in milliseconds: the message stays 5 seconds and appears after a quarter
            // second.
            this._errorMessage.AutoPopDelay = 5000;
            this._errorMessage.InitialDelay = 250;
            this._errorMessage.ReshowDelay = 250;
            this._errorMessage.ShowAlways = true;
            this._errorMessage.SetToolTip(this, message);

            // Triangles turn to the error border color; setting Error then requests the repaint.
            this.m_triangleDownColor = this.m_styleError.BorderColor;
            this.m_triangleUpColor = this.m_styleError.BorderColor;
            this.Error = true;
        }

        public void ClearError()
        {
            // Does nothing when there is no error, so the frequent calls from Value and IsNull
            // cost little.
            if (this._error)
            {
                if (this._errorMessage != null)
                {
                    this._errorMessage.Dispose();
                }
                this._errorMessage = null;
                // Error is cleared before the style is read, so GetCurrentStyle no longer returns
                // the error style.
                this.Error = false;
                var borderColor = this.GetCurrentStyle().BorderColor;
                this.m_triangleDownColor = borderColor;
                this.m_triangleUpColor = borderColor;
            }
        }

        /// <summary>
        /// Lowers only the selected field by one, wrapping inside that field without borrowing from
        /// the next one; on a separator nothing changes.
        /// </summary>
        private void DateDown()
        {
            // Stepping always leaves the null state first, so the change starts from the zeroed
            // value.
            this.IsNull = false;
            switch (currentType)
            {
                case DataType.Second:
                    if (Value.Seconds > 0)
                    {
                        Value = Value.Subtract(new TimeSpan(0, 0, 1));
                    }
                    else
                    {
                        // At zero seconds the field wraps to 59 and minutes stay as they were;
                        // hours are rebuilt from days so no days are lost.
                        Value = new TimeSpan(Value.Days * 24 + Value.Hours, Value.Minutes, 59);
                    }
                    break;

                case DataType.Minute:
                    if (Value.Minutes > 0)
                    {
                        Value = Value.Subtract(new TimeSpan(0, 1, 0));
                    }
                    else
                    {
                        Value = new TimeSpan(Value.Days * 24 + Value.Hours, 59, Value.Seconds);
                    }
                    break;

                case DataType.Hour:
                    if ((Value.Days * 24 + Value.Hours) > 0)
                    {
                        Value = Value.Subtract(new TimeSpan(1, 0, 0));
                    }
                    else
                    {
                        // At zero total hours the field wraps to maxHours - 1, for example 23 with
                        // a two-letter hour format.
                        Value = new TimeSpan(maxHours - 1, Value.Minutes, Value.Seconds);
                    }
                    break;
            }
        }

        /// <summary>
        /// Raises only the selected field by one and wraps it back to zero at its limit, with no
        /// carry into the next field.
        /// </summary>
        private void DateUp()
        {
            this.IsNull = false;
            switch (this.currentType)
            {
                case DataType.Second:
                    if (this.Value.Seconds < 59)
                    {
                        this.Value = this.Value.Add(new TimeSpan(0, 0, 1));
                    }
                    else
                    {
                        this.Value = new TimeSpan(this.Value.Days * 24 + this.Value.Hours, this.Value.Minutes, 0);
                    }
                    break;

                case DataType.Minute:
                    if (Value.Minutes < 59)
                    {
                        Value = Value.Add(new TimeSpan(0, 1, 0));
                    }
                    else
                    {
                        Value = new TimeSpan(Value.Days * 24 + Value.Hours, 0, Value.Seconds);
                    }
                    break;

                case DataType.Hour:
                    // Total hours including days are compared, so with "hhh" values up to 999
                    // hours can be reached before wrapping to 0.
                    if ((Value.Days * 24 + Value.Hours) < maxHours - 1)
                    {
                        Value = Value.Add(new TimeSpan(1, 0, 0));
                    }
                    else
                    {
                        Value = new TimeSpan(0, Value.Minutes, Value.Seconds);
                    }
                    break;
            }
        }

        /// <summary>
        /// Places a 9×5 triangle at the center of the button. Example: a 20×10 button at (78,2)
        /// gives (83,4).
        /// </summary>
        private Point GetTriangleLocationInButton(Button button)
        {
            return new Point(button.Location.X + (button.Width - 9) / 2, button.Location.Y + (button.Height - 5) / 2);
        }

        /// <summary>
        /// Sizes and places the two buttons from the given style and control size, then updates the
        /// padding, triangle positions and error icon position that painting uses.
        /// </summary>
        private void FitButtons(StyleDateUpDownProperty currentStyle)
        {
            this.SuspendLayout();
            int theDimensionOutside;
            int internalControlHeight;
            int buttonCorner;

            var outerborder = this.GetOuterBorder(currentStyle);

            this.m_triangleDownColor = currentStyle.BorderColor;
            this.m_triangleUpColor = currentStyle.BorderColor;
            buttonCorner = this.GetButtonCorner();
            // Text starts 6 pixels inside the border; with a flat style and border 1 this is 7.
            m_padding = outerborder + currentStyle.BorderWidth + 6;
            internalControlHeight = this.GetInternalControlHeight(outerborder, currentStyle);
            // Each button is as wide as the inner height and half as tall. Example: height 22,
            // border 1, flat style give 20×10 buttons.
            theDimensionOutside = internalControlHeight / 2;
            this._buttonDown.Size = new Size(internalControlHeight, theDimensionOutside);
            this._buttonUp.Size = new Size(internalControlHeight, theDimensionOutside);
            // Only the outer corners are rounded: top corners on the up button, bottom corners on
            // the down button.
            this._buttonUp.Corners = new Corners(buttonCorner, buttonCorner, 0, 0);
            this._buttonDown.Corners = new Corners(0, 0, buttonCorner, buttonCorner);
            // With width 100 and the same numbers, the up button lands at (78,2) and the down
            // button at (78,10).
            this._buttonUp.Location = this.GetUpButtonLocation(outerborder, internalControlHeight, currentStyle);
            this._buttonDown.Location = this.GetDownButtonLocation(outerborder, internalControlHeight, theDimensionOutside, currentStyle);
            this.m_triangleDownPosition = this.GetTriangleLocationInButton(this._buttonDown);
            this.m_triangleUpPosition = this.GetTriangleLocationInButton(this._buttonUp);
            this.m_errorIconPosition = this.GetErrorIconPosition(currentStyle);
            // Button visuals are applied last because the icon locations depend on the sizes set
            // above.
            this.ApplyStyleToButton(currentStyle);
            this.ResumeLayout();
        }

        /// <summary>
        /// Finds the error icon's top-left corner near the right edge. Example: Height 22, Width
        /// 100, flat style with border 1 give localhei 5 and the point (79,3).
        /// </summary>
        private Point GetErrorIconPosition(StyleDateUpDownProperty currentStyle)
        {
            var outerBorder = this.GetOuterBorder(currentStyle);
            var localhei = this.Height - 16 - outerBorder - currentStyle.BorderWidth;

            // Halving localhei rounds up because the remainder is added back.
            return new Point(this.Width - outerBorder - currentStyle.BorderWidth - 20, localhei / 2 + (localhei % 2));
        }

        /// <summary>
        /// One less than the control's top-right corner radius, and never below 1; a radius of 3
        /// gives 2.
        /// </summary>
        private int GetButtonCorner()
        {
            if (this.Corners.TopRight < 1)
            {
                return 1;
            }
            return this.Corners.TopRight - 1;
        }

        /// <summary>
        /// Non-flat styles reserve one extra pixel around the inside of the border; flat styles
        /// reserve none.
        /// </summary>
        private int GetOuterBorder(StyleDateUpDownProperty currentStyle)
        {
            int outerborder;
            if (currentStyle.GradientInfo.Style == GradientStyle.Flat)
            {
                outerborder = 0;
            }
            else
            {
                outerborder = 1;
            }
            return outerborder;
        }

        /// <summary>
        /// Right-aligns the button inside the border; its bottom edge sits one pixel above the
        /// inner bottom border.
        /// </summary>
        private Point GetDownButtonLocation(int outerborder, int width, int height, StyleDateUpDownProperty currentStyle)
        {
            return new Point(this.Width - 1 - currentStyle.BorderWidth - outerborder - width, this.Height - (currentStyle.BorderWidth + outerborder + 1 + height));
        }

        private void ApplyStyleToButton(StyleDateUpDownProperty currentStyle)
        {
            // Non-flat styles show the resource arrow images centered on each button.
            if (currentStyle.GradientInfo.Style != GradientStyle.Flat)
            {
                this._buttonUp.Icon = Resources.icono_up;
                this._buttonUp.IconLocation = new Point(this._buttonUp.Width / 2 - 3, this._buttonUp.Height / 2 - 2);
                this._buttonDown.Icon = Resources.icono_down;
                this._buttonDown.IconLocation = new Point(this._buttonDown.Width / 2 - 3, this._buttonDown.Height / 2 - 1);
            }
            else
            {
                // Flat styles drop the images and make every button state fully transparent; the
                // arrows then come from the triangles drawn in OnPaint.
                this._buttonUp.Icon = null;
                this._buttonDown.Icon = null;
                this.ApplyColorsToButton(this._buttonDown, Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent);
                this.ApplyColorsToButton(this._buttonUp, Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent);
            }
        }

        /// <summary>
        /// Both gradient stops get the same color, giving a solid fill for each of the five button
        /// states.
        /// </summary>
        private void ApplyColorsToButton(Button button, Color colorNormal, Color colorFocused, Color colorOver, Color colorDisabled, Color colorClick)
        {
            button.StyleNormal.GradientInfo.Color1 = colorNormal;
            button.StyleNormal.GradientInfo.Color2 = colorNormal;
            button.StyleOver.GradientInfo.Color1 = colorOver;
            button.StyleOver.GradientInfo.Color2 = colorOver;
            button.StyleFocus.GradientInfo.Color1 = colorFocused;
            button.StyleFocus.GradientInfo.Color2 = colorFocused;
            button.StyleDisabled.GradientInfo.Color1 = colorDisabled;
            button.StyleDisabled.GradientInfo.Color2 = colorDisabled;
            button.StyleClick.GradientInfo.Color1 = colorClick;
            button.StyleClick.GradientInfo.Color2 = colorClick;
        }

        private Point GetUpButtonLocation(int outerborder, int width, StyleDateUpDownProperty currentStyle)
        {
            // Right-aligns the up button and puts it one pixel below the inner top border.
            return new Point(this.Width - 1 - currentStyle.BorderWidth - outerborder - width, currentStyle.BorderWidth + outerborder + 1);
        }

        /// <summary>
        /// Height left after taking away the border and the outer pixel on top and bottom; it sets
        /// the button size and the text centering.
        /// </summary>
        private int GetInternalControlHeight(int outerborder, StyleDateUpDownProperty currentStyle)
        {
            return this.Height - 2 * currentStyle.BorderWidth - outerborder * 2;
        }

        /// <summary>
        /// Priority: disabled, then error, then focused, then normal; while disabled, an error does
        /// not change the look.
        /// </summary>
        private StyleDateUpDownProperty GetCurrentStyle()
        {
            StyleDateUpDownProperty currentStyle;
            if (this.Enabled)
            {
                currentStyle = this.m_styleNormal;
                if (this.Error)
                {
                    currentStyle = this.m_styleError;
                }
                else if (this.Focused)
                {
                    currentStyle = this.m_styleFocused;
                }
            }
            else
            {
                currentStyle = this.m_styleDisabled;
            }
            return currentStyle;
        }

        #endregion Private Methods & Functions

        #region Fields - Constants
        private Color _FocusedBorderColor = Color.Orange;
        private Color _BorderColor = Color.Black;
        private Color _BackColor = Color.White;
        private System.TimeSpan _value;
        private Color _foreColor = Color.Black;
        private BorderStyle _Border = BorderStyle.Fixed3D;
        /// <summary>
        /// Default display pattern; both fields start as "hh:mm:ss", giving a 24-hour limit and
        /// three groups.
        /// </summary>
        private string _format = @"hh:mm:ss";
        private string _nullValueString;
        private string _notNullFormat = @"hh:mm:ss";
        private InputTemplate _formatTemplate = new InputTemplate();
        /// <summary>
        /// Field type under the caret, updated by every SelectionStart assignment; it selects the
        /// field for typing and for the arrows.
        /// </summary>
        private DataType currentType;
        private int _selectionLength;
        private int _selectionStart;
        private bool _seconds;
        private bool _isNullable;
        private bool _isNull;
        private bool _hideWhenDisabled;
        /// <summary>
        /// The only characters FindEditableText turns into editable fields.
        /// </summary>
        private string InputChars = "hms";
        private DataType defaultType = DataType.Hour;
        /// <summary>
        /// Highest group index of the current template; it stays -1 until a template has been
        /// built.
        /// </summary>
        private int maxGroup = -1;
        /// <summary>
        /// Matches the default "hh" pattern; the NotNullFormat setter changes it.
        /// </summary>
        private int maxHours = 24;
        private int selectedGroup = -1;
        private Button _buttonUp = new Button();
        private Button _buttonDown = new Button();
        private Point m_triangleUpPosition = new Point(0, 0);
        private Point m_triangleDownPosition = new Point(0, 0);
        private Point m_errorIconPosition = new Point(0, 0);
        private StyleDateUpDownProperty m_styleDisabled = new StyleDateUpDownProperty();
        private StyleDateUpDownProperty m_styleNormal = new StyleDateUpDownProperty();
        private StyleDateUpDownProperty m_styleFocused = new StyleDateUpDownProperty();
        private StyleDateUpDownProperty m_styleError = new StyleDateUpDownProperty();
        private StyleButtonProperty m_styleButtonNormal = new StyleButtonProperty();
        private StyleButtonProperty m_styleButtonDisabled = new StyleButtonProperty();
        private StyleButtonProperty m_styleButtonClicked = new StyleButtonProperty();
        private StyleButtonProperty m_styleButtonMouseHover = new StyleButtonProperty();
        private bool _error;
        private ToolTip _errorMessage;
        private Color m_triangleUpColor = Color.Black;
        private Color m_triangleDownColor = Color.Black;
        private bool m_isMouseHoverDownButton = false;
        private bool m_isMouseHoverUpButton = false;
        /// <summary>
        /// When false, the triangles are drawn instead of the error icon even while Error is true.
        /// </summary>
        private bool m_drawErrorIcon = true;
        /// <summary>
        /// Left padding for the text, computed in FitButtons.
        /// </summary>
        private int m_padding;
        #endregion Fields - Constants

        public DateUpDown()
        {
            this.EnabledChanged += new EventHandler(this.DateUpDown_EnabledChanged);
            // The control paints everything itself, double buffered, and repaints on every resize.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Opaque, false);
            base.BackColor = Color.Transparent;
            // Value is set before the template is built, so the current time of day is already
            // there when the first layout happens.
            this.Value = DateTime.Now.TimeOfDay;
            this.FindEditableText(this._format);
            this.Corners = DefaultControlValues.Corners;
            InitializeStyles();
            this._buttonUp = new Button();
            this._buttonDown = new Button();

            // Both buttons share the same style objects, so changing one of these objects affects
            // both buttons.
            this._buttonUp.StyleDisabled = this.m_styleButtonDisabled;
            this._buttonDown.StyleDisabled = this.m_styleButtonDisabled;
            this._buttonUp.StyleNormal = this.m_styleButtonNormal;
            this._buttonDown.StyleNormal = this.m_styleButtonNormal;
            this._buttonUp.StyleClick = this.m_styleButtonClicked;
            this._buttonDown.StyleClick = this.m_styleButtonClicked;
            this._buttonUp.StyleOver = this.m_styleButtonMouseHover;
            this._buttonDown.StyleOver = this.m_styleButtonMouseHover;

            this._buttonDown.Visible = true;
            this._buttonDown.Parent = this;
            this._buttonUp.Visible = true;
            this._buttonUp.Parent = this;
            // The buttons cannot take focus or be tabbed to, so keyboard focus stays on the
            // control.
            this._buttonUp.Selectable = false;
            this._buttonDown.Selectable = false;
            this._buttonUp.TabStop = false;
            this._buttonDown.TabStop = false;

            // Pressing recolors the triangles, releasing steps the value, and hover or leave
            // switch the highlight and the error icon.
            this._buttonDown.MouseDown += new MouseEventHandler(this._buttonDown_Click);
            this._buttonDown.MouseUp += new MouseEventHandler(this._buttonDown_MouseUp);
            this._buttonUp.MouseDown += new MouseEventHandler(this._buttonUp_Click);
            this._buttonUp.MouseUp += new MouseEventHandler(this._buttonUp_MouseUp);
            this._buttonDown.MouseHover += new EventHandler(this._buttonDown_MouseHover);
            this._buttonUp.MouseHover += new EventHandler(this._buttonUp_MouseHover);
            this._buttonDown.MouseLeave += new EventHandler(this._buttonDown_MouseLeave);
            this._buttonUp.MouseLeave += new EventHandler(this._buttonUp_MouseLeave);
            this.m_drawErrorIcon = true;
        }

        private void InitializeStyles()
        {
            // Buttons in the normal, hover and clicked states are flat with no border; only hover
            // and clicked differ in color.
            this.m_styleButtonNormal.GradientInfo.Color1 = Color.FromArgb(192, 212, 247);
            this.m_styleButtonNormal.GradientInfo.Color1 = Color.FromArgb(192, 212, 247);
            this.m_styleButtonNormal.GradientInfo.Style = GradientStyle.Flat;
            this.m_styleButtonNormal.BorderWidth = 0;

            this.m_styleButtonMouseHover.GradientInfo.Color1 = Color.FromArgb(192, 212, 247);
            this.m_styleButtonMouseHover.GradientInfo.Color1 = Color.FromArgb(192, 212, 247);
            this.m_styleButtonMouseHover.GradientInfo.Style = GradientStyle.Flat;
            this.m_styleButtonMouseHover.BorderWidth = 0;

            this.m_styleButtonClicked.GradientInfo.Color1 = Color.FromArgb(213, 228, 255);
            this.m_styleButtonClicked.GradientInfo.Color1 = Color.FromArgb(213, 228, 255);
            this.m_styleButtonClicked.GradientInfo.Style = GradientStyle.Flat;
            this.m_styleButtonClicked.BorderWidth = 0;
            // Triangles start with the normal style's border color.
            this.m_triangleUpColor = this.m_styleNormal.BorderColor;
            this.m_triangleDownColor = this.m_styleNormal.BorderColor;
        }

        /// <summary>
        /// Any change to Enabled removes the error, in addition to the color refresh in
        /// OnEnabledChanged.
        /// </summary>
        private void DateUpDown_EnabledChanged(object sender, EventArgs e)
        {
            ClearError();
        }
    }
}
