using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace DrasaNix
{
	/// <summary>
	/// Button drawn entirely by this class in one of five styles chosen per paint; it also acts as
	/// a dialog button through IButtonControl, so a form can use it as AcceptButton or
	/// CancelButton.
	/// </summary>
	public class Button : ToolTipControl, IButtonControl
	{

		#region Constructors

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///   Creates default instance of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		public Button()
			: base()
		{
			// Double buffering with all painting in WM_PAINT stops the gradient, border and text
			// from flickering as separate layers.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			// UserPaint is required so Windows does not draw a native button under the custom
			// OnPaint.
			SetStyle(ControlStyles.UserPaint, true);
			// Needed before BackColor is set to Transparent below, otherwise that assignment
			// throws.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			// The field initializer has already run, so this reads the default of true; setting
			// Selectable later sets the style again.
			SetStyle(ControlStyles.Selectable, _selectable);

			// Gradients and rounded corners depend on Size, so every resize must repaint the whole
			// surface.
			ResizeRedraw = true;
			BackColor = Color.Transparent;
			Cursor = Cursors.Hand;

			// Initialize NORMAL state
			_styleNormal.TextColor = Color.Black;
			_styleNormal.BorderColor = Color.Black;
			_styleNormal.GradientInfo.Color1 = Color.FromArgb(230, 230, 230);
			_styleNormal.GradientInfo.Color2 = Color.FromArgb(170, 170, 185);
			_styleNormal.GradientInfo.Style = GradientStyle.GlassVariant;

			// Initialize CLICK state
			_styleClick.TextColor = Color.Black;
			_styleClick.BorderColor = Color.Black;
			_styleClick.GradientInfo.Color1 = Color.FromArgb(170, 170, 185);
			_styleClick.GradientInfo.Color2 = Color.FromArgb(230, 230, 230);
			_styleClick.GradientInfo.Style = GradientStyle.GlassVariant;

			// Initialize OVER state
			_styleOver.TextColor = Color.Black;
			_styleOver.BorderColor = Color.FromArgb(100, 126, 190);
			_styleOver.GradientInfo.Color1 = Color.FromArgb(240, 240, 240);
			_styleOver.GradientInfo.Color2 = Color.FromArgb(170, 170, 185);
			_styleOver.GradientInfo.Style = GradientStyle.Middle;

			// Initialize DISABLED state
			_styleDisabled.TextColor = Color.Black;
			_styleDisabled.BorderColor = Color.FromArgb(100, 126, 190);
			_styleDisabled.GradientInfo.Color1 = Color.White;
			_styleDisabled.GradientInfo.Color2 = Color.FromArgb(170, 170, 185);
			_styleDisabled.GradientInfo.Style = GradientStyle.Middle;

			// Initialize FOCUSED state
			_styleFocus.TextColor = Color.Black;
			_styleFocus.BorderColor = Color.Black;
			_styleFocus.GradientInfo.Color1 = Color.FromArgb(240, 240, 240);
			_styleFocus.GradientInfo.Color2 = Color.FromArgb(170, 170, 185);
			_styleFocus.GradientInfo.Style = GradientStyle.Middle;
		}

		#endregion

		#region Properties

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///   Gets or sets the normal visual style.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		[
		Category("Appearance"),
		Bindable(true),
		Localizable(false),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		RefreshProperties(RefreshProperties.All)
		]
		public virtual StyleButtonProperty StyleNormal
		{
			get
			{
				// Reading the style also requests a design-time redraw, since the designer edits
				// the object in place and does not call the setter.
				InvalidateDesign();
				return _styleNormal;
			}
			set
			{
				_styleNormal = value;
				Invalidate();
			}
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///   Gets or sets the over visual style.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		[
		Category("Appearance"),
		Bindable(true),
		Localizable(false),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		RefreshProperties(RefreshProperties.All)
		]
		public virtual StyleButtonProperty StyleOver
		{
			get
			{
				InvalidateDesign();
				return _styleOver;
			}
			set
			{
				_styleOver = value;
				Invalidate();
			}
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///   Gets or sets the click visual style.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		[
		Category("Appearance"),
		Bindable(true),
		Localizable(false),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		RefreshProperties(RefreshProperties.All)
		]
		public virtual StyleButtonProperty StyleClick
		{
			get
			{
				InvalidateDesign();
				return _styleClick;
			}
			set
			{
				_styleClick = value;
				Invalidate();
			}
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///   Gets or sets the focus visual style.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		[
		Category("Appearance"),
		Bindable(true),
		Localizable(false),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		RefreshProperties(RefreshProperties.All)
		]
		public virtual StyleButtonProperty StyleFocus
		{
			get
			{
				InvalidateDesign();
				return _styleFocus;
			}
			set
			{
				_styleFocus = value;
				Invalidate();
			}
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///   Gets or sets the disabled visual style.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		[
		Category("Appearance"),
		Bindable(true),
		Localizable(false),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		RefreshProperties(RefreshProperties.All)
		]
		public virtual StyleButtonProperty StyleDisabled
		{
			get
			{
				// This getter invalidates at runtime as well, unlike the other style getters that
				// use InvalidateDesign.
				Invalidate();
				return _styleDisabled;
			}
			set
			{
				_styleDisabled = value;
				Invalidate();
			}
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Gets or sets the text displayed.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		public override string Text
		{
			// Kept in a private field, so base Control text handling such as TextChanged is not
			// raised by this setter.
			get { return _text; }
			set
			{
				_text = value;
				Invalidate();
			}
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Gets or sets the text alignment of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		[
		Browsable(true),
		Category("Appearance")
		]
		public ContentAlignment TextAlign
		{
			get { return _textAlign; }
			set
			{
				_textAlign = value;
				Invalidate();
			}
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Gets or sets the text padding of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		[
		Browsable(true),
		Localizable(true),
		Category("Appearance")
		]
		public Padding TextPadding
		{
			get { return _textPadding; }
			set
			{
				_textPadding = value;
				Invalidate();
			}
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Gets or sets the background texture image.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		[
		Browsable(true),
		Localizable(false),
		Category("Appearance")
		]
		public Image BackgroundTexture
		{
			get { return _backgroundTexture; }
			set
			{
				_backgroundTexture = value;
				Invalidate();
			}
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Gets or sets the icon image.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		[
		Browsable(true),
		Localizable(false),
		Category("Appearance")
		]
		public Image Icon
		{
			get { return _icon; }
			set
			{
				_icon = value;
				Invalidate();
			}
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Gets or sets the icon location.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		[
		Browsable(true),
		Localizable(true),
		Category("Appearance")
		]
		public Point IconLocation
		{
			get { return _iconLocation; }
			set
			{
				_iconLocation = value;
				Invalidate();
			}
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Gets or sets those flag that determines if the drop down triangle is visible.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		[
		Browsable(true),
		Category("Appearance")
		]
		public bool DropDownVisible
		{
			get { return _dropDownVisible; }
			set
			{
				_dropDownVisible = value;
				Invalidate();
			}
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Gets or sets the drop down triangle location.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		[
		Browsable(true),
		Category("Appearance")
		]
		public Point DropDownLocation
		{
			get { return _dropDownLocation; }
			set
			{
				_dropDownLocation = value;
				Invalidate();
			}
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Gets or sets the selectable flag of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		[
		Category("Appearance"),
		Bindable(true),
		RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public bool Selectable
		{
			get { return _selectable; }
			set
			{
				// The Selectable control style follows the flag, so a false value keeps focus away.
				_selectable = value;
				SetStyle(ControlStyles.Selectable, value);
			}
		}

		#endregion

		#region Event methods

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Overrides the OnPaint event.
		/// </summary>
		/// <param name="e">Arguments of the event.</param>
		/// ////////////////////////////////////////////////////////////////////////////
		protected override void OnPaint(PaintEventArgs e)
		{
			// Update the graphics object to optimize performance.
			Graphics.Optimize(e);

			// Get the current style depending on the state of the control.
			StyleButtonProperty style = GetCurrentStyle();
			// Glass offsets apply only when there is a gradient and a visible border; flat or
			// borderless styles fill the full size.
			bool adjustForGlass = style.GradientInfo.Style != GradientStyle.Flat &&
				style.BorderWidth > 0;

			// Draw the control background.
			Graphics.ControlDrawBackground(e, Size, Corners, style.GradientInfo,
				style.BorderWidth, adjustForGlass);

			// Draw the background texture if there's one.
			if (BackgroundTexture != null)
			{
				// Uses the same rectangle as the background fill, so the texture stays inside the
				// border and rounded corners.
				Rectangle rec = Graphics.ControlGetBackground(Size, style.BorderWidth, adjustForGlass);
				e.Graphics.FillPath(new TextureBrush(BackgroundTexture),
					Graphics.GetRoundedRectanglePath(rec, Corners));
			}

			// Draw the control border.
			Graphics.ControlDrawBorder(e, Size, Corners, style.BorderColor, style.BorderWidth, adjustForGlass);

			// Draw the text string in the center of the control.
			Rectangle TextBox = new Rectangle(
				_textPadding.Left,
				_textPadding.Top + 1,
				Width - _textPadding.Right,
				Height - _textPadding.Bottom);
			// The text box runs from the left padding to Width minus the right padding, so it is a
			// size measured from zero. With padding 1 on each side and Width 80 it spans x 1 to
			// 80, not 1 to 79.
			e.Graphics.DrawString(_text, style.Font, new SolidBrush(style.TextColor),
				TextBox, Graphics.SetStringFormat(_textAlign));

			// Draw the icon if there's one.
			if (_icon != null)
			{
				// Disabled icons are redrawn through a colour matrix. Each output channel takes
				// 0.299 R + 0.587 G + 0.114 B, the usual luminance weights, so the icon becomes
				// grey while alpha is kept.
				if (!Enabled)
				{
					// Prepare a color matrix to convert current color to gray value.
					float[][] colorMatrix ={
											  new float[]{0.299f, 0.299f, 0.299f, 0, 0},
											  new float[]{0.587f, 0.587f, 0.587f, 0, 0},
											  new float[]{0.114f, 0.114f, 0.114f, 0, 0},
											  new float[]{0,      0,      0,      1, 0},
											  new float[]{0,      0,      0,      0, 1}
										  };

					// Adjust to darker the flat styles
					if (style.GradientInfo.Style == GradientStyle.Flat)
						colorMatrix[3][3] = 0.4f;

					// Both the attributes object and the brushes made in this method are created
					// on every paint.
					ImageAttributes attributes = new ImageAttributes();
					Rectangle rec = new Rectangle(_iconLocation.X, _iconLocation.Y, _icon.Width, _icon.Height);
					attributes.SetColorMatrix(new ColorMatrix(colorMatrix));
					// No smoothing and half-pixel offset keep the greyed bitmap aligned on whole
					// pixels instead of blurring by half a pixel.
					e.Graphics.SmoothingMode = SmoothingMode.None;
					e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
					e.Graphics.DrawImage(_icon, rec, 0, 0, _icon.Width, _icon.Height, GraphicsUnit.Pixel, attributes);
				}
				else
					e.Graphics.DrawImage(_icon, _iconLocation.X, _iconLocation.Y, _icon.Width, _icon.Height);
			}

			// The arrow uses the border colour of the current style, so it changes with the state.
			if (DropDownVisible)
				Graphics.DrawTriangle(e, ArrowDirection.Down, style.BorderColor, DropDownLocation);
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Overrides the OnMouseEnter event.
		/// </summary>
		/// <param name="e">Arguments of the event.</param>
		/// ////////////////////////////////////////////////////////////////////////////
		protected override void OnMouseEnter(EventArgs e)
		{
			_mouseState = MouseState.Over;
			Invalidate();
			base.OnMouseEnter(e);
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Overrides the OnMouseLeave event.
		/// </summary>
		/// <param name="e">Arguments of the event.</param>
		/// ////////////////////////////////////////////////////////////////////////////
		protected override void OnMouseLeave(EventArgs e)
		{
			_mouseState = MouseState.Normal;
			Invalidate();
			base.OnMouseLeave(e);
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Overrides the OnMouseDown event.
		/// </summary>
		/// <param name="e">Arguments of the event.</param>
		/// ////////////////////////////////////////////////////////////////////////////
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Focus is taken on press so that keyboard keys and the focus style apply right after
			// a click, unless Selectable is false.
			if (CanSelect) Focus();
			_mouseState = MouseState.Click;
			Invalidate();
			base.OnMouseDown(e);
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Overrides the OnMouseUp event.
		/// </summary>
		/// <param name="e">Arguments of the event.</param>
		/// ////////////////////////////////////////////////////////////////////////////
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Returns to Normal even if the pointer is still over the control; the Over look comes
			// back only on the next mouse enter.
			_mouseState = MouseState.Normal;
			Invalidate();
			base.OnMouseUp(e);
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Overrides the OnEnter event.
		/// </summary>
		/// <param name="e">Arguments of the event.</param>
		/// ////////////////////////////////////////////////////////////////////////////
		protected override void OnEnter(EventArgs e)
		{
			Invalidate();
			base.OnEnter(e);
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Overrides the OnLeave event.
		/// </summary>
		/// <param name="e">Arguments of the event.</param>
		/// ////////////////////////////////////////////////////////////////////////////
		protected override void OnLeave(EventArgs e)
		{
			// Clears a pending keyboard press so a key released after focus has moved cannot fire
			// Click.
			enterPressed = false;
			// Base leave handling and repaint run only while the control is on a form.
			if (FindForm() != null)
			{
				Invalidate();
				base.OnLeave(e);
			}
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Overrides the OnKeyDown event.
		/// </summary>
		/// <param name="e">Arguments of the event.</param>
		/// ////////////////////////////////////////////////////////////////////////////
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Enter and Space only arm the click and show the pressed look; Click fires on key up,
			// so a held key does not repeat it.
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)
			{
				enterPressed = true;
				_mouseState = MouseState.Click;
				Invalidate();
				return;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				// Escape closes the form that holds the button, whatever its DialogResult.
				FindForm().Close();
				return;
			}
			// Keys other than Enter, Space and Escape still reach KeyDown handlers.
			base.OnKeyDown(e);
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Overrides the OnKeyUp event.
		/// </summary>
		/// <param name="e">Arguments of the event.</param>
		/// ////////////////////////////////////////////////////////////////////////////
		protected override void OnKeyUp(KeyEventArgs e)
		{
			// Click fires only when the key press started on this control, which blocks a click
			// from a key pressed elsewhere. _mouseState is not reset here, so the pressed look
			// stays until a mouse event changes it.
			if (Enabled && enterPressed)
			{
				OnClick(new EventArgs());
				enterPressed = false;
				Invalidate();
			}
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Overrides the IsInputKey method.
		/// </summary>
		/// <param name="keyData">Key to check.</param>
		/// ////////////////////////////////////////////////////////////////////////////
		protected override bool IsInputKey(Keys keyData)
		{
			// Every key except Tab and Shift+Tab is treated as input, so arrows and Enter reach
			// OnKeyDown and Tab still moves focus.
			if (keyData != Keys.Tab && keyData != (Keys.Shift | Keys.Tab))
			{
				return true;
			}
			return false;
		}

		#endregion

		#region IButtonControl Members

		/// <summary>
		/// Implements IButtonControl DialogResult property required to be a button.
		/// </summary>
		public DialogResult DialogResult
		{
			// Part of IButtonControl; OnClick passes the value to the form.
			get { return m_dialogResult; }
			set { m_dialogResult = value; }
		}

		/// <summary>
		/// Gives the form the button's DialogResult before the Click handlers run, so a modal
		/// dialog closes with it.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			Form form = FindForm();
			if (form != null && m_dialogResult != DialogResult.None) form.DialogResult = m_dialogResult;
			base.OnClick(e);
		}

		/// <summary>
		/// Implements IButtonControl NotifyDefault method required to be a default button.
		/// </summary>
		/// <param name="value">If true the button is a default.</param>
		public void NotifyDefault(bool value)
		{
			// The form reports when this button becomes its default button; the value is kept
			// only.
			m_isDefault = value;
		}

		/// <summary>
		/// Implements IButtonControl PerformClick, performs a button click.
		/// </summary>
		public void PerformClick()
		{
			// Runs the same Click path as the mouse and keyboard, and like them only while Enabled.
			if (Enabled) OnClick(new EventArgs());
		}

		#endregion

		#region Private properties and methods

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Gets the style associated to the control state.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		private StyleButtonProperty GetCurrentStyle()
		{
			// Order sets priority: Disabled, then Click, Focus, Over, Normal. So a focused button
			// shows the focus style, not the Over style, while hovered.
			StyleButtonProperty style;

			if (!Enabled) style = _styleDisabled;
			else if (_mouseState == MouseState.Click) style = _styleClick;
			else if (Focused) style = _styleFocus;
			else if (_mouseState == MouseState.Over) style = _styleOver;
			else style = _styleNormal;
			return style;
		}

		#endregion

		#region Private variables

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Background texture of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		private Image _backgroundTexture;

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Icon image of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		private Image _icon;

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Drop Down visible of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		private bool _dropDownVisible = false;

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Normal style of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		private StyleButtonProperty _styleNormal = new StyleButtonProperty();

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Over style of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		private StyleButtonProperty _styleOver = new StyleButtonProperty();

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Click style of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		private StyleButtonProperty _styleClick = new StyleButtonProperty();

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Focus style of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		private StyleButtonProperty _styleFocus = new StyleButtonProperty();

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Disabled style of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		private StyleButtonProperty _styleDisabled = new StyleButtonProperty();

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Text of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		private string _text = string.Empty;

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Text alignment of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Text padding of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		private Padding _textPadding = new Padding(1, 1, 1, 1);

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Icon location of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		private Point _iconLocation = new Point(0, 0);

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Drop down triangle location of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		private Point _dropDownLocation = new Point(0, 0);

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Selectable flag of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		private bool _selectable = true;

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Mouse status of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		private MouseState _mouseState;

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  To track if the Enter key is pressed.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		private bool enterPressed;

		/// <summary>
		/// Button Default.
		/// </summary>
		private bool m_isDefault;

		/// <summary>
		/// Button DialogResult
		/// </summary>
		private System.Windows.Forms.DialogResult m_dialogResult;

		#endregion
	}
}
