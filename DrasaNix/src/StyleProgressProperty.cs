/*
 * Holds the colors a NewProgressBar paints with. Border settings come from the base style, the
 * Background gradient fills the track, and the Bar gradient supplies the solid fill color (Color1)
 * and the moving highlight.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace DrasaNix
{
    [Serializable]
    [TypeConverter(typeof(StyleConverter))]
    public class StyleProgressProperty : StyleToolTipControlProperty
    {
        GradientInfo _background;
        GradientInfo _bar;

        #region Constructors

        public StyleProgressProperty()
        {
            _background = new GradientInfo();
            _bar = new GradientInfo();
        }
        /// <summary>
        /// Copies the border settings and builds new GradientInfo objects from the source's
        /// gradients instead of sharing the source's references. A null source throws
        /// NullReferenceException.
        /// </summary>
        public StyleProgressProperty(StyleProgressProperty value)
        {
            this.BorderColor = value.BorderColor;
            this.BorderWidth = value.BorderWidth;
            _background = new GradientInfo(value.Background);
            _bar = new GradientInfo(value.Bar);
        }
        #endregion

        #region Properties

        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [RefreshProperties(RefreshProperties.All)]
        public GradientInfo Background 
        {
            get
            {
                return _background;
            }
            set
            {
                _background = value;
            }
        }

        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [RefreshProperties(RefreshProperties.All)]
        public GradientInfo Bar 
        {
            get
            {
                return _bar;
            }
            set
            {
                _bar = value;
            }
        }
        #endregion
    }
}
