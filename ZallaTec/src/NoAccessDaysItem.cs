/*
 * Holds a date range as two DateTime values; their order is not checked.
 */
using System;

namespace ZallaTec
{
    public struct NoAccessDaysItem
    {
        public DateTime DateFrom;
        public DateTime DateTo;
        public NoAccessDaysItem(DateTime from, DateTime to)
        {
            this.DateFrom = from;
            this.DateTo = to;
        }
    };
}
