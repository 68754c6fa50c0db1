// Stand-in for XPTable (XPTable.Models.CellStyle): per-cell colours.
using System.Drawing;

namespace XPTable.Models
{
    public class CellStyle
    {
        public Color BackColor { get; set; } = Color.Empty;
        internal Color ForeColor { get; set; } = Color.Empty;
    }
}
