/*
 * Checks how WhereBuilder.ToSql turns a filter lambda over Punch into a WherePart. Members become
 * bracketed column names and captured values become @pN parameters. PlainSql gives the same clause
 * with the values written inline in quotes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonData.Queries;
using IRepository;
using Xunit;

namespace Tests.Repository
{
    /// <summary>
    /// The where clause that the repositories build from their filter lambdas.
    /// </summary>
    public class WhereBuilderTests
    {
        /// <summary>
        /// The property names of this class become the column names in the generated SQL.
        /// </summary>
        private class Punch
        {
            public string IdEmpleado { get; set; }
            public string IdTerminal { get; set; }
            public bool Virtual { get; set; }
            public int Tipo { get; set; }
            public DateTime? Fecha { get; set; }
        }

        [Fact]
        public void MembersBecomeColumnsAndValuesParametersThatPlainSqlQuotes()
        {
            string employee = "O'Neil";
            // && binds tighter than ||, so the OR wraps the AND. Parameters are numbered in the
            // order the values appear: @p0 is the employee, @p1 is the value !p.Virtual is
            // compared against, and @p2 is 2.
            WherePart where = WhereBuilder.ToSql<Punch>(p => p.IdEmpleado == employee && !p.Virtual || p.Tipo >= 2);

            Assert.Equal("(([IdEmpleado] = @p0 AND NOT ([Virtual] = @p1)) OR [Tipo] >= @p2)", where.Sql);
            Assert.Equal("O'Neil", where.Parameters["@p0"]);
            Assert.Equal(2, where.Parameters["@p2"]);
            // In plain SQL the embedded quote is doubled, and numbers are quoted too; only the
            // ends are checked because the text of @p1 is not fixed here.
            Assert.StartsWith("(([IdEmpleado] = 'O''Neil' AND NOT ([Virtual] = '", where.PlainSql());
            Assert.EndsWith("')) OR [Tipo] >= '2')", where.PlainSql());
        }

        [Fact]
        public void ContainsGivesInNullGivesIsNullAndAnEmptyListMatchesNothing()
        {
            var employees = new List<string> { "0001", "0002" };
            string manual = "MANUAL";
            Assert.Equal("(([IdEmpleado] IN ('0001', '0002') AND [IdTerminal] <> 'MANUAL') AND [Fecha] IS NOT NULL)",
                WhereBuilder.ToSql<Punch>(p => employees.Contains(p.IdEmpleado) && p.IdTerminal != manual && p.Fecha != null).PlainSql());

            // Contains over an empty array becomes "1 = 0", so no row matches and no empty IN list
            // is produced.
            Assert.Equal("1 = 0", WhereBuilder.ToSql<Punch>(p => new string[0].Contains(p.IdEmpleado)).Sql);
        }

        [Fact]
        public void AFilterWithNoSqlFormIsRefused()
        {
            // StartsWith has no SQL form here, so ToSql throws instead of dropping the condition.
            Assert.Throws<WhereBuilderException>(() => WhereBuilder.ToSql<Punch>(p => p.IdEmpleado.StartsWith("00")));
        }
    }
}
