/*
 * Holds four integer corner radii and lets a WinForms designer edit and save them.
 * CornersConverter, set on the type, shows the four values as child rows of one expandable
 * property in a fixed order and renders the value as a comma-separated string. It also produces an
 * InstanceDescriptor that names the four-int constructor, so designer code can rebuild the value.
 * Graphics.GetRoundedRectanglePath reads the values as radii.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace DrasaNix
{
    [Serializable]
    [TypeConverter(typeof(CornersConverter))]
    public class Corners
    {
        /// <summary>
        /// Radius in pixels, which GetRoundedRectanglePath doubles to get the arc's bounding size;
        /// all four default to 0, which gives a square corner.
        /// </summary>
        private int p_TopLeft;
        private int p_TopRight;
        private int p_BottomLeft;
        private int p_BottomRight;

        public Corners()
        {
        }

        /// <summary>
        /// Parameter order matches the argument order of the converter's InstanceDescriptor, so
        /// reordering either one would make generated code feed values to the wrong corners.
        /// </summary>
        public Corners(int topleft, int topright, int bottomleft, int bottomright)
        {
            p_TopLeft = topleft;
            p_TopRight = topright;
            p_BottomLeft = bottomleft;
            p_BottomRight = bottomright;
        }

        public override string ToString()
        {
            return TopLeft.ToString() + "," + TopRight.ToString() + "," + BottomLeft.ToString() + "," + BottomRight.ToString();
        }

        /// <summary>
        /// RefreshProperties.All makes the property grid reread every property after an edit, and
        /// NotifyParentProperty lets the parent row's summary text update.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [NotifyParentProperty(true)]
        public int TopLeft
        {
            get { return p_TopLeft; }
            set { p_TopLeft = value; }
        }

        [RefreshProperties(RefreshProperties.All)]
        [NotifyParentProperty(true)]
        public int TopRight
        {
            get { return p_TopRight; }
            set { p_TopRight = value; }
        }

        [RefreshProperties(RefreshProperties.All)]
        [NotifyParentProperty(true)]
        public int BottomLeft
        {
            get { return p_BottomLeft; }
            set { p_BottomLeft = value; }
        }

        [RefreshProperties(RefreshProperties.All)]
        [NotifyParentProperty(true)]
        public int BottomRight
        {
            get { return p_BottomRight; }
            set { p_BottomRight = value; }
        }
    }

    public class CornersConverter : ExpandableObjectConverter
    {
        public CornersConverter()
            : base()
        {
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Fixes the grid rows to top-left, top-right, bottom-left, bottom-right.
            string[] sortOrder = new string[] { "TopLeft", "TopRight", "BottomLeft", "BottomRight" };
            PropertyDescriptorCollection def = TypeDescriptor.GetProperties(value, attributes);
            return def.Sort(sortOrder);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Reporting InstanceDescriptor support is what lets the designer serializer ask
            // ConvertTo for a constructor call.
            if (destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                Corners theobject = (Corners)value;
                // For example, radii 5, 5, 0, 0 become "5,5,0,0"; the culture argument is not
                // used.
                return theobject.TopLeft.ToString() + "," + theobject.TopRight.ToString() + "," + theobject.BottomLeft.ToString() + "," + theobject.BottomRight.ToString();
            }
            else if (destinationType == typeof(InstanceDescriptor))
            {
                Corners theobject = (Corners)value;
                // Looks up the public (int, int, int, int) constructor; the argument array below
                // must list the corners in the same order.
                ConstructorInfo ci = typeof(Corners).GetConstructor(new Type[] { typeof(int), typeof(int), typeof(int), typeof(int) });
                return new InstanceDescriptor((MemberInfo)ci, new object[] { theobject.TopLeft, theobject.TopRight, theobject.BottomLeft, theobject.BottomRight });
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
