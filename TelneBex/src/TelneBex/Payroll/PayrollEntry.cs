/*
 * Stores one payroll row: its date, item id, total time, the week, month and year, and a price per
 * hour. As a class, it is shared by reference wherever it is passed. Nothing here derives any
 * field from another.
 */
using System;

namespace TelneBex.Payroll
{
    public class PayrollEntry
    {
        private DateTime m_date;
        private string m_itemId;
        private int m_totalTime;
        private int m_week;
        private int m_month;
        private int m_year;
        private double m_prize;

        public DateTime Date
        {
            get { return m_date; }
            set { m_date = value; }
        }

        public string ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        public int TotalTime
        {
            get { return m_totalTime; }
            set { m_totalTime = value; }
        }

        /// <summary>
        /// Week, Month and Year are stored apart from Date, and nothing here checks that they match
        /// it.
        /// </summary>
        public int Week
        {
            get { return m_week; }
            set { m_week = value; }
        }

        public int Month
        {
            get { return m_month; }
            set { m_month = value; }
        }

        public int Year
        {
            get { return m_year; }
            set { m_year = value; }
        }

        /// <summary>
        /// The price per hour the row was stored with: its amount over its time in hours, 0 for a
        /// row stored without time.
        /// </summary>
        public double Prize
        {
            // This returns the value exactly as it was set, and nothing here computes it from
            // TotalTime.
            get { return m_prize; }
            set { m_prize = value; }
        }
    }
}
