/*
 * Sets up an enterprise database manager for the small-business software type and gives its
 * day-type table the standard variant through the OverrideSpecific hook.
 */
using BD;
using Shared.Common;
using System;
using TelneBex.Database;

namespace Database.SmallBusiness
{
    public sealed class SmallBusinessDbManager : EnterpriseDbManager
    {
        public SmallBusinessDbManager(bool existsDatabase = true, double? version = null)
            : base(SoftwareType.SmallBusiness, existsDatabase, version)
        {
        }

        public SmallBusinessDbManager(string departmentLabel, string centerLabel)
        : this()
        {
            m_departmentLabel = departmentLabel;
            m_centerLabel = centerLabel;
        }

        protected override void OverrideSpecific()
        {
            this.Replace<Enterprise.Company.DayTypeTable, Company.StandardDayTypeTable>(m_softwareType);
        }
    }
}
