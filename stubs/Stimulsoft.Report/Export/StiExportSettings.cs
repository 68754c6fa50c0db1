// Stand-in for Stimulsoft's StiExportSettings (Stimulsoft.Report.Export): the options of an export.
namespace Stimulsoft.Report.Export
{
    public class StiExportSettings
    {
    }
}
