/*
 * Describes a two-color gradient fill (angle, start and end colors, and a GradientStyle) and makes
 * it editable and savable in a WinForms designer. GradientInfoConverter shows the four values as
 * an expandable property in a fixed order and renders them as a comma-separated string. It also
 * supplies an InstanceDescriptor for the four-argument constructor. Graphics.GetGradientBrush
 * turns an instance into a LinearGradientBrush.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Reflection;
using System.Globalization;

namespace DrasaNix
{
    [Serializable]
    [TypeConverter(typeof(GradientInfoConverter))]
    public class GradientInfo
    {
        /// <summary>
        /// The field initializers give White, Black, 90 and Normal, but the parameterless
        /// constructor then sets Color2 to White as well, so a default instance runs white to white
        /// at 90 degrees.
        /// </summary>
        private Color p_Color1 = Color.White;
        private Color p_Color2 = Color.Black;
        private int p_Angle = 90;
        private GradientStyle p_Style = GradientStyle.Normal;

        public GradientInfo()
        {
            p_Color1 = Color.White;
            p_Color2 = Color.White;
        }

        /// <summary>
        /// The argument order (angle, color1, color2, style) is what the converter's
        /// InstanceDescriptor relies on.
        /// </summary>
        public GradientInfo(int angle, Color color1, Color color2, GradientStyle style)
        {
            p_Angle = angle;
            p_Color1 = color1;
            p_Color2 = color2;
            p_Style = style;
        }

        /// <summary>
        /// Copies all four values from another instance; Color and the enum are value types, so
        /// later edits to either instance leave the other unchanged.
        /// </summary>
        public GradientInfo(GradientInfo value)
        {
            p_Angle = value.Angle;
            p_Color1 = value.Color1;
            p_Color2 = value.Color2;
            p_Style = value.Style;
        }

        public override string ToString()
        {
            return Angle.ToString() + "," + Color1.ToString() + "," + Color2.ToString() + "," + Style.ToString();
        }

        /// <summary>
        /// Every property carries the same grid attributes: an edit refreshes the whole grid and
        /// updates the parent row's text.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [NotifyParentProperty(true)]
        public Color Color1
        {
            get { return p_Color1; }
            set { p_Color1 = value; }
        }

        [RefreshProperties(RefreshProperties.All)]
        [NotifyParentProperty(true)]
        public Color Color2
        {
            get { return p_Color2; }
            set { p_Color2 = value; }
        }

        [RefreshProperties(RefreshProperties.All)]
        [NotifyParentProperty(true)]
        public int Angle
        {
            get { return p_Angle; }
            set { p_Angle = value; }
        }

        [RefreshProperties(RefreshProperties.All)]
        [NotifyParentProperty(true)]
        public GradientStyle Style
        {
            get { return p_Style; }
            set { p_Style = value; }
        }
    }

    public class GradientInfoConverter : ExpandableObjectConverter
    {
        public GradientInfoConverter()
            : base()
        {
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            string[] sortOrder = new string[] { "Angle", "Color1", "Color2", "Style" };
            PropertyDescriptorCollection def = TypeDescriptor.GetProperties(value, attributes);
            return def.Sort(sortOrder);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                GradientInfo theobject = (GradientInfo)value;
                // Color.ToString gives text such as "Color [White]", so a default instance reads
                // "90,Color [White],Color [White],Normal".
                return theobject.Angle.ToString() + "," + theobject.Color1.ToString() + "," + theobject.Color2.ToString() + "," + theobject.Style.ToString();
            }
            else if (destinationType == typeof(InstanceDescriptor))
            {
                GradientInfo theobject = (GradientInfo)value;
                // The type array must match the constructor's signature exactly, or GetConstructor
                // returns null.
                ConstructorInfo ci = typeof(GradientInfo).GetConstructor(new Type[] { typeof(int), typeof(Color), typeof(Color), typeof(GradientStyle) });
                return new InstanceDescriptor((MemberInfo)ci, new object[] { theobject.Angle, theobject.Color1, theobject.Color2, theobject.Style });
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
