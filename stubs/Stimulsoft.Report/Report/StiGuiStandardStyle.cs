// Stand-in for Stimulsoft's StiGuiStandardStyle (Stimulsoft.Report): the look of the viewer; the stand-in viewer ignores it.
namespace Stimulsoft.Report
{
    public enum StiGuiStandardStyle
    {
        None,
        System,
        Windows,
        Office2007
    }
}
