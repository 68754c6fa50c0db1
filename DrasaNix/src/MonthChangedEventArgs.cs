/*
 * Event data that carries a month and a year. Both are fixed at construction and read-only
 * afterward, and the parameterless form sets both to 0.
 */
using System;

namespace DrasaNix
{
    public class MonthChangedEventArgs : EventArgs
    {
        private int m_month;
        private int m_year;
        public MonthChangedEventArgs()
        : this(0, 0)
        { 
        }
        public MonthChangedEventArgs(int month, int year)
        {
            m_month = month;
			m_year = year;
        }
        public int Month
        {
            get
            {
                return m_month;
            }
        }

        public int Year
        {
            get
            {
                return m_year;
            }
        }
    }
}
