namespace XLSExportDemo
{
	/// <summary>
	/// Colour of a font, as an index into the palette of an XLS (BIFF) workbook; Automatic lets the
	/// reader choose, as a font record with no colour set does.
	/// </summary>
	public enum ExcelColor : short
	{
		Automatic = 0x7FFF
	}
}
