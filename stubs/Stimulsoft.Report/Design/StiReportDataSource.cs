// Stand-in for Stimulsoft's StiReportDataSource (Stimulsoft.Report.Design): a design-time link from a name to an object that feeds a report.
namespace Stimulsoft.Report.Design
{
    public class StiReportDataSource
    {
        public StiReportDataSource(string name, object item)
        {
            Name = name;
            Item = item;
        }

        public string Name { get; set; }

        public object Item { get; set; }
    }
}
