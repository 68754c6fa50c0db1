/*
 * Delegate that returns the ReportColumnView at a given index.
 */
using TelneBex.Reports;

namespace ZallaTec
{
	public delegate ReportColumnView GetColumnToView(int index);
}
