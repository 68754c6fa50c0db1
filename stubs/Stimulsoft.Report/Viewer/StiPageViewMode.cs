// Stand-in for Stimulsoft's StiPageViewMode (Stimulsoft.Report.Viewer): how the viewer lays out pages; the stand-in viewer ignores it.
namespace Stimulsoft.Report.Viewer
{
    public enum StiPageViewMode
    {
        SinglePage,
        Continuous,
        MultiplePages,
        WholePage
    }
}
