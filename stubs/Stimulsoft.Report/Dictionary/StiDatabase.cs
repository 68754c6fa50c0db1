// Stand-in for Stimulsoft's StiDatabase (Stimulsoft.Report.Dictionary): a named connection of a report.
namespace Stimulsoft.Report.Dictionary
{
    public class StiDatabase
    {
        public StiDatabase(string name, string connectionString)
        {
            Name = name;
            ConnectionString = connectionString;
        }

        public string Name { get; set; }

        public string ConnectionString { get; set; }
    }
}
