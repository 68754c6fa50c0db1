#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms.Design;

#endregion

namespace DrasaNix
{
	/// <summary>
	/// Summary description for StyleGroupProperty.
	/// </summary>
	[
	Serializable,
	TypeConverter(typeof(StyleGroupConverter))
	]
	public class StyleGroupProperty
	{
		/// <summary>
		/// Each instance owns its own GradientInfo objects, so styles never share gradient state by
		/// default.
		/// </summary>
		private GradientInfo _header = new GradientInfo();
		private GradientInfo _body = new GradientInfo();
		private bool _showSeparator = true;
		private Color _borderColor = DefaultControlValues.BorderColor;
		private int _borderWidth = DefaultControlValues.BorderWidth;
		private Color _textColor = DefaultControlValues.TextColor;

		/// <summary>
		/// Constructor
		/// </summary>
		public StyleGroupProperty()
		{
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public StyleGroupProperty(StyleGroupProperty value)
		{
			// A null argument leaves every default in place. Body and Header are rebuilt as new
			// GradientInfo objects, so editing the copy leaves the source untouched. value.Body
			// and value.Header must be non-null or this throws.
			if (value != null)
			{
				Body = new GradientInfo(value.Body.Angle, value.Body.Color1, value.Body.Color2, value.Body.Style);
				Header = new GradientInfo(value.Header.Angle, value.Header.Color1, value.Header.Color2, value.Header.Style);
				BorderColor = value.BorderColor;
				BorderWidth = value.BorderWidth;
				ShowSeparator = value.ShowSeparator;
				TextColor = value.TextColor;
			}
		}

		/// <summary>
		/// Gets and sets the header
		/// </summary>
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[RefreshProperties(RefreshProperties.All)]
		public GradientInfo Header
		{
			get { return _header; }
			// Group reads Header and Body on every repaint, so they are expected to stay non-null.
			set { _header = value; }
		}

		/// <summary>
		/// Gets and sets the body
		/// </summary>
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[RefreshProperties(RefreshProperties.All)]
		public GradientInfo Body
		{
			get { return _body; }
			set { _body = value; }
		}

		/// <summary>
		/// Gets and sets the separator visibility
		/// </summary>
		[NotifyParentProperty(true)]
		[RefreshProperties(RefreshProperties.All)]
		public bool ShowSeparator
		{
			get { return _showSeparator; }
			set { _showSeparator = value; }
		}

		/// <summary>
		/// Gets and sets the border color
		/// </summary>
		[NotifyParentProperty(true)]
		[RefreshProperties(RefreshProperties.All)]
		public Color BorderColor
		{
			get { return _borderColor; }
			set { _borderColor = value; }
		}

		/// <summary>
		/// Gets and sets the border width
		/// </summary>
		[NotifyParentProperty(true)]
		[RefreshProperties(RefreshProperties.All)]

		public int BorderWidth
		{
			// Group insets its shape by this width and adds it to the header size when laying out
			// the header.
			get { return _borderWidth; }
			set { _borderWidth = value; }
		}

		/// <summary>
		/// Gets and sets the TextColor of the Group control.
		/// </summary>
		[NotifyParentProperty(true)]
		[RefreshProperties(RefreshProperties.All)]
		public Color TextColor
		{
			get { return _textColor; }
			set { _textColor = value; }
		}
	}
	
	/// <summary>
	/// Summary description for StyleGroupConverter.
	/// </summary>
	internal class StyleGroupConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public StyleGroupConverter()
			: base()
		{
		}

		/// <summary>
		/// Converts the given value object to the specified destination type.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				// Returning an empty string keeps the property grid from showing summary text
				// beside the expandable style node.
				return string.Empty;
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
