/*
 * Paints a rounded, gradient-filled background with an optional texture and a border. It pushes
 * its five button styles onto every DrasaNix Button among its direct children, once when a button
 * is added and again whenever one of the style properties is set, so a button's own styles are
 * replaced each time. Painting uses the static helpers of the DrasaNix Graphics class, which the
 * name Graphics resolves to inside this namespace.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DrasaNix
{
    /// <summary>
    /// Rounded bar that holds the form's command buttons and separators. It paints its own
    /// gradient (StyleToolBar) and gives every button placed on it the toolbar button styles, so
    /// the buttons look alike whatever their own styles were.
    /// </summary>
    public class Toolbar : ContainerControl
    {
        /// <summary>
        /// A radius of 3 at every corner; the same Corners drive the background fill, the texture
        /// clip and the border.
        /// </summary>
        private Corners m_corners = new Corners(3, 3, 3, 3);
        private Image m_backgroundTexture;
        private StyleToolBarProperty m_styleToolBar = new StyleToolBarProperty();
        private StyleButtonProperty m_styleButtonNormal = new StyleButtonProperty();
        private StyleButtonProperty m_styleButtonOver = new StyleButtonProperty();
        private StyleButtonProperty m_styleButtonClick = new StyleButtonProperty();
        private StyleButtonProperty m_styleButtonDisabled = new StyleButtonProperty();
        private StyleButtonProperty m_styleButtonFocused = new StyleButtonProperty();

        public Toolbar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            // A transparent back colour, allowed by SupportsTransparentBackColor, lets the parent
            // show outside the rounded corners.
            BackColor = Color.Transparent;
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Corners Corners
        {
            get { return m_corners; }
            set { m_corners = value; Invalidate(); }
        }

        [Category("Appearance")]
        public Image BackgroundTexture
        {
            get { return m_backgroundTexture; }
            set { m_backgroundTexture = value; Invalidate(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual StyleToolBarProperty StyleToolBar
        {
            get { return m_styleToolBar; }
            // Null is replaced by a fresh default, so OnPaint can always read the style.
            set { m_styleToolBar = value ?? new StyleToolBarProperty(); Invalidate(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual StyleButtonProperty StyleButtonNormal
        {
            get { return m_styleButtonNormal; }
            // Unlike the toolbar style, a null button style is stored as it is.
            set { m_styleButtonNormal = value; ApplyButtonStyles(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual StyleButtonProperty StyleButtonOver
        {
            get { return m_styleButtonOver; }
            set { m_styleButtonOver = value; ApplyButtonStyles(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual StyleButtonProperty StyleButtonClick
        {
            get { return m_styleButtonClick; }
            set { m_styleButtonClick = value; ApplyButtonStyles(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual StyleButtonProperty StyleButtonDisabled
        {
            get { return m_styleButtonDisabled; }
            set { m_styleButtonDisabled = value; ApplyButtonStyles(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual StyleButtonProperty StyleButtonFocused
        {
            get { return m_styleButtonFocused; }
            set { m_styleButtonFocused = value; ApplyButtonStyles(); }
        }

        /// <summary>
        /// A style left null (a form template whose shared styles are not created yet) leaves the
        /// button's own style in place.
        /// </summary>
        private void ApplyButtonStyle(Button button)
        {
            if (m_styleButtonNormal != null) button.StyleNormal = m_styleButtonNormal;
            if (m_styleButtonOver != null) button.StyleOver = m_styleButtonOver;
            if (m_styleButtonClick != null) button.StyleClick = m_styleButtonClick;
            if (m_styleButtonDisabled != null) button.StyleDisabled = m_styleButtonDisabled;
            if (m_styleButtonFocused != null) button.StyleFocus = m_styleButtonFocused;
        }

        private void ApplyButtonStyles()
        {
            // Only direct children are visited, so buttons inside nested containers keep their own
            // styles.
            foreach (Control control in Controls)
            {
                // Inside DrasaNix, Button is the DrasaNix button, so standard Windows Forms
                // buttons are not restyled.
                if (control is Button) ApplyButtonStyle((Button)control);
            }
            // Invalidate(true) repaints the child buttons as well as the bar.
            Invalidate(true);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            // The button is styled before the base raises ControlAdded, so handlers of that event
            // already see the toolbar's styles.
            if (e.Control is Button) ApplyButtonStyle((Button)e.Control);
            base.OnControlAdded(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics.Optimize(e);
            StyleToolBarProperty style = m_styleToolBar;
            // The order matters: gradient background first, then the texture clipped to the same
            // rounded shape inside the border width, then the border on top, and last the base
            // painting for Paint handlers.
            Graphics.ControlDrawBackground(e, Size, m_corners, style.GradientInfo, style.BorderWidth, false);
            if (m_backgroundTexture != null)
            {
                using (TextureBrush brush = new TextureBrush(m_backgroundTexture))
                {
                    e.Graphics.FillPath(brush, Graphics.GetRoundedRectanglePath(Graphics.ControlGetBackground(Size, style.BorderWidth, false), m_corners));
                }
            }
            Graphics.ControlDrawBorder(e, Size, m_corners, style.BorderColor, style.BorderWidth, false);
            base.OnPaint(e);
        }
    }
}
