using System.ComponentModel;
using System.Windows.Forms;

namespace DrasaNix
{
    /// <summary>
    /// Base of the DrasaNix edit controls (button, text box, combo box, up-downs, date picker):
    /// rounded corners, the tooltip text shown while the mouse rests on the control, and the
    /// InvalidateStyles opt-out that forms read before restyling them.
    /// </summary>
    public class ToolTipControl : Control
    {
        private Corners _corners = new Corners(3, 3, 3, 3);
        private bool _invalidateStyles;
        private string _toolTipText;
        private ToolTip _toolTip;

        [Localizable(true)]
        [Category("Appearance")]
        public string ToolTipText
        {
            get { return _toolTipText; }
            set
            {
                if (value == _toolTipText)
                    return;
                _toolTipText = value;
                if (_toolTip == null && !string.IsNullOrEmpty(value))
                    _toolTip = new ToolTip();
                if (_toolTip != null)
                    _toolTip.SetToolTip(this, value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _toolTip != null)
            {
                _toolTip.Dispose();
                _toolTip = null;
            }
            base.Dispose(disposing);
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Corners Corners
        {
            get { return _corners; }
            set { _corners = value; Invalidate(); }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public bool InvalidateStyles
        {
            get { return _invalidateStyles; }
            set { _invalidateStyles = value; Invalidate(); }
        }

        /// <summary>
        /// A control without a Region is repainted whole, as Windows Forms on .NET does; Mono's
        /// Invalidate(Region) does not take null.
        /// </summary>
        public new void Invalidate(System.Drawing.Region region)
        {
            if (region == null) base.Invalidate();
            else base.Invalidate(region);
        }

        /// <summary>
        /// Repaints only in the designer; at run time it does nothing.
        /// </summary>
        public void InvalidateDesign()
        {
            if (DesignMode)
                Invalidate();
        }
    }
}
