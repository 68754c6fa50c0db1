#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing.Design;

#endregion

namespace DrasaNix
{
    #region StyleDateUpDownProperty
    /// <summary>
    /// Style settings of a date up-down control.
    /// </summary>
	[
	Serializable,
	TypeConverter(typeof(StyleConverter))
	]
	public class StyleDateUpDownProperty : StyleToolTipControlProperty
	{
        /// <summary>
        /// Gets/Sets the font of the control.
        /// </summary>
		[
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.All)
		]
		public Font Font { get; set; }

        /// <summary>
        /// Gets/Sets the text colour.
        /// </summary>
		[
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.All)
		]
		public Color TextColor { get; set; }

        /// <summary>
        /// Gets/Sets whether the inner buttons should be drawn.
        /// </summary>
		[
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.All)
		]
		public bool DrawInnerButtons { get; set; }


		/// <summary>
        /// Gets/Sets the gradient information.
		/// </summary>
		[
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.All)
		]
        public GradientInfo GradientInfo { get; set; }
       

        /// <summary>
        /// Initiates StyleDateUpDownProperty.
        /// </summary>
        public StyleDateUpDownProperty()
            : base(DefaultControlValues.BorderWidth, DefaultControlValues.BorderColor)
        {
            // Font is the shared static instance from DefaultControlValues, not a copy, so every
            // style built this way holds the same Font object.
            Font = DefaultControlValues.Font;
            // With the default gradient Normal, this is true. It is false only when the default
            // gradient is Flat.
            DrawInnerButtons = DefaultControlValues.DrawInnerButton;
            this.TextColor = DefaultControlValues.TextColor;
            

            // Each instance gets its own GradientInfo, so changing one style's colours leaves the
            // others unchanged. With both ends white, the fill looks solid white.
            this.GradientInfo = new GradientInfo();
            this.GradientInfo.Color1 = Color.White;
            this.GradientInfo.Color2 = Color.White;
        }
       
	}
	#endregion
}
