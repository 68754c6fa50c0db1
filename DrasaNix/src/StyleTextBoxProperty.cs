/*
 * Holds one visual state of a ZBTextBox: background and text colors, font and gradient style, plus
 * the border color and width it inherits from StyleToolTipControlProperty. The designer edits it
 * through StyleConverter, and NotifyParentProperty makes each change mark the owning property as
 * changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DrasaNix;

namespace DrasaNix
{
    [TypeConverter(typeof(StyleConverter))]
    [Serializable]
    public class StyleTextBoxProperty : StyleToolTipControlProperty
    {
        private Color _textColor;
        private Color _backColor;
        private Font _font;

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public Font Font
        {
            get {
                return _font;
            }
            set {
                _font = value;
            }
        }

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public GradientStyle GradientStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Text color and font start from DefaultControlValues, while GradientStyle is left at its
        /// enum's default value.
        /// </summary>
        public StyleTextBoxProperty()
		{
            _backColor = Color.White;
            _textColor = DefaultControlValues.TextColor;
            _font      = DefaultControlValues.Font;
		}

        /// <summary>
        /// This copy constructor copies the border, gradient, color and font settings from value;
        /// passing null throws NullReferenceException.
        /// </summary>
        public StyleTextBoxProperty(StyleTextBoxProperty value)
        {
            this.BorderColor = value.BorderColor;
            this.BorderWidth = value.BorderWidth;
            this.GradientStyle = value.GradientStyle;
            this._backColor = value.BackColor;
            this._textColor = value.TextColor;
            this._font = value.Font;
        }

    }
}
