/*
 * Holds the colours, font and gradient style of one visual state of a drop-down.
 * DropDownContainer.Style paints the window's one-pixel padding in BorderColor and its list in
 * BackColor, so the border shows as a frame. The designer expands it through StyleConverter.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace DrasaNix
{
    /// <summary>
    /// Colours and font for one visual state of ComboBox; border settings come from the base style
    /// class.
    /// </summary>
    [TypeConverter(typeof(StyleConverter))]
    [Serializable]
    public class StyleDropDownProperty : StyleToolTipControlProperty
    {
        /// <summary>
        /// An edit to any of these in the property grid marks the owning property as changed and
        /// makes the grid read all properties again.
        /// </summary>
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public Color BackColor { get; set; }

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public Font Font { get; set; }

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public Color TextColor { get; set; }

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public GradientStyle GradientStyle { get; set; }

        /// <summary>
        /// GradientStyle keeps its type's default here.
        /// </summary>
        public StyleDropDownProperty()
        {
            BackColor = Color.White;
            TextColor = DefaultControlValues.TextColor;
            Font = DefaultControlValues.Font;
        }

        /// <summary>
        /// value must not be null; its base border values are copied along with this class's own.
        /// </summary>
        public StyleDropDownProperty(StyleDropDownProperty value)
        {
            BorderColor = value.BorderColor;
            BorderWidth = value.BorderWidth;
            GradientStyle = value.GradientStyle;
            BackColor = value.BackColor;
            TextColor = value.TextColor;
            Font = value.Font;
        }
    }
}
