// Stand-in for the HtmlTableHelper library's table builder (namespace HtmlTableHelper): writes a list of objects as an
// HTML table, one row an object and one column a public property, with an optional caption and table attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;

namespace HtmlTableHelper
{
    public class HtmlTableBuilder<T>
    {
        private readonly IEnumerable<T> m_rows;
        private string m_caption;

        public HtmlTableBuilder(IEnumerable<T> rows)
        {
            m_rows = rows;
        }

        public HtmlTableBuilder<T> SetCaption(string caption)
        {
            m_caption = caption;
            return this;
        }

        /// <summary>The table; each public property of tableAttributes (e.g. new { @class = "x" }) becomes an attribute of the table tag.</summary>
        public string ToHtmlTable(object tableAttributes = null)
        {
            PropertyInfo[] columns = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0).ToArray();
            StringBuilder sb = new StringBuilder("<table");
            if (tableAttributes != null)
            {
                foreach (PropertyInfo attribute in tableAttributes.GetType().GetProperties())
                {
                    object value = attribute.GetValue(tableAttributes);
                    if (value != null)
                        sb.Append(' ').Append(attribute.Name).Append("=\"").Append(WebUtility.HtmlEncode(value.ToString())).Append('"');
                }
            }
            sb.Append('>');
            if (m_caption != null)
                sb.Append("<caption>").Append(Encode(m_caption)).Append("</caption>");
            sb.Append("<thead><tr>");
            foreach (PropertyInfo column in columns)
                sb.Append("<th>").Append(Encode(column.Name)).Append("</th>");
            sb.Append("</tr></thead><tbody>");
            foreach (T row in m_rows)
            {
                sb.Append("<tr>");
                foreach (PropertyInfo column in columns)
                    sb.Append("<td>").Append(Encode(Convert.ToString(column.GetValue(row)))).Append("</td>");
                sb.Append("</tr>");
            }
            return sb.Append("</tbody></table>").ToString();
        }

        /// <summary>HTML-encodes a text and keeps its line breaks as &lt;br /&gt;.</summary>
        private static string Encode(string text)
        {
            return WebUtility.HtmlEncode(text ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "<br />");
        }
    }
}
