// Stand-in for Stimulsoft's StiReport (Stimulsoft.Report). No report designer or renderer is rebuilt here:
// the report keeps its template, the data the code registers, its variables and the components the code
// names, and it "renders" as plain tables of the registered data, which it prints, shows or exports as text or HTML.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Design;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Engine;
using Stimulsoft.Report.Export;

namespace Stimulsoft.Report
{
    public class StiReport
    {
        private readonly Dictionary<string, object> m_variables = new Dictionary<string, object>();
        private readonly List<DataTable> m_rendered = new List<DataTable>();

        public StiReport()
        {
            Pages.Add(new StiPage { Name = "Page1" });
            Dictionary = new StiDictionary(this);
        }

        public StiEngineVersion EngineVersion { get; set; }

        public string[] ReferencedAssemblies { get; set; }

        public string ReportAlias { get; set; }

        public string ReportGuid { get; set; }

        public string ReportName { get; set; }

        /// <summary>The report template as text; the stand-in keeps it but does not read it.</summary>
        public string ReportSource { get; set; }

        public StiReportUnitType ReportUnit { get; set; }

        public StiReportLanguageType ScriptLanguage { get; set; }

        public object Tag { get; set; }

        public List<StiReportDataSource> ReportDataSources { get; } = new List<StiReportDataSource>();

        public StiPagesCollection Pages { get; } = new StiPagesCollection();

        public StiDictionary Dictionary { get; }

        /// <summary>The data registered by name (DataSet, DataTable or other objects), in the order given.</summary>
        internal List<KeyValuePair<string, object>> DataStore { get; } = new List<KeyValuePair<string, object>>();

        /// <summary>The stand-in compiles no script, so the compiled report is the report itself.</summary>
        public StiReport CompiledReport => this;

        internal bool IsRendered { get; private set; }

        /// <summary>The tables of the last render: one for each registered table.</summary>
        internal IList<DataTable> RenderedTables => m_rendered;

        /// <summary>A report variable, or else the component of that name.</summary>
        public object this[string name]
        {
            get => m_variables.TryGetValue(name, out object value) ? value : GetComponentByName(name);
            set => m_variables[name] = value;
        }

        public void Load(byte[] template)
        {
            ReportSource = template == null ? null : Encoding.UTF8.GetString(template);
        }

        public void RegData(string name, object data)
        {
            DataStore.RemoveAll(d => d.Key == name);
            DataStore.Add(new KeyValuePair<string, object>(name, data));
        }

        public void Compile()
        {
        }

        public void Render() => Render(true);

        public void Render(bool showProgress)
        {
            m_rendered.Clear();
            foreach (KeyValuePair<string, object> entry in DataStore)
            {
                if (entry.Value is DataSet set)
                    m_rendered.AddRange(set.Tables.Cast<DataTable>());
                else if (entry.Value is DataTable table)
                    m_rendered.Add(table);
            }
            IsRendered = true;
            RenderedChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raised after each render, so a viewer that shows this report refreshes.</summary>
        internal event EventHandler RenderedChanged;

        public void InvokeRefreshViewer() => RenderedChanged?.Invoke(this, EventArgs.Empty);

        public StiComponentsCollection GetComponents()
        {
            StiComponentsCollection all = new StiComponentsCollection();
            foreach (StiPage page in Pages)
                AddComponents(page, all);
            return all;
        }

        private static void AddComponents(StiContainer container, StiComponentsCollection all)
        {
            foreach (StiComponent component in container.Components)
            {
                all.Add(component);
                if (component is StiContainer inner)
                    AddComponents(inner, all);
            }
        }

        /// <summary>The component of that name; one the template would hold is made on the first page on first use.</summary>
        public StiComponent GetComponentByName(string name)
        {
            return GetComponents().Find(c => c.Name == name) ?? Pages[0].Components[name];
        }

        public void Print(bool showPrintDialog)
        {
            if (!IsRendered)
                Render(false);
            string[] lines = ToText().Replace("\r", string.Empty).Split('\n');
            int next = 0;
            using (PrintDocument document = new PrintDocument())
            using (Font font = new Font(FontFamily.GenericMonospace, 8f))
            {
                document.DocumentName = Title;
                document.PrintPage += (sender, e) =>
                {
                    float y = e.MarginBounds.Top;
                    while (next < lines.Length && y + font.Height <= e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(lines[next++], font, Brushes.Black, e.MarginBounds.Left, y);
                        y += font.Height;
                    }
                    e.HasMorePages = next < lines.Length;
                };
                if (showPrintDialog)
                {
                    using (System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog { Document = document })
                    {
                        if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                            return;
                    }
                }
                document.Print();
            }
        }

        public void ExportDocument(StiExportFormat format, string fileName)
        {
            using (FileStream stream = File.Create(fileName))
                ExportDocument(format, stream, null);
        }

        /// <summary>
        /// Writes the rendered tables: the text formats as tab-separated text, every other format
        /// (PDF, Word, Excel, RTF, image) as an HTML page, the plainest form the stand-in has.
        /// </summary>
        public void ExportDocument(StiExportFormat format, Stream stream, StiExportSettings settings)
        {
            if (!IsRendered)
                Render(false);
            bool text = format == StiExportFormat.Text || format == StiExportFormat.DataOnlyText || format == StiExportFormat.RtfTabbedText;
            byte[] bytes = Encoding.UTF8.GetBytes(text ? ToText() : ToHtml());
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        /// <summary>The "Title" variable if the code set one, else the report's name.</summary>
        internal string Title => m_variables.TryGetValue("Title", out object title) && title != null ? title.ToString() : ReportName;

        internal string ToText()
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(Title))
                sb.AppendLine(Title).AppendLine();
            foreach (DataTable table in m_rendered)
            {
                sb.AppendLine(string.Join("\t", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow row in table.Rows)
                    sb.AppendLine(string.Join("\t", row.ItemArray.Select(v => Convert.ToString(v))));
                sb.AppendLine();
            }
            return sb.ToString();
        }

        internal string ToHtml()
        {
            StringBuilder sb = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>")
                .Append(WebUtility.HtmlEncode(Title)).Append("</title></head><body>\n");
            if (!string.IsNullOrEmpty(Title))
                sb.Append("<h1>").Append(WebUtility.HtmlEncode(Title)).Append("</h1>\n");
            foreach (DataTable table in m_rendered)
            {
                sb.Append("<table border=\"1\">\n<tr>");
                foreach (DataColumn column in table.Columns)
                    sb.Append("<th>").Append(WebUtility.HtmlEncode(column.ColumnName)).Append("</th>");
                sb.Append("</tr>\n");
                foreach (DataRow row in table.Rows)
                {
                    sb.Append("<tr>");
                    foreach (object value in row.ItemArray)
                        sb.Append("<td>").Append(WebUtility.HtmlEncode(Convert.ToString(value))).Append("</td>");
                    sb.Append("</tr>\n");
                }
                sb.Append("</table>\n");
            }
            return sb.Append("</body></html>\n").ToString();
        }
    }
}
