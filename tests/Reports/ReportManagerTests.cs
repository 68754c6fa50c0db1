/*
 * Checks the report manager end to end on a database and company made per test: an employee notes
 * report is created, saved, listed, reopened, run and deleted through ReportManager, reading rows
 * inserted by the test. The constructor builds the database, schemas and company tables, marks
 * user 1 as root and activates privileges; Dispose drops the company tables and the database.
 */
using System;
using System.Data;
using System.Linq;
using BD;
using CommonData.Class;
using NorreTra.Reports;
using TelneBex.Database;
using TelneBex.Reports;
using Xunit;
using SoftwareType = Shared.Common.SoftwareType;

namespace Tests.Reports
{
    /// <summary>
    /// The report manager as the report screens use it, on an Enterprise database and company of
    /// their own on this machine's MariaDB, signed in as the administrator.
    /// </summary>
    [Collection("BD.IDB")]
    public class ReportManagerTests : IDisposable
    {
        /// <summary>
        /// Three hex characters of a GUID added to every company table name, so EMPLEADOS{0}
        /// becomes, for example, EMPLEADOSa3f.
        /// </summary>
        private readonly string m_company = Guid.NewGuid().ToString("N").Substring(0, 3);
        private readonly string m_database = "reporttest_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly DbManagerBase m_manager;

        public ReportManagerTests()
        {
            DrasaNix.Template.SoftwareType = SoftwareType.Enterprise;
            CommonData.ConditionalBehaviours.Software = SoftwareType.Enterprise;
            IDB.CurrentServer = ServerType.MySql;
            Connect("mysql");
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            Connect(m_database);

            m_manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, null);
            Assert.True(m_manager.CreateSystemTables(), IDB.Err.Description);
            // The schemas named by the Enterprise tables are created before the company tables
            // are.
            foreach (var schema in ArchiveSchemas())
                Assert.True(IDB.NonQuery("CREATE SCHEMA IF NOT EXISTS " + schema), IDB.Err.Description);
            var configuration = CompanyConfiguration.Create(m_manager.GetCompanyTable().CompanyField, m_company,
                BaseConfiguration.Create("Descripcion", "Test company"),
                BaseConfiguration.Create("UltimaVersion", m_manager.CurrentVersionString));
            using (IDB transaction = IDB.Create())
            {
                Assert.True(m_manager.SaveCompanyConfiguration(configuration, transaction), IDB.Err.Description);
                Assert.True(m_manager.CreateTables(m_company, transaction), IDB.Err.Description);
                Assert.True(transaction.CommitTransaction(), IDB.Err.Description);
            }
            global::ZallaTec.UserInfo.Id = "1";
            global::ZallaTec.UserInfo.Root = true;
            // The privilege load must succeed for root user 1 before any report is saved or
            // listed.
            Assert.True(global::ZallaTec.Privileges.SetActivePrivileges());
        }

        /// <summary>
        /// An employee notes report made by the manager is saved, listed and reopened by the
        /// manager under its type, and lists the notes in its date range only; deleting it leaves
        /// the type's list empty.
        /// </summary>
        [Fact]
        public void EmployeeNotesReportIsSavedReopenedAndListsTheNotesInItsRange()
        {
            Execute("INSERT INTO EMPLEADOS{0} (Codigo, Nombre, Apellidos, Tarjeta, Activo) VALUES ('000000001', 'Ann', 'Smith', '11', 1)");
            // Two notes for the same employee: one falls inside the report's FechaDesde to
            // FechaHasta range and one after it, so only the first may come back.
            Execute("INSERT INTO OBSERVACIONES{0} (Fecha, Hora, IdEmpleado, Texto) VALUES ('20240305', '090000', '000000001', 'Bus')");
            Execute("INSERT INTO OBSERVACIONES{0} (Fecha, Hora, IdEmpleado, Texto) VALUES ('20240410', '090000', '000000001', 'Dr')");

            var manager = new ReportManager(m_company, SoftwareType.Enterprise);
            // An empty notes report owned by user 1; its settings are added as single name-value
            // settings before saving.
            var report = manager.CreateEmptyReport(EnumReports.EmployeeNotesReport, "1");
            report.Title = "Notes";
            foreach (var setting in new[] { ("OrientacionPapel", "0"), ("Desde", "All"), ("Hasta", "All"), ("Centro", "All"),
                ("Departamento", "All"), ("FechaDesde", "20240301"), ("FechaHasta", "20240331") })
                report.Settings.AddSetting(new SingleReportSetting(setting.Item1, setting.Item2));
            Assert.True(report.SaveReport(), IDB.Err.Description);

            // Listing by type and user finds the saved report by title, and reopening by id must
            // return the EmployeeNotes type.
            Assert.Equal(new[] { "Notes" }, manager.LoadReports(report.ReportType, "1", true).Select(r => r.Title).ToArray());
            var reopened = manager.LoadReport(report.ReportId);
            Assert.IsType<EmployeeNotes>(reopened);
            reopened.GetReport();
            // Each row's Codigo and its column named 4 are joined, so a single in-range note gives
            // one string.
            Assert.Equal(new[] { "000000001 Bus" }, reopened.DataSet.Tables[0].Rows.Cast<DataRow>().Select(row => row["Codigo"] + " " + row["4"]).ToArray());

            // After deletion, the two-argument LoadReports finds nothing for that type.
            manager.DeleteReport(reopened);
            Assert.Empty(manager.LoadReports(report.ReportType, "1"));
        }

        private void Execute(string sql) => Assert.True(IDB.NonQuery(string.Format(sql, m_company)), IDB.Err.Description);

        /// <summary>
        /// Distinct, non-null schema names used by the Enterprise tables.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> ArchiveSchemas() =>
            m_manager.Tables.SelectMany(table => table.GetTableSchemas(m_manager.Software)).Where(schema => schema != null).Distinct();

        private static void Connect(string database) =>
            IDB.ObtainConnectionString("root", "root", database, (int)AuthentificationSystem.DatabaseLogin, "127.0.0.1,3306", false, false);

        public void Dispose()
        {
            // Drops each company table in every schema it names, ignoring results, and then the
            // whole database.
            foreach (var table in m_manager?.Tables ?? Enumerable.Empty<DbTable>())
                foreach (var schema in table.GetTableSchemas(m_manager.Software).Where(schema => schema != null))
                    IDB.NonQuery("DROP TABLE IF EXISTS " + schema + "." + table.TableName + m_company);
            IDB.NonQuery("DROP DATABASE IF EXISTS " + m_database);
        }
    }
}
