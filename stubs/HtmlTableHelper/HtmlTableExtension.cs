// Stand-in for the HtmlTableHelper library's extension methods (namespace HtmlTableHelper): starts an HTML table of a list.
using System.Collections.Generic;

namespace HtmlTableHelper
{
    public static class HtmlTableExtension
    {
        public static HtmlTableBuilder<T> CreateBuilder<T>(this IEnumerable<T> rows) => new HtmlTableBuilder<T>(rows);
    }
}
