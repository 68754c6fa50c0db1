// Stand-in for Stimulsoft's StiComponent (Stimulsoft.Report.Components): a named element of a report page,
// with the position and size the suite moves; the stand-in renders no layout.
namespace Stimulsoft.Report.Components
{
    public class StiComponent
    {
        public string Name { get; set; }

        public double Left { get; set; }

        public double Width { get; set; }

        public bool Enabled { get; set; } = true;
    }
}
