/*
 * Keeps the ordered list of origin company codes the user chose for transfer, rejecting blank
 * codes and ignoring duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace DbTransferUserInterface
{
    public class OriginCompanySelector
    {
        private List<string> m_selectedCompanies;

        public OriginCompanySelector()
        {
            m_selectedCompanies = new List<string>();
        }

        /// <summary>
        /// Returns the backing list itself, so holders of the returned value see later changes
        /// unless they copy it.
        /// </summary>
        public IEnumerable<string> SelectedCompanies 
        {
            get { return m_selectedCompanies; }
        }

        public void ResetSelection()
        {
            m_selectedCompanies.Clear();
        }

        public bool IsCompanySelected(string companyId)
        {
            return m_selectedCompanies.Contains(companyId);
        }

        public void AddCompanyToSelection(string companyId)
        {
            // Null, empty or whitespace-only codes throw before the list is changed.
            if (string.IsNullOrWhiteSpace(companyId))
            {
                throw new ArgumentException(Language.ErrorTexts.EmptyCompanyIdArgument);
            }

            // Adding "01" twice keeps one entry, and the order follows each code's first addition.
            if (!m_selectedCompanies.Contains(companyId))
            {
                m_selectedCompanies.Add(companyId);
            }
        }
    }
}
