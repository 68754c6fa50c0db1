using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace XLSExportDemo
{
	/// <summary>
	/// An XLS (BIFF) workbook of one sheet, filled cell by cell and saved to a stream. The
	/// workbook is written by the NuGet package NPOI.
	/// </summary>
	public class ExcelDocument
	{
		private readonly HSSFWorkbook m_workbook = new HSSFWorkbook();
		private readonly ISheet m_sheet;

		public ExcelDocument()
		{
			m_sheet = m_workbook.CreateSheet("Sheet1");
		}

		/// <summary>
		/// Numbers are written as numbers, any other value as its text (a null or DBNull as an
		/// empty one). Row and column count from 0.
		/// </summary>
		public void WriteCell(int row, int column, object value)
		{
			IRow sheetRow = m_sheet.GetRow(row) ?? m_sheet.CreateRow(row);
			ICell cell = sheetRow.GetCell(column) ?? sheetRow.CreateCell(column);
			if (value is byte || value is short || value is int || value is long || value is float || value is double || value is decimal)
			{
				cell.SetCellValue(Convert.ToDouble(value));
			}
			else
			{
				cell.SetCellValue(Convert.ToString(value));
			}
		}

		/// <summary>
		/// Writes the workbook to the stream, which stays open.
		/// </summary>
		public void Save(Stream stream)
		{
			m_workbook.Write(stream);
		}
	}
}
