// Stand-in for Stimulsoft's StiExcelExportSettings (Stimulsoft.Report.Export): the options of a spreadsheet export.
namespace Stimulsoft.Report.Export
{
    public class StiExcelExportSettings : StiExportSettings
    {
        public bool ExportDataOnly { get; set; }
        public bool UseOnePageHeaderAndFooter { get; set; }
        public bool ExportPageBreaks { get; set; }
        public bool ExportObjectFormatting { get; set; }
    }
}
