#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
#endregion

namespace DrasaNix
{
	/// <summary>
	/// Summary description for Group.
	/// </summary>
	public class Group : ContainerControl
	{
		#region Properties and Fields
		/// <summary>
		/// Rounded panel with a header band on any side (or none), an optional separator line, and
		/// separate normal and disabled styles.
		/// </summary>
		private Corners _corners = DefaultControlValues.Corners;		
		private StyleGroupProperty _styleNormal = new StyleGroupProperty();
		private StyleGroupProperty _styleDisabled = new StyleGroupProperty();
		private Enums.HeaderPosition _headerPosition = Enums.HeaderPosition.Top;
		private int _headerSize = 16;
		private Image _icon;
		private ContentAlignment _textAlign = ContentAlignment.MiddleLeft;
		private Image _backgroundTexture;
		private string _text = string.Empty;
		private bool m_invalidateStyles;

		/// <summary>
		/// Gets/sets the background texture image of the control.
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		[Localizable(false)]
		public Image BackgroundTexture
		{
			get { return _backgroundTexture; }
			set
			{
				_backgroundTexture = value;
				this.Invalidate();
			}
		}

		[Browsable(true)]
		[Category("Appearance")]
		public bool InvalidateStyles
		{
			get { return m_invalidateStyles; }
			// Setting this forces a repaint. That is its only visible effect in this class.
			set { m_invalidateStyles = value; this.Invalidate(); }
		}

