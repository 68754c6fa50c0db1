using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;
using XPTable.Models;

namespace DrasaNix
{
    /// <summary>
    /// Table of the product's forms: the XPTable grid, styled by the form templates, that can also
    /// write its visible columns and rows to an Excel workbook.
    /// </summary>
    public class LiteTable : Table
    {
        /// <summary>
        /// Asks where to save and writes the table there; cancelling the dialog writes nothing.
        /// </summary>
        public void ExportToExcel()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Excel (*.xls)|*.xls";
                dialog.DefaultExt = "xls";
                dialog.AddExtension = true;
                if (dialog.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    ExportToExcel(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Writes the visible columns' headers and every row's cell texts, in the table's order, as
        /// an Excel XML workbook (one worksheet, every value a string).
        /// </summary>
        public void ExportToExcel(string path)
        {
            StringBuilder xml = new StringBuilder();
            xml.AppendLine("<?xml version=\"1.0\"?>");
            xml.AppendLine("<?mso-application progid=\"Excel.Sheet\"?>");
            xml.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            xml.AppendLine("<Worksheet ss:Name=\"" + Escape(string.IsNullOrEmpty(this.Name) ? "Sheet1" : this.Name) + "\"><Table>");
            if (this.ColumnModel != null)
            {
                xml.Append("<Row>");
                foreach (Column column in this.ColumnModel.Columns)
                {
                    if (column.Visible) AppendCell(xml, column.Text);
                }
                xml.AppendLine("</Row>");
                if (this.TableModel != null)
                {
                    foreach (Row row in this.TableModel.Rows)
                    {
                        xml.Append("<Row>");
                        for (int i = 0; i < this.ColumnModel.Columns.Count; i++)
                        {
                            if (!this.ColumnModel.Columns[i].Visible) continue;
                            Cell cell = i < row.Cells.Count ? row.Cells[i] : null;
                            AppendCell(xml, cell == null ? null : (cell.Text ?? (cell.Data == null ? null : cell.Data.ToString())));
                        }
                        xml.AppendLine("</Row>");
                    }
                }
            }
            xml.AppendLine("</Table></Worksheet></Workbook>");
            File.WriteAllText(path, xml.ToString(), Encoding.UTF8);
        }

        private static void AppendCell(StringBuilder xml, string text)
        {
            xml.Append("<Cell><Data ss:Type=\"String\">").Append(Escape(text ?? string.Empty)).Append("</Data></Cell>");
        }

        private static string Escape(string text)
        {
            return SecurityElement.Escape(text);
        }
    }
}
