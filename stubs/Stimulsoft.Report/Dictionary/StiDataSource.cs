// Stand-in for Stimulsoft's StiDataSource (Stimulsoft.Report.Dictionary): a named source of a report's rows.
namespace Stimulsoft.Report.Dictionary
{
    public class StiDataSource
    {
        public string Name { get; set; }
    }
}
