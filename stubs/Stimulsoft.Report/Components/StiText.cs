// Stand-in for Stimulsoft's StiText (Stimulsoft.Report.Components): a text component with a font.
using System.Drawing;

namespace Stimulsoft.Report.Components
{
    public class StiText : StiSimpleText
    {
        public Font Font { get; set; }
    }
}
