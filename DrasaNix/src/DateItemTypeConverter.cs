/*
 * Turns a DateItem into its date's short date string for display, and reports string as a
 * supported target on top of what the base converter allows.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Resources;

#endregion

namespace DrasaNix
{
	public class DateItemTypeConverter : TypeConverter 
	{
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			// The value is cast without a check and destinationType is ignored, so every target
			// gets the short date string, formatted by the current thread culture rather than the
			// culture argument.
			return ((DateItem)value).Date.ToShortDateString();
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// here we say that it can convert only to a string type
			if (destinationType == typeof(string))
				return true;
			return base.CanConvertTo(context, destinationType);
		}
	}
}
