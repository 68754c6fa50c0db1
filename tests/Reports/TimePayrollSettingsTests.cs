/*
 * Builds a throwaway company database on the local MariaDB server, opens the time and payroll
 * settings form, and checks what its save writes. The constructor first connects to the server's
 * own database so it can create the test database, then reconnects to it. It creates the system
 * tables and every schema the tables need, then saves the company row and creates the company's
 * tables in one transaction. Last, it points the template at the company and signs in user "1" as
 * root. The test saves the form's current report and reads it back through a separate
 * ReportManager. Dispose drops the company's tables and then the database.
 */
using System;
using System.Linq;
using BD;
using CommonData.Class;
using TelneBex.Database;
using TelneBex.Reports;
using Xunit;
using SoftwareType = Shared.Common.SoftwareType;

namespace Tests.Reports
{
    /// <summary>
    /// The time and payroll report settings form as the reports menu opens it, on a company of its
    /// own on this machine's MariaDB, signed in as the administrator.
    /// </summary>
    [Collection("BD.IDB")]
    public class TimePayrollSettingsTests : IDisposable
    {
        /// <summary>
        /// The company code is the first three hex characters of a new GUID, so each instance gets
        /// its own table suffix, which Dispose appends to every table name it drops.
        /// </summary>
        private readonly string m_company = Guid.NewGuid().ToString("N").Substring(0, 3);
        private readonly string m_database = "reporttest_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly DbManagerBase m_manager;

        public TimePayrollSettingsTests()
        {
            DrasaNix.Template.SoftwareType = SoftwareType.Enterprise;
            CommonData.ConditionalBehaviours.Software = SoftwareType.Enterprise;
            IDB.CurrentServer = ServerType.MySql;
            // The test database does not exist yet, so the CREATE must run on the server's "mysql"
            // database before the connection is moved to the new one.
            Connect("mysql");
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            Connect(m_database);

            m_manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, null);
            Assert.True(m_manager.CreateSystemTables(), IDB.Err.Description);
            // Schemas are gathered from every table, nulls are dropped and duplicates removed, so
            // each CREATE SCHEMA runs once; IF NOT EXISTS keeps a schema that is already there
            // from failing the assert.
            foreach (var schema in m_manager.Tables.SelectMany(table => table.GetTableSchemas(m_manager.Software)).Where(schema => schema != null).Distinct())
                Assert.True(IDB.NonQuery("CREATE SCHEMA IF NOT EXISTS " + schema), IDB.Err.Description);
            var configuration = CompanyConfiguration.Create(m_manager.GetCompanyTable().CompanyField, m_company,
                BaseConfiguration.Create("Descripcion", "Test company"),
                BaseConfiguration.Create("UltimaVersion", m_manager.CurrentVersionString));
            // The company configuration and the company tables are written in one transaction that
            // is committed only after both succeed; if an assert throws first, the transaction is
            // disposed without a commit.
            using (IDB transaction = IDB.Create())
            {
                Assert.True(m_manager.SaveCompanyConfiguration(configuration, transaction), IDB.Err.Description);
                Assert.True(m_manager.CreateTables(m_company, transaction), IDB.Err.Description);
                Assert.True(transaction.CommitTransaction(), IDB.Err.Description);
            }
            // These are set after the tables exist because the form reads the company, user and
            // privileges when it opens; SetActivePrivileges must report success or the test stops
            // here.
            DrasaNix.Template.companyId = m_company;
            global::ZallaTec.UserInfo.Id = "1";
            global::ZallaTec.UserInfo.Root = true;
            Assert.True(global::ZallaTec.Privileges.SetActivePrivileges());
        }

        /// <summary>
        /// The form opens on the events and payroll screen; a setup saved from it is stored under
        /// that type with the settings the report generator reads (daily breakdown, no punches,
        /// every day shown) and with every view column on.
        /// </summary>
        [Fact]
        public void EventsAndPayrollSetupIsSavedWithTheSettingsTheGeneratorReads()
        {
            var form = global::ZallaTec.frmTimePayrollSettings.GetInstance();
            // Close sits in finally so the form's single instance is closed even when an assert
            // fails.
            try
            {
                form.Show();
                var screen = Assert.IsType<global::ZallaTec.TimePayrollReport>(form.CurrentReport);
                Assert.Equal(global::ZallaTec.Breakdown.Daily, screen.Breakdown);
                Assert.True(form.CurrentReport.Save(), IDB.Err.Description);

                // The saved setup is read back independently, listing reports of the form's report
                // type for user "1"; exactly one must exist.
                var manager = new ReportManager(m_company, SoftwareType.Enterprise);
                var saved = manager.LoadReports(form.CurrentReport.ReportTypeId, "1");
                Assert.Single(saved);
                var report = manager.LoadReport(saved[0].ReportId);
                Assert.IsType<TimePayrollReportGenerator>(report);
                // The form's daily breakdown must be stored under "Desglose" as the integer value
                // of Breakdown.Daily written as text.
                Assert.Equal(((int)Breakdown.Daily).ToString(), report.Settings.GetSetting("Desglose").Value);
                Assert.Equal("None", report.Settings.GetSetting("VerFichajes").Value);
                Assert.Equal(string.Empty, report.Settings.GetSetting("MostrarTodosLosDias").Value);
                // Every flag in the form's view columns must be true.
                Assert.All(form.CurrentReport.ViewCols, Assert.True);
            }
            finally
            {
                form.Close();
            }
        }

        private static void Connect(string database) =>
            IDB.ObtainConnectionString("root", "root", database, (int)AuthentificationSystem.DatabaseLogin, "127.0.0.1,3306", false, false);

        public void Dispose()
        {
            // m_manager is null if the constructor failed before creating it, and the ?? stops
            // Dispose from throwing then; tables are dropped as schema.table plus company code,
            // and results are ignored so cleanup keeps going.
            foreach (var table in m_manager?.Tables ?? Enumerable.Empty<DbTable>())
                foreach (var schema in table.GetTableSchemas(m_manager.Software).Where(schema => schema != null))
                    IDB.NonQuery("DROP TABLE IF EXISTS " + schema + "." + table.TableName + m_company);
            IDB.NonQuery("DROP DATABASE IF EXISTS " + m_database);
        }
    }
}
