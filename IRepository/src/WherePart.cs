using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace IRepository
{
    /// <summary>
    /// A where clause built from a lambda: the SQL with a @pN placeholder for each value, and the
    /// values in placeholder order.
    /// </summary>
    public class WherePart
    {
        public WherePart(string sql, IEnumerable<object> values)
        {
            Sql = sql;
            Parameters = values.Select((value, index) => new KeyValuePair<string, object>("@p" + index, value))
                .ToDictionary(p => p.Key, p => p.Value);
        }

        public string Sql { get; }

        public IDictionary<string, object> Parameters { get; }

        /// <summary>
        /// The SQL with each placeholder replaced by its value, quoted and escaped as the lambda
        /// parser writes values, e.g. [Codigo] = '0001'.
        /// </summary>
        public string PlainSql()
        {
            return Regex.Replace(Sql, @"@p\d+", m => "'" + LambdaExpressionToSQL.GetAdaptedValueToDatabase(Parameters[m.Value]) + "'");
        }
    }
}
