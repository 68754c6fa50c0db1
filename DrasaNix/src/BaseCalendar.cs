using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DrasaNix
{
	#region Enums
	
    /// <summary>Enumerated type used to specify which property of a month is changed.</summary>
	public enum mcMonthProperty
	{
        /// <summary>Changes the transparency of a month</summary>
		Transparency, 
        /// <summary>Changes a month's FormatTrailing</summary>
		FormatTrailing, 
        /// <summary>Changes the padding of a month</summary>
		Padding, 
        /// <summary>Changes the date align of a month</summary>
		DateAlign, 
        /// <summary>Shows the month in a day</summary>
		ShowMonthInDay, 
        /// <summary>Changes the text align of a month</summary>
		TextAlign, 
        /// <summary>Changes the image align of a month</summary>
		ImageAlign, 
        /// <summary>Changes text fond for caption date</summary>
		DateFont, 
        /// <summary>Changes font for text on days</summary>
		TextFont,  
        /// <summary>Changes back material for the month</summary>
		BackgroundImage, 
        /// <summary>Changes image for the month</summary>
		ImageClick
	}

	/// <summary>Enumerated type used to specify the current day state.
	/// </summary>
	public enum mcDayState
	{
        /// <summary>The normal state</summary>
		Normal, 
        /// <summary>The focus state</summary>
		Focus, 
        /// <summary>The selected state</summary>
		Selected
	}

	/// <summary>Enumerated type. Indicates whether the colour of the 
	/// border of the calendar is meant, or the colour of the current day.
	/// </summary>
	public enum mcCalendarColor
	{
        /// <summary>The border around the calendar</summary>
		Border, 
        /// <summary>The colour of the border for the current day</summary>
		Today
	}

	/// <summary>The different border styles which are exhibited by different days depending upon their state</summary>
	public enum mcMonthBorderStyle
	{
        /// <summary>Day has scroll focus but is not selected</summary>
        Normal, 
        /// <summary>Day is selected with standard mouse click</summary>
        Selected,
        /// <summary>No special selection then just notes focus</summary>
        Focus
	}

    /// <summary>
	/// Different region of calendar control that the mouse is over
	/// </summary>
	enum mcCalendarRegion
	{
        /// <summary>Null nothing</summary>
		None = 0, 
        /// <summary>A day cell on a month</summary>
		Day = 1, 
        /// <summary>A header on a month</summary>
		Header = 2, 
        /// <summary>Footer for month</summary>
		Footer = 3, 
        /// <summary>Week days</summary>
		Weekdays = 4, 
        /// <summary>Week days that identify a week</summary>
		Weeknumbers = 5, 
        /// <summary>Month area</summary>
		Month = 6
	}

	/// <summary>
	/// Defines the click mode as being a Single mouse click or a double mouse click
	/// </summary>
	public enum mcClickMode
	{
        /// <summary>A single mouse click</summary>
		Single,
        /// <summary>A double mouse click</summary>
		Double
	}

	/// <summary>
	/// Defines the gradient mode used in the calendar control
	/// </summary>
	public enum mcGradientMode
	{
        /// <summary>Null gradient</summary>
        None, 
        /// <summary>Gradient in vertical dimension</summary>
        Vertical, 
        /// <summary>Gradient in horizontal dimension</summary>
        Horizontal, 
        /// <summary>Gradient happens backwards and diagonally</summary>
        BackwardDiagonal, 
        /// <summary>Gradient forward and diagonally</summary>
        ForwardDiagonal
	}

	/// <summary>
	/// Header buttons on the calendar control
	/// </summary>
	enum mcHeaderButtons
	{
        /// <summary>Previous month</summary>
		PreviousMonth, 
        /// <summary>Next month</summary>
		NextMonth
	}
	
    /// <summary>
	/// Several day formats provided on the control
	/// </summary>
	public enum mcDayFormat
	{
        /// <summary>Shor day format</summary>
		Short, 
        /// <summary>Long day format</summary>
		Long
	}

	/// <summary>
	/// Defines the recurrence of day information
	/// </summary>
	public enum mcDayInfoRecurrence
	{
        /// <summary>No recurrence</summary>
        None,
        /// <summary>Daily recurrance</summary>
        Daily,
        /// <summary>Weekly recurrecnace</summary>
        Weekly, 
        /// <summary>Monthly recurrence</summary>
        Monthly, 
        /// <summary>Yearly recurrence</summary>
        Yearly
	}

    /// <summary>
    /// Key to use for extended select capabilities for the calendar control.
    /// </summary>
	public enum mcExtendedSelectionKey
	{
        /// <summary>No extended selection</summary>
        None,
        /// <summary>Ctrl extended selection</summary>
        Ctrl,
        /// <summary>Shift extended selection</summary>
        Shift ,
        /// <summary>Alt extended selection</summary>
        Alt 
	}
	#endregion

	#region Enumns
	
	#region GradientsStyles
	
    /// <summary>
    /// Style for the edit.
    /// </summary>
    public enum GradientStyle
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0,
        /// <summary>
        /// Normal.
        /// </summary>
        Normal = 1,
        /// <summary>
        /// Bottom.
        /// </summary>
        Bottom = 2,
        /// <summary>
        /// Middle.
        /// </summary>
        Middle = 3,
        /// <summary>
        /// Glass.
        /// </summary>
        Glass = 4,
        /// <summary>
        /// Glass Variant.
        /// </summary>
        GlassVariant = 5,
        /// <summary>
        /// Flat.
        /// </summary>
        Flat = 6,
        /// <summary>
        /// Plain blend from Color1 to Color2 along the gradient's angle.
        /// </summary>
        Linear = 7,
        /// <summary>
        /// Plain blend from the top left to the bottom right corner.
        /// </summary>
        BackwardDiagonal = 8,
        /// <summary>
        /// Plain blend from the top right to the bottom left corner.
        /// </summary>
        ForwardDiagonal = 9,
        /// <summary>
        /// Top-to-bottom blend, the same as Linear (the forms' designers name it so).
        /// </summary>
        Downward = Linear,
        /// <summary>
        /// The same as Linear.
        /// </summary>
        Vertical = Linear,
        /// <summary>
        /// The same as Linear.
        /// </summary>
        Rectangle = Linear,
        /// <summary>
        /// The same as Linear.
        /// </summary>
        LinearVertical = Linear,
        /// <summary>
        /// The same as ForwardDiagonal.
        /// </summary>
        DiagonalRight = ForwardDiagonal,
        /// <summary>
        /// The same as ForwardDiagonal (the terminal time slots form names it so).
        /// </summary>
        Diagonal_Right = ForwardDiagonal,
        /// <summary>
        /// One plain colour, the same as Flat (the report forms name it so).
        /// </summary>
        Plain = Flat,
        /// <summary>
        /// A vertical blend, the same as Linear (the main window's tool bars name it so).
        /// </summary>
        BottomToTop = Linear,
        /// <summary>
        /// The calendar key's names: a diagonal blend from the top left corner, and the second
        /// colour in the middle.
        /// </summary>
        TopLeft2BottomRight = Diagonal_TopLeft_BottomRight,
        /// <summary>
        /// The report viewer's name for the same diagonal blend from the top left corner.
        /// </summary>
        TopLeftToBottom = Diagonal_TopLeft_BottomRight,
        /// <summary>
        /// The report screens' names: the second colour in the middle, drawn as Middle.
        /// </summary>
        Cylindrical = Cylinder,
        Diamond = Radial_FromCenter,
        /// <summary>
        /// The fingerprint control's name: a blend out from the centre, as Radial_FromCenter.
        /// </summary>
        Radial = Radial_FromCenter,
        /// <summary>
        /// The master report settings form's name: a blend out from the centre, as Radial_FromCenter.
        /// </summary>
        FromCenter_WhiteTransparency = Radial_FromCenter,
        /// <summary>
        /// The calendar report screens' names: the blend from the top left corner, the top-to-bottom
        /// blend, the vertical one centred, and the glass looks.
        /// </summary>
        TopLeft = Diagonal_TopLeft_BottomRight,
        TopCenter = TopBottom,
        VerticalCenter = Vertical_Center,
        GlassVertical = Glass,
        GlassHorizontalReverse = GlassVariant,
        GlassHorizontalReverse2 = GlassVariant,
        /// <summary>
        /// The attendance percentage screen's name: a plain blend along the angle, as Linear.
        /// </summary>
        Object = Linear,
        HorizontalCenter = Middle,
        /// <summary>
        /// The employee, punch and terminal forms' names: a full blend, a blend along the angle, the
        /// lower half darkened, and the second colour in the middle.
        /// </summary>
        Complete = Normal,
        Angle = Linear,
        VerticalBottomHalf = Bottom,
        ElliptVerticalDown = Middle,
        /// <summary>
        /// The same as ForwardDiagonal.
        /// </summary>
        FrontalDiagonal = ForwardDiagonal,
        /// <summary>
        /// The same as None: one solid colour.
        /// </summary>
        NoGradient = None,
        /// <summary>
        /// One solid colour, drawn as None.
        /// </summary>
        Solid = 10,
        /// <summary>
        /// No blend: one solid colour, drawn as None.
        /// </summary>
        NoColor = 11,
        /// <summary>
        /// One solid colour, drawn as None.
        /// </summary>
        External = 12,
        /// <summary>
        /// Two-stop blend along the angle, drawn as Linear.
        /// </summary>
        LeftRight = 13,
        /// <summary>
        /// Two-stop blend along the angle, drawn as Linear.
        /// </summary>
        Vertical_2_Colors = 14,
        /// <summary>
        /// Two-stop diagonal blend, drawn as ForwardDiagonal.
        /// </summary>
        Diagonal_NE = 15,
        /// <summary>
        /// Two-stop diagonal blend, drawn as BackwardDiagonal.
        /// </summary>
        Diagonal_TopLeft_BottomRight = 16,
        /// <summary>
        /// Second colour in the middle, back to the first at the ends, drawn as Middle.
        /// </summary>
        Vertical_Center = 17,
        /// <summary>
        /// Second colour in the middle, back to the first at the ends, drawn as Middle.
        /// </summary>
        Cylinder = 18,
        /// <summary>
        /// Second colour in the middle, back to the first at the ends, drawn as Middle.
        /// </summary>
        Radial_FromCenter = 19,
        /// <summary>
        /// Hard edge a third of the way, drawn as Glass.
        /// </summary>
        Professional = 20,
        /// <summary>
        /// Two-stop blend along the angle, drawn as Linear.
        /// </summary>
        Horizontal = 21,
        /// <summary>
        /// Two-stop diagonal blend, drawn as ForwardDiagonal.
        /// </summary>
        ForwardDiagonalLine = 22,
        /// <summary>
        /// Two-stop diagonal blend, drawn as ForwardDiagonal.
        /// </summary>
        Diagonal = 23,
        /// <summary>
        /// Two-stop blend along the angle, drawn as Linear.
        /// </summary>
        LeftToRight = 24,
        /// <summary>
        /// Two-stop blend along the angle, drawn as Linear.
        /// </summary>
        TopBottom = 25,
        /// <summary>
        /// The backup forms' names, combined as flags (TopToBottom | LeftToRight | RoundedEdges2 |
        /// RoundedEdges1): a top-to-bottom blend, drawn as TopBottom; the rounded edges add nothing to it.
        /// </summary>
        TopToBottom = TopBottom,
        /// <summary>
        /// The card report's name: the second colour in the middle, the same as Middle.
        /// </summary>
        Elliptical = Middle,
        RoundedEdges1 = 0,
        RoundedEdges2 = 0,
        /// <summary>
        /// The report screens' and viewers' names: the top-to-bottom blend with one or two colours,
        /// and the bottom-to-top one.
        /// </summary>
        TopToBottom1Color = TopBottom,
        TopToBottom2Color = TopBottom,
        BottomTop = BottomToTop,
        /// <summary>
        /// The time check and log report screens' names: one solid colour as Solid, the forward
        /// diagonal blend, the full blend as Normal, and the second colour in the middle.
        /// </summary>
        FormBackground = Solid,
        DiagonalForward = ForwardDiagonal,
        NormalRepeating = Normal,
        VerticalReflection = Vertical_Center,
        /// <summary>
        /// The mailing form's name: the second colour in the middle, as Vertical_Center.
        /// </summary>
        MirroredHorizontal = Vertical_Center,
        /// <summary>
        /// The report column choice form's names: the two diagonal blends.
        /// </summary>
        Plus45DegreeForward = ForwardDiagonal,
        DiagonalBackward = BackwardDiagonal,
        /// <summary>
        /// The punches report screen's name for its time boxes' pressed buttons: a vertical blend.
        /// </summary>
        Button = Linear,
    }
    #endregion
    #region SelectedField

    /// <summary>
    /// Campo seleccionado.
    /// </summary>
    public enum SelectedField
    {
        /// <summary>
        /// Segundos.
        /// </summary>
        Seconds = 0,

        /// <summary>
        /// Minutos.
        /// </summary>
        Minutes = 1,

        /// <summary>
        /// Horas.
        /// </summary>
        Hours = 2,

        /// <summary>
        /// Días.
        /// </summary>
        Days = 3,

        /// <summary>
        /// Meses.
        /// </summary>
        Months = 4,

        /// <summary>
        /// Años.
        /// </summary>
        Years = 5,
    }
    #endregion

    #region DataType

    /// <summary>
    /// The data types supported by ZBDateTime
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// Mask character.
        /// </summary>
        MaskChar = 0, 
        /// <summary>
        /// Day number (0-31)
        /// </summary>
        Day = 1,
        /// <summary>
        /// Month number (1-12)
        /// </summary>
        Month = 2,
        /// <summary>
        /// Year number (1900-9999)
        /// </summary>
        Year = 3,
        /// <summary>
        /// Second number (0-59)
        /// </summary>
        Second = 4,
        /// <summary>
        /// Minute number (0-59)
        /// </summary>
        Minute = 5,
        /// <summary>
        /// Hour (0-23)
        /// </summary>
        Hour = 6,
        /// <summary>
        /// A time in hours and minutes, whose hour group is edited first: the same as Hour.
        /// </summary>
        Time_HM = Hour,
        Time = Hour,
        /// <summary>
        /// A time length: no default part, the first group is edited.
        /// </summary>
        TimeSpan = 7,
        /// <summary>
        /// A date and time: no default part, the first group is edited.
        /// </summary>
        DateTime = 8,
        /// <summary>
        /// Text: no default part, the first group is edited.
        /// </summary>
        String = 9,
        /// <summary>
        /// The same as DateTime.
        /// </summary>
        DATETIME = DateTime,
        /// <summary>
        /// A whole number: no default part, the first group is edited.
        /// </summary>
        Int = 10,
    }
    #endregion
    #region YearDisplayMode
    /// <summary>
    /// Display mode of the year
    /// </summary>
    public enum YearDisplayMode 
    { 
        /// <summary>
        /// A sSimple Label.
        /// </summary>
        Label, 
        /// <summary>
        /// An editable valur with arrows as a TextUpDown.
        /// </summary>
        UpDownBox,
        /// <summary>
        /// The four-digit year in a label, the same as Label.
        /// </summary>
        YYYY = Label,
        FourDigits = Label,
        WestYYYYEastReign = Label,
        FourDigit = Label,
        DiffWithCurrentSystemYearLessThanFive = Label,
        /// <summary>
        /// The full year in a label, the same as Label (the report screens name it so).
        /// </summary>
        Complete = Label,
        LongSize = Label
    }
    #endregion

    #region TypeAllowed
    /// <summary>
    /// Especifica el tipo de dato que puede ser ingresado en el control.
    /// </summary>
    public enum TypeAllowed
    {
        /// <summary>
        /// Numbers and the decimal separator definied in the system region and language settings.
        /// </summary>
        Decimal,
        /// <summary>
        /// Integers.
        /// </summary>
        IntegerOnly,
        /// <summary>
        /// Numbers and letters.
        /// </summary>
        Alphanumeric,
        /// <summary>
        /// Any text, the same as Alphanumeric (the forms' designers name it so).
        /// </summary>
        Alphabetical = Alphanumeric,
        /// <summary>
        /// The same as Alphanumeric.
        /// </summary>
        Alfanumeric = Alphanumeric,
        /// <summary>
        /// The same as Alphanumeric.
        /// </summary>
        NotNullText = Alphanumeric,
        /// <summary>
        /// Numbers , letters and characters valids as a filename, (\/:*?"&lt;&gt;|)
        /// </summary>
        FileName,
        /// <summary>
        /// Any text (no filter, as Alphanumeric).
        /// </summary>
        OnlyText,
        /// <summary>
        /// Numbers and letters (no filter, as Alphanumeric).
        /// </summary>
        Num_Text,
        /// <summary>
        /// Integers, the same as IntegerOnly.
        /// </summary>
        Int = IntegerOnly,
        Numeric = IntegerOnly,
        Integer = IntegerOnly,
        OnlyLetters = OnlyText,
        /// <summary>
        /// Any character (no filter, as Alphanumeric).
        /// </summary>
        All = Num_Text + 1,
        Any = All,
        /// <summary>
        /// Any text (no filter, as Alphanumeric).
        /// </summary>
        String = Num_Text + 2,
        /// <summary>
        /// Any text, the same as OnlyText (the backup forms name it so).
        /// </summary>
        Text = OnlyText,
        /// <summary>
        /// Integers, the same as IntegerOnly (the new code form names it so).
        /// </summary>
        Numerics = IntegerOnly,
        /// <summary>
        /// The report screens' names: any character, any text, numbers and letters.
        /// </summary>
        AllCharactersExceptScapeChar = All,
        /// <summary>
        /// The calendar report screens' names for any character, as All.
        /// </summary>
        AllCharacters = All,
        CharacterValue = All,
        Alfabetico = Alphabetical,
        /// <summary>
        /// The absences report screen's name for it, as Alphabetical.
        /// </summary>
        Alpha = Alphabetical,
        AlphaNumeric = Alphanumeric,
        /// <summary>
        /// The time check and log report screens' names: no filter, as All; any text, as OnlyText.
        /// </summary>
        None = All,
        FirstUpperCase = OnlyText,
        /// <summary>
        /// The report formula box's name: any character, as All.
        /// </summary>
        Char = All
    }
    #endregion

    #region DecimalCharacter

    /// <summary>
    /// Specifies the decimal character for a DecimalBox.
    /// </summary>
    public enum DecimalCharacter 
    {
        /// <summary>
        /// 123.456 format
        /// </summary>
        Dot = 46,
        /// <summary>
        /// The same as Dot.
        /// </summary>
        Point = Dot,
        /// <summary>
        /// The same as Dot.
        /// </summary>
        FullStop = Dot,
        DecimalPoint = Dot,
        Period = Dot,
        /// <summary>
        /// The same as Dot (the report screens name it so).
        /// </summary>
        Punto = Dot,
        DOT = Dot,
        /// <summary>
        /// 123,456 format
        /// </summary>
        Comma = 44,
        /// <summary>
        /// The same as Comma (the fingerprint control names it so).
        /// </summary>
        Coma = Comma,
        /// <summary>
        /// The calendar report's name, combined with Dot and Comma: adds no other separator, as Dot.
        /// </summary>
        Custom = Dot,
        /// <summary>
        /// The same as Comma (the report formula form names it so).
        /// </summary>
        DECIMAL_SEPARATOR_COMMA = Comma
    }
    #endregion
    #region MouseState

    /// <summary>
    /// Internal use.
    /// </summary>
    internal enum MouseState
    {
        /// <summary>
        /// Normal.
        /// </summary>
        Normal,
        /// <summary>
        /// Over.
        /// </summary>
        Over,
        /// <summary>
        /// Clicked.
        /// </summary>
        Click,
    }
    #endregion

    #region ButtonState
    
    /// <summary>
    /// Interno.
    /// </summary>
    internal enum ButtonState
    {
        /// <summary>
        /// Normal.
        /// </summary>
        Normal,
        /// <summary>
        /// Over.
        /// </summary>
        Hot,
        /// <summary>
        /// Clicked.
        /// </summary>
        Pushed,
    }
    #endregion

    #region KeyEventFFlags

    /// <summary>
    /// Flags for synthesized keyboard events.
    /// </summary>
    internal enum KeyEventFFlags
    {
        /// <summary>
        /// Extended key.
        /// </summary>
        KEYEVENTF_EXTENDEDKEY = 1,
        /// <summary>
        /// Key released.
        /// </summary>
        KEYEVENTF_KEYUP = 2,
    }
    #endregion
    
    #endregion

    #region Delegates	
	
    /// <summary>
    /// Method for allowing custom event on the control.
    /// </summary>
	public delegate void DaySelectedEventHandler(object sender, DaySelectedEventArgs e);
    /// <summary>
    /// Method for allowing custom event on the control.
    /// </summary>
	public delegate void DayStateChangedEventHandler(object sender, DayStateChangedEventArgs e);
    /// <summary>
    /// Method for allowing custom event on the control.
    /// </summary>
    public delegate int WeekCallBack(System.DateTime time);
    /// <summary>
    /// Method for allowing custom event on the control.
    /// </summary>
    public delegate void DayDragDropEventHandler(object sender, DayDragDropEventArgs e);
    /// <summary>
    /// Method for allowing custom event on the control.
    /// </summary>
    public delegate void DayEventHandler(object sender, DayEventArgs e);
    /// <summary>
    /// Method for allowing custom event on the control.
    /// </summary>
    public delegate void DayClickEventHandler(object sender, DayClickEventArgs e);
    /// <summary>
    /// Method for allowing custom event on the control.
    /// </summary>
    public delegate void OnLoadComplete(object sender, System.EventArgs e);
    /// <summary>
    /// Method for allowing custom event on the control.
    /// </summary>
    public delegate void DayMouseMoveEventHandler(object sender, DayMouseMoveEventArgs e);
    /// <summary>
    /// Permite agregar un evento a un nuevo item ingresado
    /// </summary>
    public delegate void DateItemEventHandler(object sender, EventArgs e);
	#endregion

	#region MSG
	/// <summary>
	/// Field order and types must mirror the native Win32 MSG exactly, because instances are
	/// marshalled by position. Packing is left at the default on purpose: on 64-bit the runtime
	/// inserts 4 bytes after message so wParam lands on an 8-byte boundary. That gives
	/// 8+4+4+8+8+4+8 = 44 bytes, padded to 48. On 32-bit every field is 4 bytes wide, so the total
	/// is 4*5+8 = 28. Adding Pack=1 here would shift every later field on 64-bit.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct MSG 
	{
		/// <summary>
		/// IntPtr keeps the window handle pointer-sized, 4 bytes in a 32-bit process and 8 in a
		/// 64-bit one.
		/// </summary>
		public IntPtr hwnd;
		/// <summary>
		/// Unsigned 32-bit on every platform, so no padding of its own; on 64-bit the gap after it
		/// comes from the next field's alignment.
		/// </summary>
		public uint message;
		/// <summary>
		/// WPARAM is pointer-sized natively, so it has to be IntPtr rather than int to stay correct
		/// in a 64-bit process.
		/// </summary>
		public IntPtr wParam;
		/// <summary>
		/// LPARAM is pointer-sized as well; an int here would truncate handles or pointers passed
		/// through it on 64-bit.
		/// </summary>
		public IntPtr lParam;
		/// <summary>
		/// Message time as an unsigned 32-bit value.
		/// </summary>
		public uint time;
		/// <summary>
		/// Cursor position, embedded by value as the last member, so its own layout adds directly
		/// to the struct's size.
		/// </summary>
		public POINT pt;
	}
	#endregion

	#region DLLVERSIONINFO
	/// <summary>
	/// Matches the native DLLVERSIONINFO filled in by a DLL's exported DllGetVersion. All five
	/// fields are 4-byte ints, so Pack=1 leaves the layout unchanged at 5*4 = 20 bytes, and CharSet
	/// has no effect since there are no string fields.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
	internal struct DLLVERSIONINFO
	{
		/// <summary>
		/// Must be set to the struct's marshalled size, Marshal.SizeOf(typeof(DLLVERSIONINFO)) =
		/// 20, before the call; the native side uses it to decide which version of the structure it
		/// is filling.
		/// </summary>
		public int cbSize;
		/// <summary>
		/// Filled in by the call together with the minor version and build number.
		/// </summary>
		public int dwMajorVersion;
		public int dwMinorVersion;
		public int dwBuildNumber;
		/// <summary>
		/// Filled in by the native call; it identifies the platform the DLL was built for.
		/// </summary>
		public int dwPlatformID;
	}
	#endregion
}
