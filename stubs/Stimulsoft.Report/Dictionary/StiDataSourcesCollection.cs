// Stand-in for Stimulsoft's StiDataSourcesCollection (Stimulsoft.Report.Dictionary): the data sources of a report.
// The stand-in reads no report template, so a source that the code asks for by position is made (as an SQL source) on first use.
using System.Collections.Generic;

namespace Stimulsoft.Report.Dictionary
{
    public class StiDataSourcesCollection : List<StiDataSource>
    {
        public new StiDataSource this[int index]
        {
            get
            {
                while (Count <= index)
                    Add(new StiSqlSource { Name = "DataSource" + (Count + 1) });
                return base[index];
            }
        }
    }
}
