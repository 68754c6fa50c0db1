/*
 * Delegate that applies a new Stimulsoft page orientation.
 */
using Stimulsoft.Report.Components;

namespace ZallaTec
{
	public delegate void SetPageOrientation(StiPageOrientation newOrientation);
}
