// Stand-in for Stimulsoft's StiExportFormat (Stimulsoft.Report): the export formats the suite asks for.
namespace Stimulsoft.Report
{
    public enum StiExportFormat
    {
        Pdf,
        Text,
        DataOnlyText,
        Rtf,
        RtfTabbedText,
        RtfWinWord,
        Word2007,
        Excel,
        Excel2007,
        Html,
        ImageEmf
    }
}
