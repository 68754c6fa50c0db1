/*
 * Delegate that stores a ReportColumnView at the given index.
 */
using TelneBex.Reports;

namespace ZallaTec
{
	public delegate void SetColumnToView(int index, ReportColumnView reportColumn);
}
