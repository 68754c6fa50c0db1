/*
 * Paints menu strips and their drop-downs through a ToolStripProfessionalRenderer fed with its own
 * color table. Backgrounds and the image margin are white, the hovered item is filled light green
 * with a dark green border, and pressed items and menu borders are grey.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LiteControls.Renderers
{
    /// <summary>
    /// Menu renderer of the form templates: the strip and the dropped menus keep the forms'
    /// green and grey, with the hovered or open item in light green.
    /// </summary>
    public class ToolStripCustomRenderer : ToolStripProfessionalRenderer
    {
        public ToolStripCustomRenderer() : base(new CustomColors())
        {
            // Draws square corners instead of the professional renderer's rounded ones.
            RoundedEdges = false;
        }

        /// <summary>
        /// Only the overridden entries change; every other color of the table keeps its
        /// ProfessionalColorTable value.
        /// </summary>
        private class CustomColors : ProfessionalColorTable
        {
            private static readonly Color Light = Color.FromArgb(121, 188, 40);
            private static readonly Color Dark = Color.FromArgb(69, 106, 21);
            private static readonly Color Grey = Color.FromArgb(200, 200, 200);

            /// <summary>
            /// Begin and end return the same color, so each gradient paints as a flat fill.
            /// </summary>
            public override Color MenuStripGradientBegin { get { return Color.White; } }
            public override Color MenuStripGradientEnd { get { return Color.White; } }
            public override Color MenuItemSelected { get { return Light; } }
            public override Color MenuItemBorder { get { return Dark; } }
            public override Color MenuItemSelectedGradientBegin { get { return Light; } }
            public override Color MenuItemSelectedGradientEnd { get { return Light; } }
            /// <summary>
            /// An item whose drop-down is open is drawn in grey rather than in the hover green.
            /// </summary>
            public override Color MenuItemPressedGradientBegin { get { return Grey; } }
            public override Color MenuItemPressedGradientEnd { get { return Grey; } }
            public override Color MenuBorder { get { return Grey; } }
            public override Color ToolStripDropDownBackground { get { return Color.White; } }
            /// <summary>
            /// All three margin stops are white, so the icon column does not show as a separate
            /// band.
            /// </summary>
            public override Color ImageMarginGradientBegin { get { return Color.White; } }
            public override Color ImageMarginGradientMiddle { get { return Color.White; } }
            public override Color ImageMarginGradientEnd { get { return Color.White; } }
        }
    }
}
