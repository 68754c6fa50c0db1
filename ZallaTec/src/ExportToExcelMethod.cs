/*
 * Delegate that exports content to the Excel file at path.
 */
namespace ZallaTec
{
	public delegate void ExportToExcelMethod(string path);
}
