/*
 * Contract for any source that returns company codes read from a database.
 */
using System.Collections.Generic;

namespace DbTransferUserInterface
{
    public interface ICompanyModel
    {
        List<string> GetCompaniesCodesFromDB();
    }
}
