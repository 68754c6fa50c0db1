/*
 * Delegate that redraws a report and returns a double.
 */
namespace ZallaTec
{
	public delegate double RedrawReport();
}