		/// <summary>
		/// Gets/sets the border corners of the control.
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		[RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Corners Corners
		{
			get
			{
				// Editing a nested style field in the property grid goes through these getters,
				// not the setters. Invalidating here in design mode makes such edits repaint. At
				// run time, changing a nested field needs an explicit Invalidate.
				InvalidateDesign();
				return _corners;
			}
			set
			{
				_corners = value;
				this.Invalidate(this.Region);
			}
		}

		/// <summary>
		/// Gets/sets the disabled style. If a NULL value for properties that take NULL,
		/// the disable style is made in accord, but this only applies to the current disabled style.
		/// The fields Header, Body, and Border cannot be NULL as that applies to all styles.
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		[NotifyParentProperty(true)]
		[RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Localizable(false)]
		public virtual StyleGroupProperty StyleDisabled
		{
			get
			{
				InvalidateDesign();
				return _styleDisabled;
			}
			set
			{
				_styleDisabled = value;
				this.Invalidate(this.Region);
			}
		}

		/// <summary>
		/// Gets/sets the normal style. If a NULL value for properties that take NULL,
		/// the disable style is made in accord, but this only applies to the current normal style.
		/// The fields Header, Body, and Border cannot be NULL as that applies to all styles.
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		[NotifyParentProperty(true)]
		[RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Localizable(false)]
		public virtual StyleGroupProperty StyleNormal
		{
			get
			{
				InvalidateDesign();
				return _styleNormal;
			}
			set
			{
				_styleNormal = value;
				this.Invalidate(this.Region);
			}
		}

		/// <summary>
		/// Gets/sets the header size for the control.
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		public int HeaderSize
		{
			get
			{
				InvalidateDesign();
				return _headerSize;
			}
			set
			{
				_headerSize = value;
				this.Invalidate(this.Region);
			}
		}

		/// <summary>
		/// Gets/sets the side of the header.
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		public virtual Enums.HeaderPosition HeaderPosition
		{
			get
			{
				InvalidateDesign();
				return _headerPosition;
			}
			set
			{
				_headerPosition = value;
				this.Invalidate(this.Region);
			}
		}

		/// <summary>
		/// Gets/sets the header text of the header.
		/// </summary>
		public override string Text
		{
			get
			{
				return _text;
			}
			set
			{

				// Text is kept in its own field. TextChanged is raised only when the value
				// actually changes.
				if (_text != value)
				{
					_text = value;
					this.Invalidate(this.Region);

					OnTextChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets/sets the alignment of the header text.
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		public ContentAlignment TextAlign
		{
			get { return _textAlign; }
			set
			{
				_textAlign = value;
				this.Invalidate(this.Region);
			}
		}

		/// <summary>
		/// Gets/sets the icon image of the header.
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		public Image Icon
		{
			get { return _icon; }
			set
			{
				_icon = value;
				this.Invalidate(this.Region);
			}
		}

		/// <summary>
		/// Gets the control on the group that has (or most likely has) focus.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		[Bindable(false)]
		[Browsable(false)]
		public Control FocusedElement
		{
			get
			{
				// Only one level of nested Group is resolved. Deeper nesting returns the inner
				// Group itself.
				if (this.ActiveControl is Group)
				{
					return ((Group)this.ActiveControl).ActiveControl;
				}
				else
				{
					return this.ActiveControl;
				}
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public Group()
		{
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			// Without SupportsTransparentBackColor, setting BackColor to Transparent below would
			// throw.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.ResizeRedraw = true;
			// 18 equals the default 16-pixel header plus two 1-pixel borders.
			this.MinimumSize = new Size(18, 18);
			this.BackColor = Color.Transparent;

			// The header style is None, so only Color1 is set for it.
			_styleNormal.TextColor = Color.FromArgb(35, 70, 125);
			_styleNormal.BorderColor = Color.FromArgb(62, 106, 170);
			_styleNormal.Body.Color1 = Color.FromArgb(216, 228, 242);
			_styleNormal.Body.Color2 = Color.FromArgb(186, 205, 230);
			_styleNormal.Body.Style = GradientStyle.Glass;
			_styleNormal.Header.Color1 = Color.FromArgb(157, 183, 209);
			_styleNormal.Header.Style = GradientStyle.None;

			_styleDisabled.TextColor = Color.Gray;
			_styleDisabled.BorderColor = Color.Gray;
			_styleDisabled.Body.Color1 = Color.WhiteSmoke;
			_styleDisabled.Body.Color2 = Color.Silver;
			_styleDisabled.Body.Style = GradientStyle.Glass;
			_styleDisabled.Header.Color1 = Color.Silver;
			_styleDisabled.Header.Style = GradientStyle.None;
		}
		#endregion

		#region Drawing and Disposing
		/// <summary>
		/// Frees all resources used by the component.
		/// </summary>
		/// <param name="disposing">False to dispose only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// Each child that is still alive is disposed. An exception from one child is swallowed
			// so the remaining children are still disposed. A disposed child leaves the collection,
			// so the children are taken from a copy of it.
			foreach (Control c in new System.Collections.ArrayList(this.Controls))
			{
				try
				{
					if (!c.IsDisposed)
					{
						c.Dispose();
					}
				}
				catch { }
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Paints the control client area.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics.Optimize(e);

			// The disabled style applies whenever Enabled is false.
			StyleGroupProperty style = GetCurrentStyle();

			Rectangle size = Graphics.ControlGetBackground(this.Size, style.BorderWidth, false);
			Rectangle inner = size;

			GraphicsPath path = Graphics.GetRoundedRectanglePath(size, _corners);
			Region region = new Region(path);

			Region region2 = new Region(new Rectangle(0, 0, this.Width, this.Height));

			// This is the header band's thickness including the border. For example, border 1 and
			// header 16 give s = 17.
			int s = style.BorderWidth + _headerSize;

			// Clipping to the rounded path keeps the fills from spilling past the corners.
			e.Graphics.Clip = new Region(path);
		
			// The header text area starts after the border and TextPadding. With border 1 this
			// gives X = 7, Y = 0 and height 17.
			Rectangle header = new Rectangle(
				style.BorderWidth + DefaultControlValues.TextPadding,
				style.BorderWidth - 1,
				size.Width - (style.BorderWidth * 2) - DefaultControlValues.TextPadding,
				s);

			if (_headerPosition == Enums.HeaderPosition.Top)
			{
				// For Top, inner is the body below the header. region becomes the rounded shape
				// minus the body, which is the header band. region2 is the whole control minus
				// that band, which is the body.
				inner = new Rectangle(0, s, this.Width - style.BorderWidth, this.Height - s);
				region.Exclude(inner);

				region2.Exclude(region);
			}
			else if (_headerPosition == Enums.HeaderPosition.Bottom)
			{
				inner = new Rectangle(0, 0, this.Width - style.BorderWidth, this.Height - s);
				// For Bottom, the header starts at Height - s - 1. With height 100 and s = 17 that
				// is y = 82.
				header.Y = this.Height - s - 1;
				region.Exclude(inner);
				region2.Exclude(region);
			}
			else if (_headerPosition == Enums.HeaderPosition.Left)
			{
				// For Left and Right, the header is laid out in rotated coordinates, so its length
				// is the control height. region is a top band of that length here, and the
				// transform applied before filling it turns that band into a side band; the clip
				// keeps it inside the rounded shape. region2 is not reduced, so the body fills the
				// whole control.
				header = new Rectangle(header.X, header.Y, size.Height, s);
				region = new Region(new Rectangle(0, 0, this.Height, s));
			}
			else if (_headerPosition == Enums.HeaderPosition.Right)
			{
				header = new Rectangle(header.X, header.Y, size.Height, s);
				region = new Region(new Rectangle(0, 0, this.Height, s));
			}

            // fill the body of the group
			e.Graphics.FillRegion(Graphics.GetGradientBrush(inner, style.Body), region2);
			
			if (_backgroundTexture != null)
			{
				e.Graphics.FillPath(new TextureBrush(_backgroundTexture), Graphics.GetRoundedRectanglePath(inner, _corners));
			}

			// With None, no header or separator is drawn, and the body fills the full shape.
			if (_headerPosition != Enums.HeaderPosition.None)
			{
				if (_headerPosition == Enums.HeaderPosition.Left)
				{
					// Left rotates 270 degrees about the bottom-left corner so text reads bottom
					// to top. Right rotates 90 degrees about the top-right corner so it reads top
					// to bottom.
					e.Graphics.TranslateTransform(0f, this.Height);
					e.Graphics.RotateTransform(270f);
				}
				else if (_headerPosition == Enums.HeaderPosition.Right)
				{
					e.Graphics.TranslateTransform(this.Width, 0f);
					e.Graphics.RotateTransform(90f);
				}
				e.Graphics.FillRegion(Graphics.GetGradientBrush(header, style.Header), region);
				Graphics.DrawIconString(e, header, Text, Graphics.SetStringFormat(TextAlign), this.Font, style.TextColor, Icon);
				// The transform is reset before the separator, so the lines below use unrotated
				// coordinates.
				e.Graphics.ResetTransform();


				//This is the code to draw a separating line between the header and the body, that oddly enough I cannot get to
				//work without subtle problems.  For example, there is always a pixel or two mismatch between the location of the
				//line and the actual control size, which may show up as a border "nick" at, for example, the upper-right corner.
				
				if (style.ShowSeparator == true)
				{
                    e.Graphics.PixelOffsetMode = PixelOffsetMode.Default;
                    Pen pen = new Pen(style.BorderColor);

					switch(_headerPosition)
					{
						case Enums.HeaderPosition.Top:
							// For Top, the separator sits at y = s, which is 17 with the defaults.
							e.Graphics.DrawLine(pen, 0, s, size.Width, s);
							break;

						case Enums.HeaderPosition.Bottom:
							e.Graphics.DrawLine(pen, 0, size.Height - s, size.Width, size.Height - s);
							break;
						case Enums.HeaderPosition.Left:
							e.Graphics.DrawLine(pen, s, 0, s, size.Height);
							break;
						case Enums.HeaderPosition.Right:
							e.Graphics.DrawLine(pen, this.Width - s - 1, 0, this.Width - s - 1, size.Height);
							break;
					}

					Graphics.Optimize(e);
				}
			}

			// A new Region() is infinite, so clearing the clip lets the border draw outside the
			// rounded path.
			e.Graphics.Clip = new Region();
			Graphics.ControlDrawBorder(e, this.Size, _corners, style.BorderColor, style.BorderWidth, false);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Returns the appropriate style based on control state.
		/// </summary>
		/// <returns>Style</returns>
		private StyleGroupProperty GetCurrentStyle()
		{
			StyleGroupProperty p;

			if (!this.Enabled)
			{
				p = _styleDisabled;
			}
			else
			{
				p = _styleNormal;
			}

			return p;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// A control without a Region is repainted whole, as Windows Forms on .NET does; Mono's
		/// Invalidate(Region) does not take null.
		/// </summary>
		public new void Invalidate(Region region)
		{
			if (region == null) base.Invalidate();
			else base.Invalidate(region);
		}

		/// <summary>
		/// Invalidates the control if it is in design mode.
		/// </summary>
		public void InvalidateDesign()
		{
			// This only repaints in the designer. At run time it does nothing.
			if (this.DesignMode)
			{
				this.Invalidate();
			}
		}

		#endregion
	}
}
