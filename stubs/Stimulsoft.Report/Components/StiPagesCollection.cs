// Stand-in for Stimulsoft's StiPagesCollection (Stimulsoft.Report.Components): the pages of a report.
using System.Collections.Generic;

namespace Stimulsoft.Report.Components
{
    public class StiPagesCollection : List<StiPage>
    {
    }
}
