// Stand-in for Stimulsoft's StiOdbcDatabase (Stimulsoft.Report.Dictionary): an ODBC connection of a report.
namespace Stimulsoft.Report.Dictionary
{
    public class StiOdbcDatabase : StiDatabase
    {
        public StiOdbcDatabase(string name, string connectionString) : base(name, connectionString)
        {
        }
    }
}
