/*
 * Checks which database manager DbManagerSelector returns for each software type and which tables
 * that manager carries.
 */
using System.Linq;
using BD;
using TelneBex.Database;
using Xunit;
using SoftwareType = Shared.Common.SoftwareType;

namespace Tests.TelneBex
{
    /// <summary>
    /// The manager ZallaTec.Program's start asks DbManagerSelector for (GetDbManager(Template.SoftwareType,
    /// existsDatabase, version)), which then creates or upgrades the database.
    /// </summary>
    [Collection("BD.IDB")]
    public class DbManagerSelectorTests
    {
        [Fact]
        public void SmallBusinessGetsItsOwnManagerWithItsDayTypes()
        {
            // The arguments false and 1.808 are the exists flag and the client version; the
            // version is expected back unchanged.
            var manager = new DbManagerSelector().GetDbManager(SoftwareType.SmallBusiness, false, 1.808);

            Assert.IsType<Database.SmallBusiness.SmallBusinessDbManager>(manager);
            Assert.Equal(SoftwareType.SmallBusiness, manager.Software);
            Assert.Equal(1.808, manager.ClientVersion);
            Assert.Contains(manager.Tables, table => table is Database.SmallBusiness.Company.StandardDayTypeTable);
            // The exact type is compared rather than using is, so a subclass of the enterprise
            // DayTypeTable does not fail this check.
            Assert.DoesNotContain(manager.Tables, table => table.GetType() == typeof(Database.Enterprise.Company.DayTypeTable));
        }

        [Theory]
        [InlineData(SoftwareType.Enterprise)]
        [InlineData(SoftwareType.Lite)]
        public void OtherEditionsGetTheEnterpriseManager(SoftwareType softwareType)
        {
            var manager = new DbManagerSelector().GetDbManager(softwareType);

            Assert.IsType<EnterpriseDbManager>(manager);
            Assert.Equal(softwareType, manager.Software);
            // Called without a version, the manager reports null.
            Assert.Null(manager.ClientVersion);
            Assert.Contains(manager.Tables, table => table.GetType() == typeof(Database.Enterprise.Company.DayTypeTable));
            Assert.NotNull(manager.GetCompanyTable());
        }
    }
}
