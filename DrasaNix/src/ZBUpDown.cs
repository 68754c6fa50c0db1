/*
 * Implements an integer spin box that paints its own background, border, digits, selection
 * highlight and arrow triangles, with two child buttons on the right edge that step the number.
 * Every change to the number goes through the Value setter, whether it comes from the arrow keys,
 * typed digits, Delete or a button release. That setter enforces MinValue..MaxValue, raises
 * ValueChanged and clears any error. GetCurrentStyle picks one of four style objects from the
 * enabled, error and focus state, and FitButtons and OnPaint both use it to size the buttons and
 * choose colors. The triangle colors, the hover flags and m_drawErrorIcon are shared state written
 * by focus, mouse and error handlers and read in OnPaint, so their values reflect whichever event
 * ran last.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DrasaNix.Properties;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace DrasaNix
{
    public class ZBUpDown : ToolTipControl
    {
        public enum State : int
        {
            Normal,
            Highlighted,
            Up,
            Down
        }

        #region Private variables

        #region Styles
        Color _FocusedBorderColor = Color.Orange;
        Color _BorderColor = Color.Black;
        /// <summary>
        /// _BackColor backs the BackColor property below, and _foreColor backs both ForeColor and
        /// TextColor; painting itself takes its text color from the current style object.
        /// </summary>
        Color _BackColor = Color.White;
        Color _foreColor = Color.Black;
        /// <summary>
        /// The range starts as the whole int range, so any int is accepted until MinValue/MaxValue
        /// are set. ValueUp and ValueDown compare against these fields before adding or subtracting
        /// one, so stepping never overflows.
        /// </summary>
        int _maxValue = int.MaxValue;
        int _minValue = int.MinValue;
        BorderStyle _Border = BorderStyle.Fixed3D;
        private int maxGroup = -1;
        private int selectedGroup = -1;
        Button _buttonUp = new Button();
        Button _buttonDown = new Button();
        /// <summary>
        /// Only the Value setter writes this field, and only with a value that lies inside the
        /// range.
        /// </summary>
        private int _value = 0;
        /// <summary>
        /// Selection measured in characters of Text; the SelectionStart and SelectionLength setters
        /// keep both inside 0..Text.Length.
        /// </summary>
        private int _selectionLength;
        private int _selectionStart;
        private bool _seconds;
        private bool _isNullable; 
        private bool _isNull;
        private bool _hideWhenDisabled;
        private bool _error;
        ToolTip _errorMessage;
        /// <summary>
        /// Colors of the painted up/down triangles. Focus, hover, click, error and layout code all
        /// overwrite them, and OnPaint reads them.
        /// </summary>
        Color m_triangleUpColor;
        Color m_triangleDownColor;
        /// <summary>
        /// Paint positions computed by FitButtons from the button bounds; they stay at the origin
        /// until FitButtons first runs, which happens on a size change or when a control style is
        /// set.
        /// </summary>
        private Point m_triangleUpPosition = new Point(0,0);
        private Point m_triangleDownPosition = new Point(0, 0);
        private Point m_errorIconPosition = new Point(0, 0);
        /// <summary>
        /// Set by a button's MouseHover and cleared by its MouseLeave. Focus, leave and release
        /// handlers check them so they neither recolor a hovered triangle nor bring the error icon
        /// back under the pointer.
        /// </summary>
        private bool m_isMouseHoverDownButton;
        private bool m_isMouseHoverUpButton;
        /// <summary>
        /// While Error is set, true means OnPaint draws the error icon instead of the triangles;
        /// hovering either button sets it false so the arrows become visible.
        /// </summary>
        private bool m_drawErrorIcon;
        /// <summary>
        /// Left offset of the text in pixels, written by FitButtons as outer border + border width
        /// + 6 and read by GetTextPosition.
        /// </summary>
        private int m_padding;


        /// <summary>
        /// The four control styles that GetCurrentStyle chooses between: disabled, normal, focused
        /// and error.
        /// </summary>
        private StyleDateUpDownProperty m_styleDisabled = new StyleDateUpDownProperty();
        private StyleDateUpDownProperty m_styleNormal = new StyleDateUpDownProperty();
        private StyleDateUpDownProperty m_styleFocused = new StyleDateUpDownProperty();
        private StyleDateUpDownProperty m_styleError = new StyleDateUpDownProperty();

        /// <summary>
        /// The constructor hands both buttons these same instances, so changing one of these
        /// objects affects both buttons.
        /// </summary>
        private StyleButtonProperty m_styleButtonNormal = new StyleButtonProperty();
        private StyleButtonProperty m_styleButtonDisabled = new StyleButtonProperty();
        private StyleButtonProperty m_styleButtonClicked = new StyleButtonProperty();
        private StyleButtonProperty m_styleButtonMouseHover = new StyleButtonProperty();
        #endregion Styles 

        #endregion Private variables

        #region Constructors and Initializers

        /// <summary>
        /// Constructor
        /// </summary>
        public ZBUpDown()
        {
            // The handler runs ClearError every time Enabled flips, so enabling or disabling drops
            // any error state.
            EnabledChanged += new EventHandler(DateUpDown_EnabledChanged);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Opaque, false);
            // The base back color is made transparent; the visible fill comes from the style
            // gradient drawn in DrawBackGround, and the BackColor property declared below hides
            // the inherited one.
            base.BackColor = Color.Transparent;
            // _value is already 0 here, so the setter raises no ValueChanged and only invalidates.
            Value = 0;
            Corners = DefaultControlValues.Corners;
            InitializeStyles();

            // These replace the buttons made by the field initializers before anything has used
            // them.
            _buttonUp = new Button();
            _buttonDown = new Button();

            _buttonUp.StyleDisabled = m_styleButtonDisabled;
            _buttonDown.StyleDisabled = m_styleButtonDisabled;
            _buttonUp.StyleNormal = m_styleButtonNormal;
            _buttonDown.StyleNormal = m_styleButtonNormal;
            _buttonUp.StyleClick = m_styleButtonClicked;
            _buttonDown.StyleClick = m_styleButtonClicked;
            _buttonUp.StyleOver = m_styleButtonMouseHover;
            _buttonDown.StyleOver = m_styleButtonMouseHover;
            _buttonDown.Visible = true;
            _buttonDown.Parent = this;
            _buttonUp.Visible = true;
            _buttonUp.Parent = this;

            // With the buttons unselectable and out of the tab order, keyboard focus stays on the
            // spin box; the MouseUp handlers also call Focus for that reason.
            _buttonUp.Selectable = false;
            _buttonDown.Selectable = false;

            _buttonUp.TabStop = false;
            _buttonDown.TabStop = false;
            

            // Pressing a button only recolors the triangles; the step happens in the MouseUp
            // handlers, so each click changes the value by at most one.
            _buttonDown.MouseDown += new MouseEventHandler(_buttonDown_Click);
            _buttonDown.MouseUp += new MouseEventHandler(_buttonDown_MouseUp);
            _buttonUp.MouseDown += new MouseEventHandler(_buttonUp_Click);
            _buttonUp.MouseUp += new MouseEventHandler(_buttonUp_MouseUp);
            _buttonDown.MouseHover += new EventHandler(_buttonDown_MouseHover);
            _buttonUp.MouseHover += new EventHandler(_buttonUp_MouseHover);
            _buttonDown.MouseLeave += new EventHandler(_buttonDown_MouseLeave);
            _buttonUp.MouseLeave += new EventHandler(_buttonUp_MouseLeave);
            m_drawErrorIcon = true;

        }

        /// <summary>
        /// Gives the normal, hover and clicked button styles flat, borderless fills, leaves the
        /// disabled button style as it is, and starts both triangles in the normal style's border
        /// color.
        /// </summary>
        private void InitializeStyles()
        {
            m_styleButtonNormal.GradientInfo.Color1 = Color.FromArgb(192, 212, 247);
            m_styleButtonNormal.GradientInfo.Color1 = Color.FromArgb(192, 212, 247);
            m_styleButtonNormal.GradientInfo.Style = GradientStyle.Flat;
            m_styleButtonNormal.BorderWidth = 0;

            m_styleButtonMouseHover.GradientInfo.Color1 = Color.FromArgb(192, 212, 247);
            m_styleButtonMouseHover.GradientInfo.Color1 = Color.FromArgb(192, 212, 247);
            m_styleButtonMouseHover.GradientInfo.Style = GradientStyle.Flat;
            m_styleButtonMouseHover.BorderWidth = 0;

            m_styleButtonClicked.GradientInfo.Color1 = Color.FromArgb(213, 228, 255);
            m_styleButtonClicked.GradientInfo.Color1 = Color.FromArgb(213, 228, 255);
            m_styleButtonClicked.GradientInfo.Style = GradientStyle.Flat;
            m_styleButtonClicked.BorderWidth = 0;

            m_triangleUpColor = m_styleNormal.BorderColor;
            m_triangleDownColor = m_styleNormal.BorderColor;
        }

        #endregion Constructors and Initializers

        #region Event Handlers


        /// <summary>
        /// Clears the error state whenever the control is enabled or disabled
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DateUpDown_EnabledChanged(object sender, EventArgs e)
        {
            ClearError();
        }

        #endregion Event Handlers

        #region Public Properties

        /// <summary>
        /// Gets or Sets the Maximum defined value
        /// </summary>
        public int MaxValue
        {
            get
            {
                return _maxValue;
            }
            // A new maximum is kept only if it is strictly greater than the current minimum;
            // otherwise it is dropped without notice. To narrow the default range to 5..10, set
            // MaxValue = 10 first and then MinValue = 5.
            set
            {
                if (value > _minValue)
                {
                    _maxValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or Sets the value defined as Minimum
        /// </summary>
        public int MinValue
        {
            get
            {

                return _minValue;
            }
            // Mirror of MaxValue: a new minimum is kept only if it is strictly below the current
            // maximum. With MaxValue 10, setting MinValue = 20 leaves the minimum unchanged.
            set
            {
                if (value < _maxValue)
                {
                    _minValue = value;
                }
            }
        }


        /// <summary>
        /// Each control-style getter calls InvalidateDesign before returning the object. Each
        /// setter swaps the object, refits the buttons for whichever style is now current (which
        /// also resets both triangle colors) and repaints.
        /// </summary>
        [Localizable(false)]
        public StyleDateUpDownProperty StyleNormal
        {
            get
            {
                InvalidateDesign();
                return m_styleNormal;
            }

            set
            {
                m_styleNormal = value;
                FitButtons(GetCurrentStyle());
                Invalidate();
            }
        }

        [Localizable(false)]
        public StyleDateUpDownProperty StyleDisabled
        {
            get 
            { 
                InvalidateDesign();
                return m_styleDisabled; 
            }

            set 
            {
                m_styleDisabled = value;
                FitButtons(GetCurrentStyle());
                Invalidate();
            }
        }

        [Localizable(false)]
        public StyleDateUpDownProperty StyleFocused
        {
            get 
            {
                InvalidateDesign();
                return m_styleFocused; 
            }

            set 
            {
                m_styleFocused = value;
                FitButtons(GetCurrentStyle());
                Invalidate();
            }
        }

        [Localizable(false)]
        public StyleDateUpDownProperty StyleError
        {
            get 
            {
                InvalidateDesign();
                return m_styleError; 
            }

            set 
            {
                m_styleError = value;
                FitButtons(GetCurrentStyle());
                Invalidate();
            }
        }

        /// <summary>
        /// The button-style setters store the new object and assign it to both buttons at once,
        /// then repaint; unlike the control styles, they do not refit the buttons.
        /// </summary>
        [Localizable(false)]
        public StyleButtonProperty StyleButtonsClick
        {
            get
            {
                return m_styleButtonClicked;
            }
            set
            {
                m_styleButtonClicked = value;
                _buttonDown.StyleClick = value;
                _buttonUp.StyleClick = value;
                Invalidate();
            }
        }

        [Localizable(false)]
        public StyleButtonProperty StyleButtonsOver
        {
            get
            {
                return m_styleButtonMouseHover;
            }
            set
            {
                m_styleButtonMouseHover = value;
                _buttonDown.StyleOver = value;
                _buttonUp.StyleOver = value;
                Invalidate();
            }
        }

        [Localizable(false)]
        public StyleButtonProperty StyleButtonsNormal
        {
            get
            {
                return m_styleButtonNormal;
            }
            set
            {
                m_styleButtonNormal = value;
                _buttonUp.StyleNormal = value;
                _buttonDown.StyleNormal = value;
                Invalidate();
            }
        }

        [Localizable(false)]
        public StyleButtonProperty StyleButtonsDisabled
        {
            get
            {
                return m_styleButtonDisabled;
            }
            set
            {
                m_styleButtonDisabled = value;
                _buttonDown.StyleDisabled = value;
                _buttonUp.StyleDisabled = value;
                Invalidate();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public bool Error
        {
            get 
            {
                return _error;
            }

            // Setting this only stores the flag and repaints. SetError and ClearError also handle
            // the tooltip and triangle colors, and GetCurrentStyle lets the error style win over
            // the focused one.
            set 
            {
                _error = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the BorderStyle for the textControl
        /// </summary>
        public BorderStyle Border
        {
            get
            {
                return _Border;
            }
            // FixedSingle is stored as Fixed3D; every other BorderStyle is stored as given.
            set
            {
                if (value == BorderStyle.FixedSingle)
                {
                    _Border = BorderStyle.Fixed3D;
                }
                else
                {
                    _Border = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Background Color
        /// </summary>
        public Color BackColor
        {
            get
            {
                return _BackColor;
            }
            // The color lives in _BackColor because this property is declared without override and
            // hides Control.BackColor; only the control's clipping region is invalidated.
            set
            {
                _BackColor = value;
                Invalidate(Region);
            }
        }

        /// <summary>
        /// Gets or sets the text/forground color
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Color ForeColor
        {
            get { return _foreColor; }
            set
            {
                _foreColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// TextColor shares _foreColor with ForeColor but reports Black while the field holds
        /// Color.Empty, whereas ForeColor returns the field unchanged.
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        public Color TextColor
        {
            get { if (_foreColor == Color.Empty) { return Color.Black; } else { return _foreColor; } }
            set
            {
                _foreColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Returns true when the control has focused
        /// </summary>
        public override bool Focused
        {
            get
            {
                return base.Focused;
            }
        }

        [Localizable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private bool Seconds
        {
            get
            {
                return _seconds;
            }            
        }

        [Browsable(true)]
        public bool HideWhenDisabled
        {
            get
            {
                return _hideWhenDisabled;
            }
            set
            {
                // When true, DrawText returns without drawing the number while the control is
                // disabled.
                if (_hideWhenDisabled != value)
                {
                    _hideWhenDisabled = value;
                }
            }            
        }

        public bool IsNullable
        {
            get
            {
                return _isNullable;
            }
            set
            {
                _isNullable = value;
            }
        }

        public int Value
        {
            get { return _value; }
            // The value is stored only when it differs from the current one and lies within
            // MinValue..MaxValue; then ValueChanged fires and any error is cleared. Rejected or
            // equal values are dropped silently but still repaint. Example: with MaxValue 10 and
            // Value 10, setting 11 leaves 10.
            set
            {
                if ((_value != value) && ((value <= MaxValue) && (value >= MinValue)))
                {
                    _value = value;
                    if (null != ValueChanged)
                    {
                        ValueChanged(this, new EventArgs());
                    }
                    ClearError();
                }
                Invalidate();
            }
        }

        [Localizable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            // Text is derived from _value and has no setter; the selection clamps and the width
            // measurements all work on this string.
            get
            {
                return this._value.ToString();
            }            
        }

        public string ValueString
        {
            get
            {
                // Returns an empty string in the null state; otherwise it gives the same digits as
                // Text.
                if (_isNull)
                {
                    return string.Empty;
                }
                else
                {
                    return this._value.ToString();
                }
            }
        }

        public event EventHandler ValueChanged;

        public event EventHandler IsNullChanged;

        [Localizable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal int SelectionStart
        {
            get { return _selectionStart; }
            // The start is clamped to 0..Text.Length; with Text "250", 7 becomes 3 and -1 becomes
            // 0.
            set
            {
                if (value < 0)
                {
                    _selectionStart = 0;
                }
                else if (value > this.Text.Length)
                {
                    _selectionStart = Text.Length;
                }
                else
                {
                    _selectionStart = value;
                }
            }
        }

        [Localizable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal int SelectionLength
        {
            get { return _selectionLength; }
            // The clamp uses the stored start, so set SelectionStart first. With start 1 and Text
            // "250", a length of 5 becomes 2 and -4 becomes 0.
            set
            {
                if (value < 0)
                {
                    _selectionLength = 0;
                }
                else if (value + _selectionStart > Text.Length)
                {
                    _selectionLength = Text.Length - _selectionStart;
                }
                else
                {
                    _selectionLength = value;
                }
            }
        }
        #endregion Public Properties

        #region Public Methods

        protected override void OnLeave(EventArgs e)
        {
            // On leaving, both triangles go back to the current style's border color, and the
            // error icon is re-armed if the control is in error.
            this.m_triangleDownColor = GetCurrentStyle().BorderColor;
            this.m_triangleUpColor = GetCurrentStyle().BorderColor;
            if (this.Error)
            {
                this.m_drawErrorIcon = true;
            }
            base.OnLeave(e);
            Invalidate();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            Invalidate(Region);
        }

        /// <summary>
        /// SelectWithMouse places a start from the click, but FindSelection then resets the start
        /// to 0 and selects every digit, so a click selects the whole number. Focus follows because
        /// DrawText highlights only while focused.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            SelectWithMouse(e.X);
            FindSelection();
            Focus();
            base.OnMouseDown(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // The triangle colors are reset before base raises EnabledChanged; the handler wired
            // in the constructor then runs ClearError, which may recolor them again.
            StyleDateUpDownProperty currentStyle = GetCurrentStyle();

            this.m_triangleDownColor = currentStyle.BorderColor;
            this.m_triangleUpColor = currentStyle.BorderColor;
            base.OnEnabledChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics.Optimize(e);
            StyleDateUpDownProperty currentStyle = GetCurrentStyle();

            // Flat styles get painted triangles or the error icon here; gradient styles instead
            // rely on the icon images that ApplyStyleToButton places on the buttons.
            bool isFlat = currentStyle.GradientInfo.Style == GradientStyle.Flat;

            // Each layer paints over the one before it: background, then text, then border.
            DrawBackGround(e, currentStyle, isFlat);
            DrawText(e.Graphics, currentStyle);
            DrawBorder(e, currentStyle, isFlat);

            if (isFlat)
            {
                // Triangles are drawn unless the control is in error with the icon armed; in that
                // case the icon takes their place until a button is hovered.
                if ((!Error) || ((Error) && (!m_drawErrorIcon)))
                {
                    Graphics.DrawTriangle(e, ArrowDirection.Up, this.m_triangleUpColor, this.m_triangleUpPosition);
                    Graphics.DrawTriangle(e, ArrowDirection.Down, this.m_triangleDownColor, this.m_triangleDownPosition);
                }
                else if (m_drawErrorIcon)
                {
                    Graphics.DrawErrorIcon(e, this.m_errorIconPosition.X, this.m_errorIconPosition.Y, currentStyle.BorderColor);
                
                }
             
            }


            base.OnPaint(e); // We should call base after we do everything else.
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
        /// The region and the button layout both depend on the control size, so both are rebuilt
        /// here.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            CreateRegion();
            FitButtons(GetCurrentStyle());
        }

        /// <summary>
        /// Arrow keys are reported as input keys so that they reach OnKeyDown instead of being
        /// taken for focus navigation; Left and Right are accepted but cause no action there.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            CreateRegion();
        }

        /// <summary>
        /// Up and Down step the number by one. Delete asks for 0, which the Value setter ignores
        /// when 0 lies outside MinValue..MaxValue.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    ValueUp();
                    break;
                case Keys.Down:
                    ValueDown();
                    break;
                case Keys.Delete:
                    Value = 0;
                    break;
                default:
                    break;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // e.Handled ends up true for every key because valid stays false; only digits are
            // passed on to base.OnKeyPress.
            bool valid = false;
            if (Char.IsNumber(e.KeyChar))
            {
                // Subtracting 48, the character code of '0', turns '0'..'9' into 0..9.
                int newDigit = (e.KeyChar - 48);
                // Typing a digit appends it to the current number. For example, 12 followed by '3'
                // gives 123. The sum is made in long so that it cannot wrap; if it falls outside
                // MinValue..MaxValue it is dropped and the number stays unchanged.
                long typed = ((long)Value * 10) + newDigit;
                Value = ((typed <= MaxValue) && (typed >= MinValue)) ? (int)typed : Value;
                base.OnKeyPress(e);
            }
            e.Handled = !valid;
        }

        /// <summary>
        /// On both gaining and losing focus, the icon is re-armed only when neither button is
        /// hovered, and a triangle keeps its hover color while the pointer is over its button.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            if ((!this.m_isMouseHoverDownButton) && (!this.m_isMouseHoverUpButton))
            {
                this.m_drawErrorIcon = true;
            }

            if (!this.m_isMouseHoverUpButton)
            {
                this.m_triangleUpColor = GetCurrentStyle().BorderColor;
            }
            if (!this.m_isMouseHoverDownButton)
            {
                this.m_triangleDownColor = GetCurrentStyle().BorderColor;
            }
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if ((!this.m_isMouseHoverDownButton) && (!this.m_isMouseHoverUpButton))
            {
                this.m_drawErrorIcon = true;
            }
        
            if (!this.m_isMouseHoverUpButton)
            {
                this.m_triangleUpColor = GetCurrentStyle().BorderColor;
            }
            if (!this.m_isMouseHoverDownButton)
            {
                this.m_triangleDownColor = GetCurrentStyle().BorderColor;
            }
            base.OnLostFocus(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {

            // The icon is re-armed only when neither button is hovered; Refresh repaints at once
            // rather than waiting for the next paint cycle.
            if ((!this.m_isMouseHoverDownButton) && (!this.m_isMouseHoverUpButton))
            {
                this.m_drawErrorIcon = true;
            }
            
            this.Refresh();
            base.OnMouseLeave(e);
        }

        private void CreateRegion()
        {
            // It's faster this way than say, using the width and height properties
            // of the object directly
            int width = Width;
            int height = Height;
            // An eight-point outline that cuts each corner by 2 to 3 pixels. For a 100x24 control,
            // the top edge runs from (2,0) to (98,0) and the left edge from (0,2) to (0,21).
            Point[] points = {
                    new Point(2, 0),
                    new Point(0, 2),
                    new Point(0, height - 3),
                    new Point(3, height),
                    new Point(width - 3, height),
                    new Point(width, height-3),
                    new Point(width, 2),
                    new Point(width - 2, 0)
                };
            Region = Graphics.PolygonRegion(points, width, height);
        }

        private void DrawText(System.Drawing.Graphics g, StyleDateUpDownProperty currentStyle)
        {
            // A disabled control with HideWhenDisabled set paints no number at all.
            if ((!Enabled) && (_hideWhenDisabled))
            {
                return;
            }
            Point textPosition =  GetTextPosition(currentStyle);
            string textVisible = DecideVisibleText(g, textPosition);

            // With a focused selection, SelectionLength is forced to the visible text's length.
            // The text is then drawn in three pieces: the part before the selection, the selected
            // run in HighlightText over a Highlight rectangle, and the rest. Each piece starts at
            // a measured prefix width plus X + 2, and the later pieces are drawn 2 px left of that
            // point.
            if ((SelectionLength > 0) && Focused)
            {
                SelectionLength = (SelectionLength != textVisible.Length) ? textVisible.Length : SelectionLength;

                float cursorStart = GetTextSize(g, textVisible.Substring(0, SelectionStart), currentStyle.Font, Size).Width + textPosition.X + 2;
                float cursorEnd = GetTextSize(g, textVisible.Substring(0, SelectionStart + SelectionLength), currentStyle.Font, Size).Width + textPosition.X + 2;
                g.FillRectangle(SystemBrushes.Highlight, cursorStart - 1, textPosition.Y, cursorEnd - cursorStart + 1, currentStyle.Font.Height);
                g.DrawString(textVisible.Substring(0, SelectionStart), currentStyle.Font, new SolidBrush(currentStyle.TextColor), textPosition.X, textPosition.Y);
                g.DrawString(textVisible.Substring(SelectionStart, SelectionLength), currentStyle.Font, SystemBrushes.HighlightText, cursorStart - 2, textPosition.Y);
                g.DrawString(textVisible.Substring(SelectionStart + SelectionLength, textVisible.Length - (SelectionStart + SelectionLength)), currentStyle.Font, new SolidBrush(currentStyle.TextColor), cursorEnd - 2, textPosition.Y);
                
            }
            else
            {
                // Without a selection, the full Text is drawn rather than the shortened visible
                // text.
                g.DrawString(Text, currentStyle.Font, new SolidBrush(currentStyle.TextColor), textPosition.X, textPosition.Y);
            }

            
            
        }

        /// <summary>
        /// Text is vertically centered in the inner height, or pinned to the top when the font is
        /// taller. Example: for Height 24, BorderWidth 1 and a flat style, padding is 1 and inner
        /// height 22; a 15 px font gives Y = 1 + (22 - 15) / 2 = 4.
        /// </summary>
        private Point GetTextPosition(StyleDateUpDownProperty currentStyle)
        {
            Point textPosition = new Point();
            int internalHeight;
            int outerborder = GetOuterBorder(currentStyle);
            int padding = outerborder + currentStyle.BorderWidth;

            internalHeight = GetInternalControlHeight(outerborder, currentStyle);
            textPosition.X = m_padding;
            if (currentStyle.Font.Height > internalHeight)
            {
                textPosition.Y = padding;
            }
            else
            {
                textPosition.Y = padding + ((internalHeight - currentStyle.Font.Height) / 2);
            }
            return textPosition;
        }

        private string DecideVisibleText(System.Drawing.Graphics g, Point textPosition)
        {

            // When the measured text plus margins is wider than Width - 4, the character count is
            // first estimated by proportion and then refined by SearchPointedChar. Example: Text
            // "1234567890" measuring 120, with X 7, gives 131 against Width 100, so the estimate
            // is 10 * (10000 / 131) / 100 = 7 characters.
            if ((GetTextSize(g, Text, Font, Size).Width + 4 + textPosition.X) > Width - 4)
            {
                int maxChars = SearchPointedChar(Math.Min(Text.Length, Text.Length * ((Width * 100) / (GetTextSize(g, Text, Font, Size).Width + 4 + textPosition.X)) / 100), Width);
                return Text.Substring(0, maxChars);
            }
            else
            {
                return Text;
            }
        }

        /// <summary>
        /// Starting from the guessed index x, this walks prefixes of Text until the prefix width
        /// meets the pixel position MouseCursor. If the position lies past the guess it scans
        /// forward and returns the index before the first prefix that reaches it; otherwise it
        /// scans backward and returns one past the first prefix that fits. The result is between 0
        /// and Text.Length.
        /// </summary>
        private int SearchPointedChar(int x, int MouseCursor)
        {
            string cursor = Text.Substring(0, x);
            if (MouseCursor > GetTextSize(CreateGraphics(), cursor, Font, Size).Width + 4)
            {
                for (int i = x + 1; i < Text.Length; i++)
                {
                    cursor = Text.Substring(0, i);
                    if (MouseCursor <= GetTextSize(CreateGraphics(), cursor, Font, Size).Width + 3)
                    {
                        return i - 1;
                    }
                }
                return Text.Length;
            }
            else
            {
                for (int i = x - 1; i >= 0; i--)
                {
                    cursor = Text.Substring(0, i);
                    if (MouseCursor >= GetTextSize(CreateGraphics(), cursor, Font, Size).Width + 3)
                    {
                        return i + 1;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Measures the bounds of the whole string as one character range, including trailing
        /// spaces and overhanging glyph parts, and rounds them to whole pixels. An empty string
        /// returns Size.Empty without measuring.
        /// </summary>
        protected Size GetTextSize(System.Drawing.Graphics graphics, string text, Font font, Size size)
        {
            if (text.Length == 0)
            {
                return Size.Empty;
            }
            StringFormat format = new StringFormat();
            format.FormatFlags = StringFormatFlags.FitBlackBox
                                | StringFormatFlags.MeasureTrailingSpaces;

            RectangleF layoutSize = new RectangleF(0f, 0f, size.Width, size.Height);
            CharacterRange[] ranges = { new CharacterRange(0, text.Length) };

            format.SetMeasurableCharacterRanges(ranges);

            Rectangle rect = Rectangle.Round(graphics.MeasureCharacterRanges(text, font, layoutSize, format)[0].GetBounds(graphics));
            return new Size(rect.Width, rect.Height);
        }

        private void SelectWithMouse(int Point)
        {
            // The click only counts when it lies between the left text margin and the measured
            // text width. Example: Text "250" measuring 24 gives a width of 28; a click at X 20 is
            // 71 percent across, so the guess is 3 * 71 / 100 = 2, which SearchPointedChar then
            // refines.
            int textWidth = GetTextSize(CreateGraphics(), Text, Font, Size).Width + 4;
            StyleDateUpDownProperty currentStyle = GetCurrentStyle();
            int outerBorder = GetOuterBorder(currentStyle);
            int x = outerBorder + currentStyle.BorderWidth + 6;
            if ((Point <= textWidth) && (Point > x))
            {
                int percent = (Point * 100) / textWidth;
                SelectionStart = SearchPointedChar((Text.Length * percent) / 100, Point);
            }
        }

        protected void FindSelection()
        {
            // Selects every digit of the current value, setting the start before the length
            // because the length clamp depends on it.
            SelectionStart = 0;
            SelectionLength = _value.ToString().Length;
            Invalidate();
        }

        #endregion Public Methods

        #region Private Methods

        void _buttonDown_Click(object sender, EventArgs e)
        {
            // On press, the pressed button's triangle takes the clicked style's border color and
            // the other triangle takes the focused style's border color.
            this.m_triangleDownColor = this.m_styleButtonClicked.BorderColor;
            this.m_triangleUpColor = this.m_styleFocused.BorderColor;
        }


        void _buttonUp_Click(object sender, EventArgs e)
        {
            this.m_triangleUpColor = this.m_styleButtonClicked.BorderColor;
            this.m_triangleDownColor = this.m_styleFocused.BorderColor;
        }


        void _buttonUp_MouseUp(object sender, MouseEventArgs e)
        {
            // Step first, then recolor: the triangle keeps the hover color while the pointer is
            // still over the button and otherwise returns to the current style's color; Focus
            // returns the keyboard to the spin box.
            ValueUp();
            if (!this.m_isMouseHoverUpButton)
            {
                this.m_triangleUpColor = GetCurrentStyle().BorderColor;
            }
            else
            {
                this.m_triangleUpColor = this.m_styleButtonMouseHover.BorderColor;
            }
            Focus();
        }

        void _buttonDown_MouseUp(object sender, MouseEventArgs e)
        {
            ValueDown();            
            if (!this.m_isMouseHoverDownButton)
            {
                this.m_triangleDownColor = GetCurrentStyle().BorderColor;
            }
            else
            {
                this.m_triangleDownColor = this.m_styleButtonMouseHover.BorderColor;
            }            
            Focus();
        }


        void _buttonDown_MouseLeave(object sender, EventArgs e)
        {
            // The error icon comes back only when the other button is not hovered either.
            this.m_isMouseHoverDownButton = false;
            this.m_drawErrorIcon = !this.m_isMouseHoverUpButton;
            this.m_triangleDownColor = GetCurrentStyle().BorderColor;
            Invalidate();
        }

        void _buttonUp_MouseLeave(object sender, EventArgs e)
        {
            this.m_isMouseHoverUpButton = false;
            this.m_drawErrorIcon = !this.m_isMouseHoverDownButton;
            this.m_triangleUpColor = GetCurrentStyle().BorderColor;
            Invalidate();
        }


        void _buttonUp_MouseHover(object sender, EventArgs e)
        {
            // Hovering hides the error icon so the arrows show, and Refresh repaints at once.
            this.m_isMouseHoverUpButton = true;
            this.m_drawErrorIcon = false;
            this.m_triangleUpColor = this.m_styleButtonMouseHover.BorderColor;
            this.Refresh();
        }

        void _buttonDown_MouseHover(object sender, EventArgs e)
        {
            this.m_isMouseHoverDownButton = true;
            this.m_drawErrorIcon = false;
            this.m_triangleDownColor = this.m_styleButtonMouseHover.BorderColor;
            this.Refresh();
        }

        public void SetError(string message)
        {

            // A new ToolTip is created on every call (delays in milliseconds). Error is set last;
            // once it is true, GetCurrentStyle returns the error style on the next paint.
            _errorMessage = new ToolTip();
            _errorMessage.AutoPopDelay = 5000;
            _errorMessage.InitialDelay = 250;
            _errorMessage.ReshowDelay = 250;
            _errorMessage.ShowAlways = true;
            _errorMessage.SetToolTip(this, message);
            this.m_triangleDownColor = this.m_styleError.BorderColor;
            this.m_triangleUpColor = this.m_styleError.BorderColor;
            Error = true;
        }

        public void ClearError()
        {
            // Does nothing when there is no error. Error is cleared before GetCurrentStyle is
            // read, so the triangles get the normal or focused color; in the reverse order they
            // would keep the error style's color.
            if (_error)
            {
                _errorMessage?.Dispose();
                _errorMessage = null;
                Error = false;
                Color currentStyleBorderColor = GetCurrentStyle().BorderColor;
                this.m_triangleDownColor = currentStyleBorderColor;
                this.m_triangleUpColor = currentStyleBorderColor;
            }
        }

        private void ValueDown()
        {
            // The guard against _minValue means the subtraction can never wrap below int.MinValue;
            // at the minimum, nothing happens.
            if (Value > _minValue)
            {
                int newValue = Value - 1;
                Value = newValue;
            }           
        }

        private void ValueUp()
        {
            // The guard against _maxValue means the addition can never wrap past int.MaxValue; for
            // example, with MaxValue 10, Value 10 stays 10.
            if (Value < _maxValue)
            {
                int newValue = Value + 1;
                Value = newValue;
            }          
        }


        private Point GetTriangleLocationInButton(Button button)
        {
            // Centers a 9x5 triangle box in the button. For a 22x11 button at (76,2), the triangle
            // sits at (76 + 6, 2 + 3) = (82,5).
            return new Point(button.Location.X + (button.Width - 9) / 2, button.Location.Y + (button.Height - 5) / 2);
        }

        private void FitButtons(StyleDateUpDownProperty currentStyle)
        {
            // Each button is as wide as the inner height, and each is half as tall, so together
            // they form a square stacked on the right edge. Example: Height 24, Width 100,
            // BorderWidth 1, flat style gives 22x11 buttons, the up button at (76,2) and the down
            // button at (76,11). Triangle and icon positions are derived from these bounds, so
            // they must be computed after the buttons are placed.
            this.SuspendLayout();
            int outerborder = GetOuterBorder(currentStyle);
            int width;
            int height;
            int corner;

            m_triangleDownColor = currentStyle.BorderColor;
            m_triangleUpColor = currentStyle.BorderColor;
            corner = GetButtonCorner();
            m_padding = outerborder + currentStyle.BorderWidth + 6;
            width = GetInternalControlHeight(outerborder, currentStyle);
            height = width / 2;

            _buttonDown.Size = new Size(width, height);
            _buttonUp.Size = new Size(width, height);
            _buttonUp.Corners = new Corners(corner, corner, 0, 0);
            _buttonDown.Corners = new Corners(0, 0, corner, corner);
            _buttonUp.Location = GetUpButtonLocation(outerborder, width, currentStyle);
            _buttonDown.Location = GetDownButtonLocation(outerborder, width, height, currentStyle);
            m_triangleDownPosition = GetTriangleLocationInButton(_buttonDown);
            m_triangleUpPosition = GetTriangleLocationInButton(_buttonUp);
            m_errorIconPosition = GetErrorIconPosition(currentStyle);
            ApplyStyleToButton(currentStyle);
            this.ResumeLayout();
        }

        private Point GetErrorIconPosition(StyleDateUpDownProperty currentStyle)
        {
            int outerborder = GetOuterBorder(currentStyle);
            // Example: Width 100, Height 24, BorderWidth 1, flat style gives an inner height of 24
            // - 16 - 0 - 1 = 7, so the icon sits at (79, 3 + 1) = (79,4).
            int internalHeight = Height - 16 - outerborder - currentStyle.BorderWidth;
            return new Point(Width - outerborder - currentStyle.BorderWidth - 20, (internalHeight / 2) + (internalHeight % 2));
        }

        private int GetButtonCorner()
        {
            int corner;
            // The button corners are one less than the control's top-right corner, but never below
            // 1: a corner of 4 gives 3, and 0 gives 1.
            if (this.Corners.TopRight < 1)
            {
                corner = 1;
            }
            else
            {
                corner = this.Corners.TopRight - 1;
            }
            return corner;
        }

        private int GetOuterBorder(StyleDateUpDownProperty currentStyle)
        {
            int outerborder;
            // Flat styles take no outer border; gradient styles reserve 1 pixel on every side.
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

        private Point GetDownButtonLocation(int outerborder, int width, int height, StyleDateUpDownProperty currentStyle)
        {
            // Right-aligned like the up button and bottom-aligned, leaving one pixel plus the
            // borders below it.
            return new Point(Width - 1 - currentStyle.BorderWidth - outerborder - width, Height - (currentStyle.BorderWidth + outerborder + 1 + height));
        }

        private void ApplyStyleToButton(StyleDateUpDownProperty currentStyle)
        {
            // Gradient styles show the resource arrow icons near each button's center. Flat styles
            // remove the icons and make every button state transparent, because OnPaint draws the
            // triangles itself.
            if (currentStyle.GradientInfo.Style != GradientStyle.Flat)
            {
                _buttonUp.Icon = Resources.icono_up;
                _buttonUp.IconLocation = new Point((_buttonUp.Width / 2) - 3, (_buttonUp.Height / 2) - 2);
                _buttonDown.Icon = Resources.icono_down;
                _buttonDown.IconLocation = new Point((_buttonDown.Width / 2) - 3, (_buttonDown.Height / 2) - 1);
            }
            else
            {
                _buttonUp.Icon = null;
                _buttonDown.Icon = null;

                ApplyColorsToButton(_buttonDown, Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent);
                ApplyColorsToButton(_buttonUp, Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent);
            }
        }

        private void ApplyColorsToButton(Button button, Color colorNormal, Color colorFocused, Color colorOver, Color colorDisabled, Color colorClick)
        {
            // Both gradient stops get the same color, so each button state paints as a solid fill.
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
            return new Point(Width - 1 - currentStyle.BorderWidth - outerborder - width, currentStyle.BorderWidth + outerborder + 1);
        }

        private int GetInternalControlHeight(int outerborder, StyleDateUpDownProperty currentStyle)
        {
            // Example: Height 24 with BorderWidth 1 and a gradient style gives 24 - 2 - 2 = 20.
            return Height - (2 * currentStyle.BorderWidth) - (outerborder * 2);
        }

        private StyleDateUpDownProperty GetCurrentStyle()
        {
            StyleDateUpDownProperty currentStyle;
            
            // Precedence: disabled beats everything, then error, then focus, and normal otherwise.
            if (Enabled)
            {
                currentStyle = m_styleNormal;
                if (Error)
                {
                    currentStyle = m_styleError;
                }
                else if (Focused)
                {
                    currentStyle = m_styleFocused;                        
                }
            }
            else
            {
                currentStyle = m_styleDisabled;
            }
            return currentStyle;
        }

        #endregion Private Methods
    }
}
