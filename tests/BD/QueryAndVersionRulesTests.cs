/*
 * Checks two rules of the database layer that later jobs depend on. The first is how a table name,
 * columns and values become an INSERT or UPDATE statement for the current company. The second is
 * the version range in which a column exists.
 */
using BD;
using DB.Clases;
using Xunit;

namespace Tests.BD
{
    /// <summary>
    /// The rules the database layer's jobs rest on: how a row is turned into SQL, and at which
    /// versions of the database a column exists.
    /// </summary>
    [Collection("BD.IDB")]
    public class QueryAndVersionRulesTests
    {
        /// <summary>
        /// Sets the shared static company id first, because the "[c]" in the table name is replaced
        /// by it ("punches[c]" becomes "punches001").
        /// </summary>
        [Fact]
        public void InsertOrUpdateQueryEscapesValuesAndNamesTheCompanyTable()
        {
            IDB.CompanyId = "001";
            try
            {
                // A null condition gives an INSERT: the values are trimmed (" A1 " becomes 'A1')
                // and each single quote is doubled.
                Assert.Equal("INSERT INTO punches001 (code,note) VALUES ('A1', 'O''Brien')",
                    IDB.GetInsertOrUpdateQuery("punches[c]", new[] { "code", "note" }, new[] { " A1 ", "O'Brien" }, null));

                // A condition gives an UPDATE whose bracketed columns are set and whose condition
                // follows WHERE as written.
                Assert.Equal("UPDATE punches001 SET [note] = 'it''s' WHERE code='A1'",
                    IDB.GetInsertOrUpdateQuery("punches[c]", new[] { "note" }, new[] { "it's" }, "code='A1'"));

                // An empty condition still gives an UPDATE, but with no WHERE, so every row of the
                // table is set.
                Assert.Equal("UPDATE punches001 SET [note] = 'x'",
                    IDB.GetInsertOrUpdateQuery("punches[c]", new[] { "note" }, new[] { "x" }, string.Empty));
            }
            finally
            {
                // The company id is static and shared with every test of the "BD.IDB" collection,
                // so it is cleared even when an assertion fails.
                IDB.CompanyId = null;
            }
        }

        [Fact]
        public void ColumnExistsFromItsVersionUntilTheOneThatObsoletesIt()
        {
            // The column exists from CurrentVersion (inclusive) up to ObsoletedInVersion
            // (exclusive): 1.5 and 2.9 are inside, while 1.0 and 3.0 are outside.
            var column = new DBColumn { Name = "minutes", DataType = DbType.Int, CurrentVersion = 1.5, IsObsolete = true, ObsoletedInVersion = 3.0 };

            Assert.False(column.IsActiveAtVersion(1.0));
            Assert.True(column.IsActiveAtVersion(1.5));
            Assert.True(column.IsActiveAtVersion(2.9));
            Assert.False(column.IsActiveAtVersion(3.0));
        }
    }
}
