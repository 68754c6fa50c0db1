/*
 * Checks that every CommandField member is stored under a column of its own, that reading that
 * column back returns the same member, and that an unknown column name is rejected with a
 * RepositoryException whose message names it.
 */
using System;
using System.Linq;
using CommonData.EnterpriseRepository;
using EnterpriseRepository.Classes;
using IRepository.Exceptions;
using Xunit;

namespace Tests.EnterpriseRepository
{
    /// <summary>
    /// The columns that the terminals' command fields are stored under, and back.
    /// </summary>
    public class CommandDatabaseFieldManagerTests
    {
        [Fact]
        public void EachCommandFieldHasItsOwnColumnAndComesBackFromIt()
        {
            var fields = Enum.GetValues(typeof(CommandField)).Cast<CommandField>().ToList();
            var columns = fields.Select(CommandDatabaseFieldManager.GetDatabaseFieldFromCommandField).ToList();

            // Equal counts mean no two members share a column, because a duplicate would shrink
            // the distinct count.
            Assert.Equal(fields.Count, columns.Distinct().Count());
            Assert.Equal(CommandFieldConstants.FingerprintId, CommandDatabaseFieldManager.GetDatabaseFieldFromCommandField(CommandField.FingerId));
            // Comparing the whole list in enum order shows the reverse lookup undoes the forward
            // one for every member.
            Assert.Equal(fields, columns.Select(CommandDatabaseFieldManager.GetCommandFieldFromDatabaseField));
        }

        [Fact]
        public void AnUnknownColumnIsARepositoryErrorNamingIt()
        {
            var error = Assert.Throws<RepositoryException>(() => CommandDatabaseFieldManager.GetCommandFieldFromDatabaseField("Employee_Id"));
            Assert.Contains("Employee_Id", error.Message);
        }
    }
}
