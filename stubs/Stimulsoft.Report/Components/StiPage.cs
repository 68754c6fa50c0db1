// Stand-in for Stimulsoft's StiPage (Stimulsoft.Report.Components): a report page and its orientation.
// Its width follows the orientation, with the printable widths (cm) the suite reckons with: 19.0 portrait, 27.7 landscape.
namespace Stimulsoft.Report.Components
{
    public class StiPage : StiContainer
    {
        private StiPageOrientation m_orientation;

        public StiPage()
        {
            Width = 19.0;
        }

        public StiPageOrientation Orientation
        {
            get => m_orientation;
            set
            {
                m_orientation = value;
                Width = value == StiPageOrientation.Landscape ? 27.7 : 19.0;
            }
        }
    }
}
