namespace XLSExportDemo
{
	/// <summary>
	/// Summary description for Alignment.
	/// </summary>
	public enum Alignment
	{
		General,
		Left,
		Centered,
		Right,
		Filled
	}
}
