/*
 * Style settings for an up-down control: font, text color, whether inner buttons are drawn, and a
 * gradient, on top of the base border style.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace DrasaNix
{
    [Serializable()]
    [TypeConverter(typeof(StyleConverter))]
    public class StyleZBUpDownProperty : StyleToolTipControlProperty
    {
        #region Properties

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public Font Font { get; set; }

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public Color TextColor { get; set; }

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public bool DrawInnerButtons { get; set; }

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public GradientInfo GradientInfo { get; set; }
        #endregion

        /// <summary>
        /// Seeds the font, text color, inner buttons, border width and border color from
        /// DefaultControlValues. The gradient gets white at both ends, so it paints flat until it
        /// is changed.
        /// </summary>
        public StyleZBUpDownProperty()
            : base(DefaultControlValues.BorderWidth, DefaultControlValues.BorderColor)
        {
            Font = DefaultControlValues.Font;
            DrawInnerButtons = DefaultControlValues.DrawInnerButton;
            TextColor = DefaultControlValues.TextColor;
            GradientInfo = new GradientInfo();
            GradientInfo.Color1 = Color.White;
            GradientInfo.Color2 = Color.White;
        }
    }
}
