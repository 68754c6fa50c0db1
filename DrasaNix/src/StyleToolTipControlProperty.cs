/*
 * Holds a border colour and width, with defaults from DefaultControlValues, edited as a nested
 * property in the designer.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace DrasaNix
{
    /// <summary>
    /// Border settings shared by the style classes of the ToolTipControl controls.
    /// </summary>
    [TypeConverter(typeof(StyleConverter))]
    [Serializable]
    public class StyleToolTipControlProperty
    {
        private Color _borderColor = DefaultControlValues.BorderColor;
        private int _borderWidth = DefaultControlValues.BorderWidth;

        public StyleToolTipControlProperty()
        {
        }

        public StyleToolTipControlProperty(int borderWidth, Color borderColor)
        {
            // The given values are stored as they are, with no range check on the width.
            _borderWidth = borderWidth;
            _borderColor = borderColor;
        }

        /// <summary>
        /// A change is reported to the owning property and the whole property grid is refreshed, so
        /// the parent's displayed value updates.
        /// </summary>
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public int BorderWidth
        {
            get { return _borderWidth; }
            set { _borderWidth = value; }
        }
    }
}
