/*
 * Holds a date-time picker's appearance settings, with border values passed to the base class and
 * the rest taken from shared defaults.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace DrasaNix
{
    [Serializable]
    [TypeConverter(typeof(StyleConverter))]
    public class StyleDateTimePicker : StyleToolTipControlProperty
    {
        /// <summary>
        /// Edits to this value are reported to the owning property in the designer, and the whole
        /// property grid refreshes.
        /// </summary>
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public Font Font { get; set; }

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public Color TextColor { get; set; }

        public bool DrawInnerButton { get; set; }

        private Color _textColor = Color.Black;

        /// <summary>
        /// The constructor does not set this, so it starts as an empty color.
        /// </summary>
        public Color DropDownColor { get; set; }

        public GradientInfo GradientInfo { get; set; }

        public StyleDateTimePicker() : base(DefaultControlValues.BorderWidth, DefaultControlValues.BorderColor)
        {
            this.DrawInnerButton = DefaultControlValues.DrawInnerButton;
            this.Font = DefaultControlValues.Font;
            this.TextColor = DefaultControlValues.TextColor;
            // Each instance gets its own gradient settings object.
            this.GradientInfo = new GradientInfo();
        }
    }
}
