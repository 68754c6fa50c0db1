// Stand-in for Stimulsoft's StiDictionary (Stimulsoft.Report.Dictionary): a report's databases and data sources.
using System.Data;
using System.Data.Odbc;

namespace Stimulsoft.Report.Dictionary
{
    public class StiDictionary
    {
        private readonly StiReport m_report;

        public StiDictionary(StiReport report)
        {
            m_report = report;
        }

        public StiDatabaseCollection Databases { get; } = new StiDatabaseCollection();

        public StiDataSourcesCollection DataSources { get; } = new StiDataSourcesCollection();

        /// <summary>
        /// Runs each SQL source's command on the report's (first) database and registers the rows in the
        /// report under the source's name.
        /// </summary>
        public void Connect()
        {
            foreach (StiDataSource source in DataSources)
            {
                if (!(source is StiSqlSource sql) || string.IsNullOrEmpty(sql.SqlCommand) || Databases.Count == 0)
                    continue;
                DataTable table = new DataTable(sql.Name);
                using (OdbcConnection connection = new OdbcConnection(Databases[0].ConnectionString))
                using (OdbcDataAdapter adapter = new OdbcDataAdapter(sql.SqlCommand, connection))
                    adapter.Fill(table);
                m_report.RegData(sql.Name, table);
            }
        }
    }
}
