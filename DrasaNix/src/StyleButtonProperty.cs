/*
 * Holds the look of one button state: the gradient fill, text color and font, on top of the border
 * color and width from the base class. Button keeps one instance per state, picks one in
 * GetCurrentStyle and reads these values in OnPaint. The attributes let the designer expand the
 * values and serialize them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace DrasaNix
{
	[Serializable]
	[TypeConverter(typeof(DrasaNix.StyleConverter))]
	public class StyleButtonProperty : StyleToolTipControlProperty
	{
		#region Constructors

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///   Creates a default instance with all properties by default.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		public StyleButtonProperty()
			: base()
		{
			// Each instance gets its own GradientInfo, so Button's constructor can set one state's
			// colors without changing another state's.
			_gradient = new GradientInfo();
			_textColor = DefaultControlValues.TextColor;
			_font = DefaultControlValues.Font;
		}

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///   Creates a new instance of the class and copy the properties of the 
		///   provided object.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		public StyleButtonProperty(StyleButtonProperty value)
			: base()
		{
			BorderColor = value.BorderColor;
			BorderWidth = value.BorderWidth;
			// A new GradientInfo is built from the source's, so the copy holds its own gradient
			// object rather than the source's. The Font, by contrast, is the same object as the
			// source's.
			_gradient = new GradientInfo(value.GradientInfo);
			_textColor = value.TextColor;
			_font = value.Font;
		}

		#endregion

		#region Properties

		/// ////////////////////////////////////////////////////////////////////////////
		/// <summary>
		///  Gets or sets the gradient information of the control.
		/// </summary>
		/// ////////////////////////////////////////////////////////////////////////////
		[NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GradientInfo GradientInfo
		{
			get { return _gradient; }
			set { _gradient = value; }
		}

		[NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.All)]
		public Color TextColor
		{
			get { return _textColor; }
			set { _textColor = value; }
		}

		public Font Font
		{
			get { return _font; }
			set { _font = value; }
		}
		#endregion

		#region Private variables

		private GradientInfo _gradient;

		private Color _textColor;

		private Font _font;

		#endregion
	}
}
