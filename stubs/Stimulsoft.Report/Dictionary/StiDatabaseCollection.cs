// Stand-in for Stimulsoft's StiDatabaseCollection (Stimulsoft.Report.Dictionary): the connections of a report.
using System.Collections.Generic;

namespace Stimulsoft.Report.Dictionary
{
    public class StiDatabaseCollection : List<StiDatabase>
    {
    }
}
