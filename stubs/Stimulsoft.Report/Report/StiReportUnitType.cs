// Stand-in for Stimulsoft's StiReportUnitType (Stimulsoft.Report): the unit the report's sizes are in.
namespace Stimulsoft.Report
{
    public enum StiReportUnitType
    {
        Centimeters
    }
}
