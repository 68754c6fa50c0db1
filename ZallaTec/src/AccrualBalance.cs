/*
 * Accrual allowance of one employee for one period: time, occurrence count, accrual id and
 * formula.
 */
using Utils;

namespace ZallaTec
{
    public struct AccrualBalance
    {
        public string EmployeeId;
        public Period Period;
        public int AllowedTime;
        public int AllowedOccurences;
        public string AccrualId;
        public string Formula;
    }
}
