/*
 * Sums time and occurrence totals per accrual id into a list of balances, merging repeated ids
 * into one entry and handing out that list itself.
 */
using System.Collections.Generic;
using TelneBex.Punches;

namespace ZallaTec
{
    public class AccrualsManager
    {
        private List<AccrualsBalance> m_balances;

        public AccrualsManager()
        {
            m_balances = new List<AccrualsBalance>();
        }

        /// <summary>
        /// A linear search compares ids with ordinal, case-sensitive string equality. A match adds
        /// both values to the entry it finds, so adding 30 and then 45 minutes for one id leaves
        /// Time at 75. No match appends a new balance, so the list keeps the order in which each id
        /// first appeared.
        /// </summary>
        public void AddTotal(string szAccrualId, int nTotalTime, int nOccurrences)
        {
            for (int i = 0; i < m_balances.Count; i++)
            {
                if (m_balances[i].AccrualId == szAccrualId)
                {
                    m_balances[i].Time += nTotalTime;
                    m_balances[i].Occurrences += nOccurrences;
                    return;
                }
            }

            //a new one
            AccrualsBalance balance = new AccrualsBalance();
            balance.Time = nTotalTime;
            balance.Occurrences = nOccurrences;
            balance.AccrualId = szAccrualId;
            m_balances.Add(balance);

        }
        /// <summary>
        /// Returns the field's own list rather than a copy, so changes a caller makes are seen by
        /// later AddTotal merges.
        /// </summary>
        public List<AccrualsBalance> AccrualsBalances
        {
            get { return m_balances; }
        }
    }
}
