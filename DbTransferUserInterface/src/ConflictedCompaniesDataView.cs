/*
 * Carries the conflicted code pairs, together with the destination codes that may not be chosen as
 * targets, to the conflict-resolution page.
 */
using System.Collections.Generic;
using DBTransfer.Classes;

namespace DbTransferUserInterface
{
    public class ConflictedCompaniesDataView
    {
        public IEnumerable<ConflictedCompany> ConflictedCompanies
        {
            get;
            set;
        }

        public IEnumerable<string> ForbiddenCompanyCodes
        {
            get;
            set;
        }
    }
}
