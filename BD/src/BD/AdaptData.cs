using System.Collections.Generic;

namespace BD
{
    /// <summary>
    /// Reads a table's rows in their old shape before an update, to be written back afterwards.
    /// </summary>
    public delegate List<string[]> AdaptData(string companyId, DbTable sourceTable, double version, IDB transaction);
}
