using System;
using System.ComponentModel;
using System.Drawing;
using DrasaNix;

namespace DrasaNix
{
    /// <summary>
    /// Appearance of a toolbar: gradient fill, border colour and width.
    /// </summary>
    [TypeConverter(typeof(StyleConverter))]
    [Serializable]
    public class StyleToolBarProperty
    {
        private GradientInfo _gradient = new GradientInfo();
        private Color _borderColor = Color.Black;

        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [RefreshProperties(RefreshProperties.All)]
        public GradientInfo GradientInfo
        {
            get
            { return _gradient; }
            set
            { _gradient = value; }
        }

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        /// <summary>
        /// DefaultValue only tells the designer what counts as a default; it matches the field's
        /// initial value of 0, so a value of 1 is serialized.
        /// </summary>
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(0)]
        public int BorderWidth { get; set; }
    }
}
