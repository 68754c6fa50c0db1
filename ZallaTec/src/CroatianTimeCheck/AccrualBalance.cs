/*
 * Accrual allowance per employee and period, like ZallaTec's but without Formula.
 */
using Utils;

namespace CroatianTimeCheck
{
    public struct AccrualBalance
    {
		public string EmployeeId;
		public Period Period;
        public int AllowedTime;
        public int AllowedOccurences;
		public string AccrualId;
    }
}
