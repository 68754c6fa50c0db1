// Stand-in for the old ExcelDataReader API's IExcelDataReader (namespace Excel): reads a workbook's first sheet row by row.
using System;

namespace Excel
{
    public interface IExcelDataReader : IDisposable
    {
        /// <summary>False when the stream held no workbook that could be read.</summary>
        bool IsValid { get; }

        bool Read();

        string GetString(int column);

        DateTime GetDateTime(int column);

        void Close();
    }
}
