// Stand-in for the old ExcelDataReader API's reader of .xlsx workbooks (namespace Excel): hands the reading on
// to the served ExcelDataReader package.
using System;
using System.Globalization;
using System.IO;

namespace Excel
{
    internal class OpenXmlReader : IExcelDataReader
    {
        private readonly ExcelDataReader.IExcelDataReader m_reader;
        private readonly Stream m_stream;

        public OpenXmlReader(Stream stream)
        {
            m_stream = stream;
            try
            {
                m_reader = ExcelDataReader.ExcelReaderFactory.CreateOpenXmlReader(stream);
            }
            catch (Exception)
            {
                m_reader = null;
            }
        }

        public bool IsValid => m_reader != null;

        public bool Read() => m_reader != null && m_reader.Read();

        /// <summary>The cell's text, whatever its type (a number 17 gives "17"); null for an empty cell.</summary>
        public string GetString(int column)
        {
            object value = m_reader.GetValue(column);
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>A date cell as it is; a number as an Excel serial date; a text parsed as a date.</summary>
        public DateTime GetDateTime(int column)
        {
            object value = m_reader.GetValue(column);
            if (value is double serial)
                return DateTime.FromOADate(serial);
            return Convert.ToDateTime(value, CultureInfo.CurrentCulture);
        }

        public void Close()
        {
            m_reader?.Close();
            m_stream.Close();
        }

        public void Dispose() => Close();
    }
}
