// Stand-in for Stimulsoft's StiReportLanguageType (Stimulsoft.Report): the language of a report's script.
namespace Stimulsoft.Report
{
    public enum StiReportLanguageType
    {
        CSharp
    }
}
