// Stand-in for Stimulsoft's StiPageOrientation (Stimulsoft.Report.Components): a page's orientation.
// Portrait is the default: the suite takes default(StiPageOrientation) as the narrow page.
namespace Stimulsoft.Report.Components
{
    public enum StiPageOrientation
    {
        Portrait,
        Landscape
    }
}
