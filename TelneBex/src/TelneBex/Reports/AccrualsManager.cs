/*
 * Accumulates time and occurrence totals per accrual id. AddTotal scans the list for a balance
 * with a matching AccrualId and adds to it, or appends a new balance, so each id appears once, in
 * the order it was first seen.
 */
using TelneBex.Punches;
using System.Collections.Generic;

namespace TelneBex.Reports
{
    public class AccrualsManager
    {
        private List<AccrualsBalance> m_balances;


        /// <summary>
        /// Constructor.
        /// </summary>
        public AccrualsManager()
        {
            m_balances = new List<AccrualsBalance>();
        }

        public void AddTotal(string szAccrualId, int nTotalTime, int nOccurrences)
        {
            int nIndex = 0;
            while(( nIndex < m_balances.Count)&&(m_balances[nIndex].AccrualId != szAccrualId))
                nIndex++;

            if (nIndex < m_balances.Count)
            {
                m_balances[nIndex].Time += nTotalTime;
                m_balances[nIndex].Occurrences += nOccurrences;
            }
            else
            {
                AccrualsBalance oB=new AccrualsBalance();
                oB.Time = nTotalTime;
                oB.Occurrences = nOccurrences;
                oB.AccrualId = szAccrualId;
                m_balances.Add(oB);
            }

        }


        public List<AccrualsBalance> AccrualsBalances
        {
            // Returns the live list, not a copy, so changes callers make to it change the
            // manager's totals.
            get { return m_balances; }
        }


    }
}
