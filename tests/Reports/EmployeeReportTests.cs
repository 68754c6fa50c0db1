using System;
using System.Data;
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
    /// The employee report as its screen runs it: the report is saved with its filters, opened
    /// again by its id and generated, on an Enterprise database and company of their own on this
    /// machine's MariaDB, made as the program's start and the companies form make them, signed in
    /// as the administrator.
    /// </summary>
    [Collection("BD.IDB")]
    public class EmployeeReportTests : IDisposable
    {
        private readonly string m_company = Guid.NewGuid().ToString("N").Substring(0, 3);
        private readonly string m_database = "reporttest_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly DbManagerBase m_manager;

        public EmployeeReportTests()
        {
            DrasaNix.Template.SoftwareType = SoftwareType.Enterprise;
            CommonData.ConditionalBehaviours.Software = SoftwareType.Enterprise;
            IDB.CurrentServer = ServerType.MySql;
            Connect("mysql");
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            Connect(m_database);

            m_manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, null);
            Assert.True(m_manager.CreateSystemTables(), IDB.Err.Description);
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
            Assert.True(global::ZallaTec.Privileges.SetActivePrivileges());

            Execute("INSERT INTO EMPLEADOS{0} (Codigo, Nombre, Apellidos, Tarjeta, Activo) VALUES ('000000001', 'Ann', 'Smith', '11', 1)");
            Execute("INSERT INTO EMPLEADOS{0} (Codigo, Nombre, Apellidos, Tarjeta, Activo) VALUES ('000000002', 'Bob', 'Jones', '22', 0)");
            Execute("INSERT INTO EMPLEADOS{0} (Codigo, Nombre, Apellidos, Tarjeta, Activo) VALUES ('000000003', 'Cid', 'Brown', '33', 1)");
        }

        /// <summary>
        /// A report of the hired employees from the first to the second code is saved under its
        /// type ("00"), read back with its filters by a new report of the same id, and lists only
        /// the hired employee in that range; a report whose range holds no hired employee has no
        /// rows.
        /// </summary>
        [Fact]
        public void SavedEmployeeReportListsTheEmployeesItsFiltersSelect()
        {
            var report = new Employee(m_company, string.Empty, "1") { Title = "Hired staff" };
            foreach (var setting in new[] { ("OrientacionPapel", "0"), ("Desde", "000000001"), ("Hasta", "000000002"),
                ("Departamento", "All"), ("Centro", "All"), ("SituacionEmpleado", "Hired"), ("OrdenarPor", "0") })
                report.Settings.AddSetting(new SingleReportSetting(setting.Item1, setting.Item2));
            Assert.True(report.SaveReport(), IDB.Err.Description);
            using (IDB db = IDB.Create("SELECT Tipo FROM LISTADOS" + m_company + " WHERE IdListado = " + report.ReportId))
                Assert.Equal("00", db.Read() ? db.GetString("Tipo") : null);

            var reopened = new Employee(m_company, report.ReportId, "1");
            reopened.LoadReportSettings();
            Assert.Equal("Hired staff", reopened.Title);
            // The header names the company as EMPRESAS gives it.
            Assert.Equal(m_company + " - Test company", reopened.GetReport()?["valCompany"]);
            Assert.True(reopened.HasRows);
            var rows = reopened.DataSet.Tables[0].Rows.Cast<DataRow>().Select(row => row["Codigo"] + " " + row["1"]).ToArray();
            // The name in the form the employee managers set for every list (IEmployeeManager.NameFormat).
            Assert.Equal(new[] { "000000001 " + global::NorreTra.IEmployeeManager.ParseEmployeeName("Ann", "Smith") }, rows);

            reopened.Settings.AddSetting(new SingleReportSetting("Desde", "000000002"));
            reopened.GetReport();
            Assert.False(reopened.HasRows);
        }

        private void Execute(string sql) => Assert.True(IDB.NonQuery(string.Format(sql, m_company)), IDB.Err.Description);

        private System.Collections.Generic.IEnumerable<string> ArchiveSchemas() =>
            m_manager.Tables.SelectMany(table => table.GetTableSchemas(m_manager.Software)).Where(schema => schema != null).Distinct();

        private static void Connect(string database) =>
            IDB.ObtainConnectionString("root", "root", database, (int)AuthentificationSystem.DatabaseLogin, "127.0.0.1,3306", false, false);

        public void Dispose()
        {
            foreach (var table in m_manager?.Tables ?? Enumerable.Empty<DbTable>())
                foreach (var schema in table.GetTableSchemas(m_manager.Software).Where(schema => schema != null))
                    IDB.NonQuery("DROP TABLE IF EXISTS " + schema + "." + table.TableName + m_company);
            IDB.NonQuery("DROP DATABASE IF EXISTS " + m_database);
        }
    }
}
