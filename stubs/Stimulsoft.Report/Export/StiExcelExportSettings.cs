// Stand-in for Stimulsoft's StiExcelExportSettings (Stimulsoft.Report.Export): the options of a spreadsheet export.
namespace Stimulsoft.Report.Export
{
    public class StiExcelExportSettings : StiExportSettings
    {
        public bool ExportDataOnly { get; set; }
    }
}
