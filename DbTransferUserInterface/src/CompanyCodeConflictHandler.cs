/*
 * Finds which origin company codes already exist in the destination database and keeps a list of
 * code pairs, each mapping an origin code to the code it will get at the destination.
 * GetConflictedCompanies loads the destination codes and must run before SetConflictedCompany,
 * which checks a chosen target code against that loaded list and then replaces the matching pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBTransfer.Classes;

namespace DbTransferUserInterface
{
    class DestinationCompanyException : Exception
    {
        public DestinationCompanyException(string  msg):base(msg)
        {

        }
    }

    public class CompanyCodeConflictHandler
    {
        private ICompanyModel m_companyModel;

        /// <summary>
        /// This class only adds or replaces entries and keeps CodeFrom unique within the list.
        /// </summary>
        private List<ConflictedCompany> m_conflictedCompanies;

        public List<ConflictedCompany> ConflictedCompanies
        {
            get { return m_conflictedCompanies; }
        }

        private List<string> m_destinationCompanies;

        public CompanyCodeConflictHandler(ICompanyModel companyModel)
        {
            m_companyModel = companyModel;
            m_conflictedCompanies = new List<ConflictedCompany>();
        }

        internal List<ConflictedCompany> GetConflictedCompanies(IEnumerable<string> codesToCheck)
        {
            // The destination codes are reloaded on each call, and SetConflictedCompany relies on
            // this field having been loaded.
            m_destinationCompanies = m_companyModel.GetCompaniesCodesFromDB();
            foreach (string code in codesToCheck)
            {
                if (m_destinationCompanies.Contains(code) &&
                    !m_conflictedCompanies.Exists(x => x.CodeFrom == code))
                {
                    // A new conflict starts mapped to itself, e.g. origin code "01" becomes the
                    // pair ("01","01") until the user picks another target.
                    m_conflictedCompanies.Add(new ConflictedCompany(code, code));
                }
            }
            return m_conflictedCompanies;
        }

        internal void SetConflictedCompany(ConflictedCompany company)
        {
            // A target code that already exists at the destination is rejected, e.g. renaming "01"
            // to "02" throws when "02" is loaded; a pair still mapped to itself also throws,
            // because its own code is in the list.
            if (m_destinationCompanies.Contains(company.CodeTo))
            {
                throw new DestinationCompanyException(string.Format(Language.ErrorTexts.DestinationCompanyExists,company.CodeFrom,company.CodeTo));
            }

            // Only pairs whose origin code is already listed are replaced; any other pair is
            // ignored without error.
            if (m_conflictedCompanies.Exists(x => x.CodeFrom == company.CodeFrom))
            {
                m_conflictedCompanies.RemoveAll(x => x.CodeFrom == company.CodeFrom);
                m_conflictedCompanies.Add(company);
            }
        }
    }
}
