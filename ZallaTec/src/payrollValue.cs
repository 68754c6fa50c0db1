/*
 * Payroll value of one employee: the column type and the value as text.
 */
using System;
using TelneBex.Reports;

namespace ZallaTec
{
	public struct payrollValue
	{
		public string EmployeeId;
		public ReportColumnType Type;
		public string Value;
	}
}
