/*
 * Builds SQL text from company and group configuration collections: filter clauses, field lists
 * and whole SELECT statements. Each public GetFilterQuery picks the leading keyword from the
 * operation and passes it to a private builder. The builder chains each entry's parsed condition,
 * checks or pads the parentheses, and puts a Codigo condition for the company in front. The
 * GetSelectQuery methods combine the field list, that filter and an ORDER BY clause.
 */
using CommonData.Constants;
using Shared.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonData.Class
{
    public static class ConfigurationExtensions
    {
        public static string GetFilterQuery(this CompanyConfiguration config, Operation operation, string company = null)
        {
            // Delete gets no keyword, so its result holds only the conditions; every other
            // operation gets WHERE.
            string whereWord = operation == Operation.Delete ? null : "WHERE";
            return config.GetFilterQuery(whereWord, company);
        }

        private static string GetFilterQuery(this CompanyConfiguration companyConfig, string whereWord, string company, params string[] dbColumns)
        {
            // The keyword gains a leading space so it can follow the table name directly.
            whereWord = !string.IsNullOrEmpty(whereWord) ? $" {whereWord}" : string.Empty;
            // The public overload passes no columns, so here only a null company falls back to
            // CompanyId; an empty company stays empty and adds no Codigo condition. With columns
            // given, CompanyId is also used when none of them is Codigo (in any case) or the
            // company is empty.
            company = !(company == null || dbColumns != null && dbColumns.Any() && (!dbColumns.Any(c => string.Equals(c, "Codigo", StringComparison.InvariantCultureIgnoreCase)) || string.IsNullOrEmpty(company))) ? company : companyConfig?.CompanyId;

            string filter = null;
            char? parentheses = null;
            if (companyConfig != null)
            {
                // When no entry is a database column, entries after the first are joined with OR;
                // if any entry is one, they are joined with AND.
                var isWhitoutDbColumns = !companyConfig.GetDbColumnsConfigs().Any();
                for (var i = 0; i < companyConfig.Count; i++)
                {
                    var config = companyConfig.ElementAt(i);
                    string logicalWord;
                    if (i == 0)
                    {
                        logicalWord = "AND";
                        if (i + 1 < companyConfig.Count)
                        {
                            parentheses = '(';
                        }
                    }
                    else
                    {
                        logicalWord = isWhitoutDbColumns ? "OR" : "AND";
                        parentheses = null;
                    }
                    var fieldName = config.GetFilterField();
                    var fieldValue = config.GetFilterValue();
                    var parsedFilter = config.ParseFilter(fieldName, fieldValue, true);
                    // The first non-empty condition starts the filter, and each later non-empty
                    // one is appended with the joining word; entries A and B with no database
                    // columns give "A OR B".
                    filter = !string.IsNullOrEmpty(filter) ? string.IsNullOrEmpty(parsedFilter) ? $"{filter}" : $"{filter} {logicalWord} {parentheses}{parsedFilter}" : parsedFilter;
                }
            }
            // Unequal counts of '(' and ')' in the filter abort with an InvalidOperationException
            // that reports both counts.
            var countOpen = filter?.Count(c => c == '(') ?? 0;
            var countClose = filter?.Count(c => c == ')') ?? 0;
            if (countOpen != countClose)
            {
                throw new InvalidOperationException($"Open parentheses: {countOpen}{Environment.NewLine}" +
                    $"Close parentheses: {countClose}");
            }

            var count = filter?.Count(c => c == '(' || c == ')') ?? 0;
            filter = count == 0 || count % 2 == 0 ? filter : $"{filter}{')'}";

            // Single quotes in the company are doubled, so a'b becomes 'a''b' inside the literal.
            var companyFilter = !string.IsNullOrEmpty(company) ? $"{whereWord} Codigo = '{company.Replace("'", "''")}'" : string.Empty;
            // Company and filter give " WHERE Codigo = 'X' AND (A OR B)", the company alone gives
            // " WHERE Codigo = 'X'", the filter alone gives " WHERE A OR B", and neither gives an
            // empty string; for Delete the WHERE is absent.
            filter = !string.IsNullOrEmpty(companyFilter) ? !string.IsNullOrEmpty(filter) ? $"{companyFilter} AND ({filter})" : $"{companyFilter}" : string.IsNullOrEmpty(filter) ? string.Empty : $"{whereWord} {filter}";
            return filter;
        }

        public static string GetSelectFields(this CompanyConfiguration companyConfig, params string[] dbFields)
        {
            // The field list is returned only when some entry has a non-null Valor; otherwise the
            // result is null, which GetSelectQuery turns into *.
            var haveConfig = companyConfig.Any(c => c.Valor != null);
            var fieldArray = companyConfig.GetFields(dbFields);
            return !haveConfig ? null : string.Join(",", fieldArray);
        }

        public static string GetSelectQuery(this CompanyConfiguration companyConfig, string tableName,
            string companyId, string[] dbFields, bool ordered = false)
        {
            // A null configuration also selects every column.
            var fields = companyConfig?.GetSelectFields(dbFields) ?? "*";
            // An empty relation suppresses the Codigo condition. It is empty when companyId is
            // null or the table name ends with it, as with table T01 and company 01.
            var relation = companyId == null || tableName.EndsWith(companyId) ? string.Empty : companyId;
            var filter = companyConfig.GetFilterQuery(Operation.Select, relation) ?? string.Empty;
            var orderBy = string.Empty;
            // A configured company field takes precedence over ordered; ordered alone sorts by
            // Codigo, and with neither there is no ORDER BY.
            if (!string.IsNullOrEmpty(companyConfig?.CompanyField))
            {
                orderBy = $" ORDER BY {companyConfig.CompanyField}";
            }
            else if (ordered)
            {
                orderBy = " ORDER BY Codigo";
            }
            return $"SELECT {fields} FROM {tableName} {filter}{orderBy}";
        }

        #region CompanyGroupConfiguration

        public static string GetFilterQuery(this CompanyGroupConfiguration config, Operation operation, string company = null)
        {
            string whereWord = operation == Operation.Delete ? null : "WHERE";
            return config.GetFilterQuery(whereWord, company);
        }

        private static string GetFilterQuery(this CompanyGroupConfiguration companyConfig, string whereWord, string company)
        {
            whereWord = !string.IsNullOrEmpty(whereWord) ? $" {whereWord}" : string.Empty;
            // Unlike the company version, an empty company falls back to CompanyId just as a null
            // one does.
            company = string.IsNullOrEmpty(company) ? companyConfig?.CompanyId : company;
            string filter = null;
            char? parentheses = null;
            if (companyConfig != null)
            {
                for (var i = 0; i < companyConfig.Count; i++)
                {
                    var config = companyConfig.ElementAt(i);
                    string logicalWord;
                    if (i == 0)
                    {
                        logicalWord = "AND";
                        if (i + 1 < companyConfig.Count)
                        {
                            parentheses = '(';
                        }
                    }
                    else
                    {
                        // Entries after the first are always chained with OR, whatever the DB
                        // column flags.
                        logicalWord = "OR";
                        parentheses = null;
                    }

                    // An entry's own Grupo, Nombre and Valor conditions must all hold, so they are
                    // joined with AND.
                    var group = config.ParseFilter(nameof(config.Grupo), config.Grupo, false);
                    var name = config.ParseFilter(nameof(config.Nombre), config.Nombre, true);
                    var value = config.ParseFilter(nameof(config.Valor), config.Valor, true);
                    var parsedFilter = string.Join(" AND ", new[] { group, name, value }.Where(c => !string.IsNullOrEmpty(c)));
                    filter = !string.IsNullOrEmpty(filter) ? string.IsNullOrEmpty(parsedFilter) ? $"{filter}" : $"{filter} {logicalWord} {parentheses}{parsedFilter}" : parsedFilter;
                }
            }
            // If the total count of '(' and ')' is odd, one ')' is appended; this version makes no
            // count check.
            var count = filter?.Count(c => c == '(' || c == ')') ?? 0;
            filter = count == 0 || count % 2 == 0 ? filter : $"{filter}{')'}";
            // No spaces around "=" here, unlike the company version; the group filter is wrapped in
            // brackets after the company condition.
            var companyFilter = !string.IsNullOrEmpty(company) ? $"{whereWord} Codigo='{company.Replace("'", "''")}'" : string.Empty;
            filter = !string.IsNullOrEmpty(companyFilter) ?
                !string.IsNullOrEmpty(filter) ? $"{companyFilter} AND ({filter})" :
                $"{companyFilter}" : string.IsNullOrEmpty(filter) ? string.Empty : $"{whereWord} {filter}";
            return filter;
        }

        public static string GetSelectFields(this CompanyGroupConfiguration companyConfig)
        {
            var fields = new List<string> { "Codigo" };
            // Grupo is selected when any entry has a non-null Grupo, and Nombre and Valor when any
            // entry has a non-null Valor; Codigo always comes first.
            var hasGrupoField = companyConfig.Any(c => c.Grupo != null || c.Grupo?.ToString() == string.Empty);
            var hasValues = companyConfig.Any(c => c.Valor != null);
            if (hasGrupoField)
            {
                fields.Add(nameof(GroupConfiguration.Grupo));
            }
            if (hasValues)
            {
                fields.Add(nameof(GroupConfiguration.Nombre));
                fields.Add(nameof(GroupConfiguration.Valor));
            }
            return !fields.Any() ? null : string.Join(",", fields);
        }

        public static string GetSelectQuery(this CompanyGroupConfiguration companyConfig, string tableName, string companyId)
        {
            // Always selects every column, sorted by Codigo; a null or empty companyId falls back
            // to the configuration's CompanyId.
            var filter = companyConfig.GetFilterQuery(Operation.Select, companyId) ?? string.Empty;
            return $"SELECT * FROM {tableName} {filter} ORDER BY Codigo";
        }

        #endregion
    }
}
