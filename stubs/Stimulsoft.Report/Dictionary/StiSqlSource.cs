// Stand-in for Stimulsoft's StiSqlSource (Stimulsoft.Report.Dictionary): a data source read by an SQL command.
namespace Stimulsoft.Report.Dictionary
{
    public class StiSqlSource : StiDataSource
    {
        public string SqlCommand { get; set; }
    }
}
