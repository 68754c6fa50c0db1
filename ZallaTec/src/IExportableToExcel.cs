/*
 * Contract for any type that writes its contents to an Excel file path.
 */
namespace ZallaTec
{
	internal interface IExportableToExcel
	{
		void ExportToExcel(string path);
	}
}
