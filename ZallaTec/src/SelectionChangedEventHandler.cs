/*
 * Handler that receives employee id, year and month as strings when the selection changes.
 */
namespace ZallaTec
{
	public delegate void SelectionChangedEventHandler(string szEmpId, string szYear, string szMonth);
}
