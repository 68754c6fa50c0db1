// Stand-in for the old ExcelDataReader API's ExcelReaderFactory (namespace Excel): opens a workbook for reading.
using System.IO;

namespace Excel
{
    public static class ExcelReaderFactory
    {
        /// <summary>Opens an Office Open XML workbook (.xlsx); a stream that holds none gives a reader whose IsValid is false.</summary>
        public static IExcelDataReader CreateOpenXmlReader(Stream stream) => new OpenXmlReader(stream);
    }
}
